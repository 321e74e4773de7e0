using Autodesk.AutoCAD.DatabaseServices;

public partial class Utils
{
    /// <summary>
    /// The gate of the quantity commands (004): the licence state must allow them (both providers,
    /// CheckLicenseState); false, with the caller showing the lock message, when it does not.
    /// </summary>
    internal static bool doCmdChecks()
    {
        return CheckLicenseState();
    }

    /// <summary>Highlights the entity (on) or takes its highlight off.</summary>
    internal static void highlight(ObjectId id, bool on)
    {
        if (id.IsNull || id.IsErased) return;
        using (Transaction tr = id.Database.TransactionManager.StartTransaction())
        {
            Entity e = (Entity)tr.GetObject(id, OpenMode.ForRead);
            if (on) e.Highlight(); else e.Unhighlight();
            tr.Commit();
        }
    }

    /// <summary>
    /// The working drawing's unit takes the project's unit: UF is metres per drawing unit (1 m,
    /// 0.01 cm, 0.001 mm, CProject.Units).
    /// </summary>
    public static void setUnitFormat(double UF)
    {
        HostApplicationServices.WorkingDatabase.Insunits = UF >= 1 ? UnitsValue.Meters : UF >= 0.01 ? UnitsValue.Centimeters : UnitsValue.Millimeters;
    }
}
