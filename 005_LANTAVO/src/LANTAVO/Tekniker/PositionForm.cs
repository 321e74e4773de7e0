/*
 * Sets two flags from the model's position type: needsRefresh and ControlGroup.IsValid. Each of
 * three named types fixes its own pair of values, and any other value enables both.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using LANTAVO.Main;

namespace LANTAVO.Tekniker
{
	public partial class PositionForm : System.Windows.Forms.Form
	{
		private void UpdateMeasureEnabled()
		{
			// A PozType that is not a string reaches each comparison as null, because of the "as
			// string" cast.
			object pozType = this.Model.PozType;
			// Each matching case returns at once, so only the first match sets the flags.
			if (global::BalloonLayout.PathEditor.AreEqualStrings<string, string>(pozType as string, "ScharschmidtSteelpostF10", 549, 534))
			{
				this.needsRefresh = true;
				this.ControlGroup.IsValid = true;
				return;
			}
			if (global::BalloonLayout.PathEditor.AreEqualStrings<string, string>(pozType as string, "ScharschmidtF10", 281, 298))
			{
				this.needsRefresh = false;
				this.ControlGroup.IsValid = false;
				return;
			}
			if (global::BalloonLayout.PathEditor.AreEqualStrings<string, string>(pozType as string, "SharschmidtSlimfloorD30ST", 497, 450))
			{
				this.needsRefresh = false;
				this.ControlGroup.IsValid = true;
				return;
			}
			// This is the default for every type not matched above.
			this.needsRefresh = true;
			this.ControlGroup.IsValid = true;
		}
	}
}
