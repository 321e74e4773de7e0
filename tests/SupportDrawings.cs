using System.IO;
using Autodesk.AutoCAD.DatabaseServices;
using LANTAVO.Main;
using Xunit;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Application;

namespace Tests
{
    /// <summary>The support drawings shipped in Support/ (the build copies them where SUPTPATH points), as a start-up uses them once its licence checks pass.</summary>
    static class SupportDrawings
    {
        /// <summary>The shipped style drawing, named by the token of LoadLicensePaths' hidden default.</summary>
        internal static string StyleDrawing
        {
            get
            {
                Utils.setSupportPath();
                return Path.Combine(ProjectGlobals.APPLPATH, "Support", "$1548109843.dwg");
            }
        }

        /// <summary>
        /// A new drawing past the start-ups' gates, with the shipped style drawing chosen (DP_STIL's
        /// setting): the document reactor gives it the style drawing's project, then the start-up's
        /// import brings the style drawing's layers and styles.
        /// </summary>
        internal static Database NewDrawing()
        {
            ProjectGlobals.STILDWG = StyleDrawing;
            var reactor = new DocReac();
            Database db;
            try { db = AcApp.DocumentManager.Add("acad.dwt").Database; }
            finally { reactor.Undo(); }
            Assert.True(Utils.importStyleDwg(db));
            return db;
        }
    }
}
