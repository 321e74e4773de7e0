// What the product's ARX modules (TRebarArx.arx, Balon.arx) did to a drawing's bars and balloons,
// in managed code: the calls declared in LANTAVO/Main/Utils.cs and App/Icons/RebarNative.cs use
// these to reach the Donati and Balon entities.
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Braviro.Rebar;

public partial class Utils
{
    /// <summary>
    /// Hands every entity of type T in every block of db, opened for write, to act, all in one
    /// transaction; false when there is no database or the transaction fails.
    /// </summary>
    internal static bool ForEachEntity<T>(Database db, Action<T> act) where T : Entity
    {
        if (db == null) return false;
        using (Transaction tr = db.TransactionManager.StartTransaction())
        {
            try
            {
                BlockTable bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                foreach (ObjectId btrId in bt)
                {
                    BlockTableRecord btr = (BlockTableRecord)tr.GetObject(btrId, OpenMode.ForRead);
                    foreach (ObjectId id in btr)
                    {
                        T e = tr.GetObject(id, OpenMode.ForRead) as T;
                        if (e == null) continue;
                        e.UpgradeOpen();
                        act(e);
                    }
                }
                tr.Commit();
                return true;
            }
            catch (Autodesk.AutoCAD.Runtime.Exception)
            {
                tr.Abort();
                return false;
            }
        }
    }

    /// <summary>The object whose ObjectId pointer is ptr (how bars and balloons store their links).</summary>
    internal static ObjectId IdFromPointer(long ptr)
    {
        return new ObjectId(new IntPtr(ptr));
    }

    /// <summary>True when id is a live bar (Donati) or balloon (Balon).</summary>
    internal static bool IsBarOrBalon(ObjectId id)
    {
        if (!id.IsValid || id.IsErased) return false;
        using (Transaction tr = id.Database.TransactionManager.StartTransaction())
        {
            DBObject o = tr.GetObject(id, OpenMode.ForRead);
            tr.Commit();
            return o is Donati || o is Balon;
        }
    }

    /// <summary>True when the bar or balloon links to ptr through a child slot or its gap link.</summary>
    internal static bool LinksTo(Entity e, long ptr)
    {
        Donati d = e as Donati;
        if (d != null) return d.Child1 == ptr || d.Child2 == ptr || d.Child3 == ptr || d.Child4 == ptr || d.Child5 == ptr || d.ChildGap == ptr;
        Balon b = e as Balon;
        return b != null && (b.ChildId1 == ptr || b.ChildId2 == ptr || b.ChildId3 == ptr || b.ChildId4 == ptr || b.ChildId5 == ptr || b.ChildGap == ptr);
    }

    /// <summary>The pointers a bar or balloon links to (child slots and gap link; unset ones are 0).</summary>
    internal static long[] LinksOf(Entity e)
    {
        Donati d = e as Donati;
        if (d != null) return new[] { d.Child1, d.Child2, d.Child3, d.Child4, d.Child5, d.ChildGap };
        Balon b = e as Balon;
        return b == null ? new long[0] : new[] { b.ChildId1, b.ChildId2, b.ChildId3, b.ChildId4, b.ChildId5, b.ChildGap };
    }
}
