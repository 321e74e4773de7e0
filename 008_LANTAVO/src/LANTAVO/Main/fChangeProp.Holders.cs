using System.ComponentModel;
using System.Windows.Forms;
using Autodesk.AutoCAD.Geometry;

namespace LANTAVO.Main
{
    public partial class fChangeProp
    {
        /// <summary>The name holder of the label and table-template classes.</summary>
        internal class ChangePropertyHolder
        {
            internal string Ⴍ;
            internal string name;
        }

        /// <summary>The controls and the picked point of PositionFinderForm.</summary>
        internal class FormControls
        {
            internal IContainer Components;
            internal CheckBox EnableCheck;
            internal Point3d InsertPoint;
            internal ComboBox UnitCombo;
            internal Label UnitLabel;
        }
    }
}
