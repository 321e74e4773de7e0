// The maker's Braviro.Acad library is missing from the tree; this is its part that finds the active
// drawing, its editor and objects by handle.
using System.Globalization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Application;

namespace Braviro.Acad
{
    public static class Dbase
    {
        /// <summary>The active document's database.</summary>
        public static Database Database { get { return AcApp.DocumentManager.MdiActiveDocument.Database; } }

        /// <summary>The active document's editor.</summary>
        public static Editor Editor { get { return AcApp.DocumentManager.MdiActiveDocument.Editor; } }

        public static RXObject GetCurDwg() { return Database; }

        public static Editor GetCurEditor() { return Editor; }

        /// <summary>The release year of the running AutoCAD (ACADVER 24.0 gives 2021), or 0 when the version is unknown.</summary>
        public static int AcadVer()
        {
            var v = (AcApp.GetSystemVariable("ACADVER") as string ?? "").Trim();
            int end = 0;
            while (end < v.Length && (char.IsDigit(v[end]) || v[end] == '.')) end++;
            double ver;
            if (!double.TryParse(v.Substring(0, end), NumberStyles.Float, CultureInfo.InvariantCulture, out ver)) return 0;
            int major = (int)ver, minor = (int)System.Math.Round((ver - major) * 10);
            if (major >= 24) return 2021 + minor + (major - 24) * 4;  // 24.0-24.3: 2021-2024, 25.0: 2025
            switch (major)
            {
                case 17: return 2007 + minor;
                case 18: return 2010 + minor;
                case 19: return 2013 + minor;
                case 20: return 2015 + minor;
                case 21: return 2017;
                case 22: return 2018;
                case 23: return 2019 + minor;
                default: return 0;
            }
        }

        /// <summary>The object with the given hexadecimal handle, or ObjectId.Null when there is none.</summary>
        public static ObjectId GetObjectId(Database db, string handle)
        {
            long value;
            ObjectId id;
            if (db == null || string.IsNullOrEmpty(handle) || !long.TryParse(handle.Trim(), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value)) return ObjectId.Null;
            return db.TryGetObjectId(new Handle(value), out id) && !id.IsErased ? id : ObjectId.Null;
        }
    }
}
