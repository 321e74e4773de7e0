/*
 * Checks how CProject derives anchorage lengths from indices into the CONCRT and STEEL tables.
 * Also checks that a project and a CAks section written into an in-memory Database(true, true)
 * read back as new objects with the same values. A dictionary key or xdata name that was never
 * written reads back as null.
 */
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Braviro.Acad;
using LANTAVO.Main;
using Xunit;

namespace Tests
{
    public class ProjectDataTests
    {
        [Fact]
        public void AnchorageLengthsComeFromTheConcreteAndSteelTables()
        {
            var prj = new CProject();
            // Array.IndexOf gives -1 if a class name is not in its table.
            prj.CelikIdx = System.Array.IndexOf(CProject.STEEL, "S220");
            prj.BetonIdx = System.Array.IndexOf(CProject.CONCRT, "C20");
            prj.KolCelIdx = System.Array.IndexOf(CProject.STEEL, "S500");
            prj.KolBetIdx = System.Array.IndexOf(CProject.CONCRT, "C30");

            // The expected values are written as 0.12 times a steel figure divided by a concrete
            // figure, compared to 9 decimals. GenLb follows CelikIdx and BetonIdx, and KolonLb
            // follows KolCelIdx and KolBetIdx.
            Assert.Equal(0.12 * 191.30434782608697 / 1.0666666666666667, prj.GenLb, 9);
            Assert.Equal(0.12 * 434.7826086956522 / 1.2666666666666666, prj.KolonLb, 9);
        }

        [Fact]
        public void ProjectSavedInTheDrawingReadsBackEqual()
        {
            using (var db = new Database(true, true))
            {
                var prj = new CProject();
                prj.BetonIdx = 4;
                prj.KolCelIdx = 2;
                // Stored under the "LANTAVO" dictionary with the key "PROJECT"; the "OTHER" key,
                // never written, reads back as null.
                prj.setDicData(db, "LANTAVO", "PROJECT");

                var back = (CProject)XdBase.getDicData(db, "LANTAVO", "PROJECT", CProject.AssmName);

                Assert.NotSame(prj, back);
                Assert.Equal(4, back.BetonIdx);
                Assert.Equal(2, back.KolCelIdx);
                Assert.Equal(prj.GenLb, back.GenLb);
                Assert.Null(XdBase.getDicData(db, "LANTAVO", "OTHER", CProject.AssmName));
            }
        }

        [Fact]
        public void SectionSavedOnAnEntityAndInAListReadsBack()
        {
            using (var db = new Database(true, true))
            {
                ObjectId lineId;
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    var ms = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
                    lineId = ms.AppendEntity(new Line());
                    tr.Commit();
                }
                var aks = new CAks { Name = "A1", S1U = 250 };
                // The same section is stored twice: as "CAKS" xdata on the line and as element
                // "A1" of the "AKSLAR" list in "KIRIS". Both calls must return true.
                Assert.True(aks.XdSave2Entity(lineId, "CAKS"));
                Assert.True(aks.setDicListElem(db, "KIRIS", "AKSLAR", "A1"));

                var fromEntity = (CAks)XdBase.XdNewFromEntity(lineId, "CAKS", CAks.AssmName);
                var fromList = (CAks)XdBase.getDicListElem(db, "KIRIS", "AKSLAR", "A1", CAks.AssmName);

                Assert.Equal("A1", fromEntity.Name);
                Assert.Equal(250, fromEntity.S1U);
                Assert.Equal("A1", fromList.Name);
                // Xdata read under a name that was never saved gives null.
                Assert.Null(XdBase.XdNewFromEntity(lineId, "OTHER", CAks.AssmName));
            }
        }
    }
}
