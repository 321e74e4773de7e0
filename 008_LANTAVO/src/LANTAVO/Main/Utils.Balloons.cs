/*
 * Helpers for balloon entities (Balon) in an AutoCAD drawing database. Each helper that reads or
 * edits a balloon opens its own transaction from the object's database, commits on success, aborts
 * on exception and disposes in finally. The helpers update a balloon's diameter or position
 * number, fill a CDemir from a balloon, and find the first free child slot of three. They also let
 * the user pick a balloon and check provider flags, set in the static constructor, that decide
 * whether balloons are usable.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System;
using Braviro.Rebar;
using Braviro.Acad;

using LANTAVO.Main;
    public partial class Utils
    {
        /// <summary>
        /// Runs before the first use of any static member, so usingBalon always sees these codes;
        /// it compares against cachedProviderFlags and netProviderCode.
        /// </summary>
        static Utils()
        {
            netProviderCode = 8;
            arxProviderCode = 2;
            dayProviderCode = 16;
            cachedProviderFlags = 32;
        }

        /// <summary>
        /// Returns false on a class-name mismatch or any exception. It returns true even when the
        /// cast yields null and nothing is written.
        /// </summary>
        public static bool balUpdateDia(ObjectId Id, int Dia)
        {
            // Checking the class name first avoids opening a transaction for objects that cannot
            // be balloons.
            if (Id.ObjectClass.Name != Balon.classname)
                return false;

            var tm = Id.Database.TransactionManager.StartTransaction();
            Circle ent;

            try
            {
                ent = tm.GetObject(Id, OpenMode.ForWrite) as Balon;

                if (ent != null)
                    (ent as Balon).Dia = (uint)Dia;

                tm.Commit();
            }
            catch
            {
                tm.Abort();
                return false;
            }
            finally
            {
                // The type test guards Dispose, since tm is typed by var from StartTransaction.
                if (tm is Transaction)
                    (tm as Transaction).Dispose();
            }

            return true;
        }

        static bool balUpdatePozNo(ObjectId Id, int PozNo)
        {
            if (Id.ObjectClass.Name != Balon.classname)
                return false;

            var tm = Id.Database.TransactionManager.StartTransaction();

            try
            {
                var ent = tm.GetObject(Id, OpenMode.ForWrite) as Balon;

                if (ent != null)
                    ent.PozNo = (uint)PozNo;

                tm.Commit();
            }
            catch
            {
                tm.Abort();
                return false;
            }
            finally
            {
                if (tm is Transaction)
                    (tm as Transaction).Dispose();
            }

            return true;
        }

        /// <summary>
        /// Fills Dem through the overload, passing false for its flag, and returns false if that
        /// read or the commit throws.
        /// </summary>
        public static bool dmrFromBalon(ObjectId Id, ref CDemir Dem)
        {
            var tm = Id.Database.TransactionManager.StartTransaction();

            try
            {
                dmrFromBalon(tm.GetObject(Id, OpenMode.ForRead) as Balon, ref Dem, false);

                // Assigned after the fill so Dem ends up carrying the balloon's own object id.
                Dem.Id = Id;

                tm.Commit();
            }
            catch
            {
                (tm as Transaction).Abort();
                return false;
            }
            finally
            {
                if (tm is Transaction)
                    (tm as Transaction).Dispose();
            }

            return true;
        }

        /// <summary>
        /// Returns the index 0, 1 or 2 of the first child slot that does not hold a valid,
        /// resident, non-erased object. For example, if ChildId1 is live and ChildId2 is erased, it
        /// returns 1. It returns -1 when the object is not a Balon, when all three slots are live,
        /// or on an exception.
        /// </summary>
        public static int balGetAvailableSoftPointerIndex(ObjectId Id)
        {
            var tm = Id.Database.TransactionManager.StartTransaction();

            try
            {
                var ent = tm.GetObject(Id, OpenMode.ForRead) as Balon;

                if (ent == null)
                {
                    tm.Commit();
                    return -1;
                }

                // The child fields hold raw pointer values, which are wrapped back into ObjectId
                // for the checks.
                ObjectId tmp = new ObjectId(new IntPtr(ent.ChildId1));
                if (!tmp.IsValid || !tmp.IsResident || tmp.IsErased)
                {
                    tm.Commit();
                    return 0;
                }

                tmp = new ObjectId(new IntPtr(ent.ChildId2));
                if (!tmp.IsValid || !tmp.IsResident || tmp.IsErased)
                {
                    tm.Commit();
                    return 1;
                }

                tmp = new ObjectId(new IntPtr(ent.ChildId3));
                if (!tmp.IsValid || !tmp.IsResident || tmp.IsErased)
                {
                    tm.Commit();
                    return 2;
                }

                tm.Commit();
            }
            catch
            {
                tm.Abort();
                return -1;
            }
            finally
            {
                if (tm is Transaction)
                    (tm as Transaction).Dispose();
            }

            return -1;
        }

        /// <summary>
        /// Id is changed only when the pick succeeds, so a cancelled pick leaves the caller's value
        /// intact.
        /// </summary>
        public static bool selBalon(string Pmt, ref ObjectId Id)
        {
            var pickedId = new ObjectId();

            if (!EtikTip.TryPickObject(Pmt, typeof(Balon), ref pickedId, 667, 756))
                return false;

            Id = pickedId;

            return true;
        }

        /// <summary>
        /// Both bit tests must pass. For example, HWLPROV = 48 gives 48 &amp; 32 = 32, which passes
        /// the first test.
        /// </summary>
        public static bool usingBalon()
        {
            if ((AcadLicenseState.HWLPROV & cachedProviderFlags) != cachedProviderFlags)
                return false;

            if ((GetArxProv(23768u, 41890u) & netProviderCode) != netProviderCode)
                return false;

            return true;
        }
    }
