using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using LANTAVO.Main;
using System.Windows.Forms;
using Braviro;
using Braviro.Acad;

namespace LANTAVO.Kiris
{
	public partial class KirisForm : Form
	{
	}
}
