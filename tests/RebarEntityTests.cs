/*
 * Pins what rebar entities read back: leg count, longest and shortest leg with the index of the
 * longest, an angle, shape and mark equality, and the values a balloon stores. One helper builds
 * each bar from plain coordinate pairs.
 */
using Autodesk.AutoCAD.Geometry;
using Braviro.Rebar;
using Xunit;

namespace Tests
{
    public class RebarEntityTests
    {
        /// <summary>
        /// Each pair of numbers becomes a vertex with zero bulge and widths, so every leg is
        /// straight; integer halving drops a trailing odd value.
        /// </summary>
        static Donati Bar(params double[] xy)
        {
            var d = new Donati();
            for (int i = 0; i < xy.Length / 2; i++) d.AddVertexAt(i, new Point2d(xy[2 * i], xy[2 * i + 1]), 0, 0, 0);
            return d;
        }

        [Fact]
        public void SegmentRulesReadTheBarsLegs()
        {
            // A U of legs 50, 399.92 and 50, so there are three legs and the longest is the middle
            // one at index 1.
            var u = Bar(0, 50, 0, 0, 399.92, 0, 399.92, 50);

            Assert.Equal(3u, u.BkmSay);
            Assert.Equal(400, u.MaxSegLength);
            Assert.Equal(50, u.MinSegLength);
            Assert.Equal(1, u.MaxSegLengthIndex);
            // These two lengths pin the reading: 399.92 must give 400 while 399.85 gives 399.
            Assert.Equal(399, Bar(0, 0, 399.85, 0).MaxSegLength);
            // The last leg runs straight up, so index 2 must read π/2 to nine places.
            Assert.Equal(System.Math.PI / 2, u.get_BarAngAt(2), 9);
        }

        [Fact]
        public void BarWithoutLegsHasNoLongestAndTheShortestSentinel()
        {
            var empty = new Donati();

            // A bar with no vertices must report 0 as longest, 30000 as shortest and index 0.
            Assert.Equal(0, empty.MaxSegLength);
            Assert.Equal(30000, empty.MinSegLength);
            Assert.Equal(0, empty.MaxSegLengthIndex);
        }

        [Fact]
        public void EqualBarsNeedTheSameShapeAndTheSameMark()
        {
            var a = Bar(0, 0, 300, 0, 300, 40);
            // b is a moved 1000 along x, while longer differs only in its last leg, 45 against 40.
            var b = Bar(1000, 0, 1300, 0, 1300, 40);
            var longer = Bar(0, 0, 300, 0, 300, 45);
            a.Dia = b.Dia = 16;
            a.PozType = b.PozType = "L";

            Assert.True(a.IsEqualGeom(b));
            Assert.False(a.IsEqualGeom(longer));
            Assert.True(a.IsEqualDont(b));

            b.Dia = 12;
            Assert.False(a.IsEqualDont(b));
            b.Dia = 16;
            b.PozType = "U";
            Assert.False(a.IsEqualDont(b));
        }

        [Fact]
        public void BalloonKeepsWhatIsStoredOnIt()
        {
            var b = new Balon();
            b.PozNo = 12;
            b.Dia = 16;
            b.Qty = 7;
            b.QtyRep = 3;
            b.Scale = 2.5;
            b.ChildId1 = 123456;
            b.RevDate = 20261214;
            b.InclBom = false;
            b.set_GonFac(2, 4);

            Assert.Equal(12u, b.PozNo);
            Assert.Equal(16u, b.Dia);
            Assert.Equal(7u, b.Qty);
            Assert.Equal(3u, b.QtyRep);
            Assert.Equal(2.5, b.Scale);
            Assert.Equal(123456, b.ChildId1);
            Assert.Equal(20261214, b.RevDate);
            Assert.False(b.InclBom);
            Assert.Equal(4u, b.get_GonFac(2));
            Assert.Equal(0u, new Balon().PozNo);
        }
    }
}
