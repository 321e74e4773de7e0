/*
 * Loads the Tekniker module into AutoCAD and unloads it. Initialize sets the support path and runs
 * licence checks. Any failed check throws an AutoCAD runtime exception, which ends the rest of the
 * start-up. Initialize then loads the project, revision, styles and unit format, and registers a
 * shared document reactor that Terminate later undoes. The small static helpers forward to
 * AutoCAD, geometry and WinForms calls. Several of them pick their result from the XOR of two
 * character or short arguments. ControlSet groups button and label references.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using System.Windows.Forms;
using Autodesk.AutoCAD.EditorInput;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Color = Autodesk.AutoCAD.Colors.Color;
using Autodesk.AutoCAD.Colors;
using LANTAVO.Main;
using LANTAVO.Tekniker;
using Braviro;
using Braviro.Acad;
using Braviro.Rebar;


namespace LANTAVO.Tekniker
{
    public partial class Tekniker : IExtensionApplication
    {
        /// <summary>
        /// Every failed licence check in Initialize throws with this status, so the catch block
        /// there shows the exception message in a message box.
        /// </summary>
        private const ErrorStatus LicenseError = (ErrorStatus)503;

        /// <summary>
        /// Start-up as the other modules do it (MetrajUI.Initialize): support path, licence checks,
        /// project, revision, styles, unit format and the document reactor. A failed check stops
        /// the rest and is shown in a message box.
        /// </summary>
        public void Initialize()
        {
            Editor editor = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor;
            try
            {
                Utils.setSupportPath();
                // When HKE holds at least one character, licence paths are reloaded only if
                // STILDWG is null or no longer than 4 characters. Otherwise the HASP identifier is
                // read, and the paths are loaded only when that read fails.
                if (AcadLicenseState.HKE != null && AcadLicenseState.HKE.Length >= 1)
                {
                    if (ProjectGlobals.STILDWG == null || ProjectGlobals.STILDWG.Length <= 4) Utils.LoadLicensePaths();
                }
                else
                {
                    string issuedTo = null;
                    if (!Utils.ReadHaspIdentifier(ref issuedTo)) Utils.LoadLicensePaths();
                }
                // A HASP check is needed only when LICDAYS is zero or negative. It uses
                // CheckHaspLicense when LICPATH has text and VerifyHaspLogin when it does not.
                if (AcadLicenseState.LICDAYS <= 0L)
                {
                    if (ProjectGlobals.LICPATH != null && ProjectGlobals.LICPATH.Length > 0)
                    {
                        if (!Utils.CheckHaspLicense()) throw new Autodesk.AutoCAD.Runtime.Exception(LicenseError);
                    }
                    else if (!Utils.VerifyHaspLogin()) throw new Autodesk.AutoCAD.Runtime.Exception(LicenseError);
                }
                // Because of the short-circuit, CheckLicense runs only when Slot is zero or
                // negative.
                if (AcadLicenseState.Slot <= 0 && !Utils.CheckLicense()) throw new Autodesk.AutoCAD.Runtime.Exception(LicenseError);
                // The project must be loaded first, because the next calls read CurrentProject,
                // including its UF unit format.
                Utils.dicGetProject(null);
                Utils.ArxSetRevision(ProjectGlobals.CurrentProject);
                Utils.ArxSetRevision(Dbase.Database);
                // The style drawing is imported unless stylesReady is exactly true.
                if (ProjectGlobals.stylesReady != true) Utils.importStyleDwg(null);
                Utils.setUnitFormat(ProjectGlobals.CurrentProject.UF);
                // The reactor is created only once and is shared through ProjectGlobals, so
                // loading again keeps the existing instance.
                if (ProjectGlobals._DOCREAC == null) ProjectGlobals._DOCREAC = new DocReac();
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // Written after the catch, so the loaded message appears even when a licence check
            // failed.
            editor.WriteMessage(Messages.TeknikerModuleLoaded);
        }

        void IExtensionApplication.Terminate()
        {
            // Code to run on closing of the application

            try
            {
                // The catch takes any System.Exception, so a failure while undoing the reactor is
                // shown instead of escaping the unload.
                if (ProjectGlobals._DOCREAC != null)
                {
                    // Tar bort DocumentReactor för AutoCAD-dokumentet
                    ProjectGlobals._DOCREAC.Undo();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The selector is (ac XOR ad) minus 116. For example, with s equal to "42", an XOR of 117
        /// returns Convert.ToInt32("42") = 42, an XOR of 116 returns the length 2, and any other
        /// pair returns 4.
        /// </summary>
        internal static int ConvertToInt<T0>(T0 s, char ac, char ad) where T0 : class
        {
            string text = s as string;
            switch ((ac ^ ad) - 116)
            {
                case 0:
                    return text.Length;
                case 1:
                    return Convert.ToInt32(text);
                default:
                    return 4;
            }
        }

        /// <summary>
        /// An XOR of 98 returns Dbase.Editor and 99 returns Dbase.GetCurEditor(). Anything else
        /// returns null, and the as-cast also gives null when the object is not an Editor.
        /// </summary>
        internal static Editor GetEditor(char s, short ac)
        {
            switch ((s ^ ac) - 98)
            {
                case 0:
                    return Dbase.Editor as Editor;
                case 1:
                    return Dbase.GetCurEditor() as Editor;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The message is ac cast to string, so a non-string argument is passed on as null.
        /// </summary>
        internal static void WriteMessageLoop<T0, T1>(T1 s, T0 ac, int ad, short ae) where T0 : class where T1 : Editor
        {
            s.WriteMessage(ac as string);
        }

        internal static void SetUseBasePoint<T0>(T0 s, bool ac, int ad, char ae) where T0 : PromptPointOptions
        {
            s.UseBasePoint = ac;
        }

        internal static void SetVisualStyle<T0>(T0 s, bool ac, char ad, char ae) where T0 : ButtonBase
        {
            s.UseVisualStyleBackColor = ac;
        }

        internal static string GetClassName<T0>(T0 s, char ac, short ad) where T0 : RXClass
        {
            return s.Name;
        }

        /// <summary>
        /// Shows the form through Application.ShowModalDialog, unlike ShowDialogFor, which calls
        /// Form.ShowDialog with an explicit owner window.
        /// </summary>
        internal static DialogResult ShowModalForm<T0>(T0 s, int ac, char ad) where T0 : Form
        {
            return Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(s);
        }

        /// <summary>
        /// Returns the angle of s measured in the plane ac.
        /// </summary>
        internal static double GetAngleOnPlane<T0>(ref Vector3d s, T0 ac, char ad, short ae) where T0 : PlanarEntity
        {
            return s.AngleOnPlane(ac);
        }

        /// <summary>
        /// The selector is (ae XOR ad) minus 21. An XOR of 21 returns the bar angle at index ac, 22
        /// returns the bar length at that index, and any other value returns the fixed constant.
        /// </summary>
        internal static double GetBarValue<T0>(T0 s, uint ac, int ad, short ae) where T0 : Donati
        {
            switch ((ae ^ ad) - 21)
            {
                case 0:
                    return s.get_BarAngAt(ac);
                case 1:
                    return s.get_BarLenAt(ac);
                default:
                    return 0.528048376060299;
            }
        }

        /// <summary>
        /// Multiplies each component of s by ac, so (1, 2, 0) scaled by 3 gives (3, 6, 0).
        /// </summary>
        internal static Vector3d ScaleVector(Vector3d s, double ac, int ad, int ae)
        {
            return s * ac;
        }

        internal static double GetAngleBetween(ref Vector2d s, Vector2d ac, char ad, int ae)
        {
            return s.GetAngleTo(ac);
        }

        /// <summary>
        /// Always returns the unit vector (1, 0), whatever the arguments are.
        /// </summary>
        internal static Vector2d GetXAxis(char s, int ac)
        {
            return Vector2d.XAxis;
        }

        /// <summary>
        /// Returns s rotated by ac radians, with positive angles turning counterclockwise.
        /// </summary>
        internal static Vector2d RotateVector(ref Vector2d s, double ac, short ad, short ae)
        {
            return s.RotateBy(ac);
        }

        internal static string GetStringResult<T0>(T0 s, int ac, char ad) where T0 : PromptResult
        {
            return s.StringResult;
        }

        internal static void SetChecked<T0>(T0 s, bool ac, int ad, int ae) where T0 : CheckBox
        {
            s.Checked = ac;
        }

        /// <summary>
        /// The returned result carries a status that callers check before reading its distance
        /// value.
        /// </summary>
        internal static PromptDoubleResult ReadDistance<T0, T1>(T0 s, T1 ac, short ad, int ae) where T0 : Editor where T1 : PromptDistanceOptions
        {
            return s.GetDistance(ac);
        }

        /// <summary>
        /// The selector is (ad XOR ac) minus 60. An XOR of 60 returns the start point and 61 the
        /// end point, while any other value returns the default point (0, 0).
        /// </summary>
        internal static Point2d GetSegmentPoint<T0>(T0 s, char ac, char ad) where T0 : LineSegment2d
        {
            switch ((ad ^ ac) - 60)
            {
                case 0:
                    return s.StartPoint;
                case 1:
                    return s.EndPoint;
                default:
                    return default(Point2d);
            }
        }

        internal static DialogResult ShowDialogFor<T0, T1>(T1 s, T0 ac, char ad, short ae) where T0 : IWin32Window where T1 : Form
        {
            return s.ShowDialog(ac);
        }

        /// <summary>
        /// The key is ac cast to string, so a non-string argument looks up a null key.
        /// </summary>
        internal static string GetResourceString<T0, T1>(T0 s, T1 ac, char ad, short ae) where T0 : System.Resources.ResourceManager where T1 : class
        {
            return s.GetString(ac as string);
        }

        /// <summary>
        /// Holds references to 20 buttons and 23 labels. The fields are only declared here, so each
        /// stays null until something assigns it.
        /// </summary>
        internal sealed class ControlSet
        {
            internal System.Windows.Forms.Button Button01;
            internal System.Windows.Forms.Label Label01;
            internal System.Windows.Forms.Button Button02;
            internal System.Windows.Forms.Label Label02;
            internal System.Windows.Forms.Button Button03;
            internal System.Windows.Forms.Label Label03;
            internal System.Windows.Forms.Button Button04;
            internal System.Windows.Forms.Label Label04;
            internal System.Windows.Forms.Button Button05;
            internal System.Windows.Forms.Label Label05;
            internal System.Windows.Forms.Button Button06;
            internal System.Windows.Forms.Label Label06;
            internal System.Windows.Forms.Label Label07;
            internal System.Windows.Forms.Button Button07;
            internal System.Windows.Forms.Label Label08;
            internal System.Windows.Forms.Button Button08;
            internal System.Windows.Forms.Button Button09;
            internal System.Windows.Forms.Label Label09;
            internal System.Windows.Forms.Button Button10;
            internal System.Windows.Forms.Label Label10;
            internal System.Windows.Forms.Label Label11;
            internal System.Windows.Forms.Label Label12;
            internal System.Windows.Forms.Label Label13;
            internal System.Windows.Forms.Button Button11;
            internal System.Windows.Forms.Button Button12;
            internal System.Windows.Forms.Label Label14;
            internal System.Windows.Forms.Button Button13;
            internal System.Windows.Forms.Label Label15;
            internal System.Windows.Forms.Button Button14;
            internal System.Windows.Forms.Button Button15;
            internal System.Windows.Forms.Button Button16;
            internal System.Windows.Forms.Label Label16;
            internal System.Windows.Forms.Button Button17;
            internal System.Windows.Forms.Label Label17;
            internal System.Windows.Forms.Label Label18;
            internal System.Windows.Forms.Label Label19;
            internal System.Windows.Forms.Button Button18;
            internal System.Windows.Forms.Label Label20;
            internal System.Windows.Forms.Label Label21;
            internal System.Windows.Forms.Label Label22;
            internal System.Windows.Forms.Button Button19;
            internal System.Windows.Forms.Button Button20;
            internal System.Windows.Forms.Label Label23;
        }

    }
}
