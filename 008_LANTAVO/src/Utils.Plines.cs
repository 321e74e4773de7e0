using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using LANTAVO.Main;
using Braviro.Acad;
using Braviro.Rebar;

public partial class Utils
{
	/// <summary>
	/// Draws Dem as a rebar polyline through Pts on layer Lay in the current drawing: the record's
	/// data, the project's layers and settings, then the given unit factor (Cmf), bar-name use,
	/// role and text flag. With RoundCorners the corners are filleted with the project's radius
	/// (queued as a command, like filletDonati).
	/// </summary>
	public static ObjectId addPlineEx(CDemir Dem, Point2dCollection Pts, string Lay, double Cmf, bool RoundCorners, bool useDemIsmi, StructuralRole Role, bool useDbText = true)
	{
		Dem.UseDemIsmi = useDemIsmi;
		Dem.StrRole = Role;
		Dem.UseDbText = useDbText;
		Donati donati = new Donati();
		dntFromDemir(Dem, ref donati);
		ApplyLayerSettings(ref donati);
		donati.Cmf = Cmf;
		ObjectId id = addPline(Dbase.Database, donati, Pts, Lay);
		if (RoundCorners)
			filletDonati(id, ProjectGlobals.CurrentProject.RoundRad);
		return id;
	}
}
