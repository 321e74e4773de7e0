/*
 * Static helpers for the form: one sets the message text of an AutoCAD prompt options object, and
 * the other passes an axis-name check on to Utils.
 */
using System;
using System.Windows.Forms;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Colors;
using Exception = Autodesk.AutoCAD.Runtime.Exception;

using SCG = System.Collections.Generic;

using LANTAVO.Kiris;
using LANTAVO.Main;

namespace LANTAVO.Kiris
{
  public partial class KirisForm : Form
  {
    #region ___________________________________________________________________________________

    internal static void SetPromptMessage(PromptOptions po, string s)
    {
      po.Message = s;
    }
    #endregion
    #region ___________________________________________________________________________________

    /// <summary>
    /// Because s is passed by ref through to Utils.dicGetDummyAxisName, that call may replace the
    /// caller's string as well as giving the result.
    /// </summary>
    internal static bool IsDummyAxisName(ref string s)
    {
      return Utils.dicGetDummyAxisName(ref s);
    }
    #endregion
  }
}
