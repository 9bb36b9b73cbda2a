/*
 * Tests a double-precision rectangle kept as x, y, width and height, where the sizes may be
 * negative. The cases cover containment, overlap, union, normalising negative sizes, and reading
 * and setting single edges through Bounds. They also cover conversion to an integer rectangle and
 * to text, and a comparator that orders rectangles by the edge a Direction names.
 */
using utils;
using Xunit;

namespace Tests
{
    public class DRectangleTests
    {
        [Fact]
        public void ContainsPointsOnlyWithPositiveSize()
        {
            DRectangle r = new DRectangle(0, 0, 10, 10);
            Assert.True(r.contains(3, 3));
            Assert.True(r.contains(0, 0));
            // Edges are half-open: x = 0 is inside, x = 10 is not.
            Assert.False(r.contains(10, 5));
            Assert.False(r.contains(-1, 5));
            Assert.True(r.contains(new DRectangle(1, 1, 2, 2)));
            // 8 + 5 = 13 passes the right edge at 10, so this rectangle is not contained.
            Assert.False(r.contains(new DRectangle(8, 8, 5, 1)));

            DRectangle negative = new DRectangle(10, 5, -4, 3);
            // Width -4 from x 10 spans x 6 to 10; contains rejects negative sizes, while
            // containsAllowingNegative takes 7 but not 11.
            Assert.False(negative.contains(7, 6));
            Assert.True(negative.containsAllowingNegative(7, 6));
            Assert.False(negative.containsAllowingNegative(11, 6));
            Assert.True(r.containsAllowingNegative(3, 3));
        }

        [Fact]
        public void IntersectsOnlyWhenOverlapping()
        {
            DRectangle r = new DRectangle(0, 0, 10, 10);
            Assert.True(r.intersects(new DRectangle(5, 5, 10, 10)));
            // Sharing only the edge x = 10, having zero width and having negative width all give
            // false.
            Assert.False(r.intersects(new DRectangle(10, 0, 5, 5)));
            Assert.False(r.intersects(new DRectangle(2, 2, 0, 5)));
            Assert.False(new DRectangle(0, 0, -10, 10).intersects(new DRectangle(-5, 1, 2, 2)));
        }

        [Fact]
        public void UnionToPositiveAreaAndSameAs()
        {
            DRectangle union = new DRectangle(0, 0, 2, 2).union(new DRectangle(5, -1, 1, 1));
            // x runs from 0 to 5 + 1 = 6 and y from -1 to 2, giving (0, -1, 6, 3).
            Assert.True(union.sameAs(new DRectangle(0, -1, 6, 3)));
            Assert.False(union.sameAs(new DRectangle(0, -1, 6, 4)));
            DRectangle nan = new DRectangle(double.NaN, 0, 1, 1);
            // A NaN coordinate makes a rectangle unequal even to itself.
            Assert.False(nan.sameAs(nan));

            DRectangle positive = new DRectangle(1, 1, 2, 2);
            // An already positive rectangle comes back as the same instance.
            Assert.Same(positive, positive.toPositive());
            // 10 - 4 = 6 with width 4; for the negative height, 5 - 3 = 2 with height 3.
            Assert.True(new DRectangle(10, 5, -4, 3).toPositive().sameAs(new DRectangle(6, 5, 4, 3)));
            Assert.True(new DRectangle(1, 5, 2, -3).toPositive().sameAs(new DRectangle(1, 2, 2, 3)));
            // Area uses the magnitude of the size: 4 * 3 = 12.
            Assert.Equal(12, new DRectangle(0, 0, -4, 3).area());
            DRectangle copy = new DRectangle(positive);
            copy.setFrom(union);
            Assert.True(copy.sameAs(union));
        }

        [Fact]
        public void SetAndGetEachBound()
        {
            DRectangle r = new DRectangle(2, 3, 8, 4);
            Assert.Equal(2, r.get(DRectangle.XMIN));
            Assert.Equal(10, r.get(DRectangle.XMAX));
            Assert.Equal(3, r.get(DRectangle.YMIN));
            Assert.Equal(7, r.get(DRectangle.YMAX));

            // true keeps the opposite edge, so the right edge stays at 10 and the width becomes 10
            // - 5 = 5; false shifts the whole rectangle and keeps width 5. YMIN works the same way
            // vertically.
            r.set(DRectangle.XMIN, 5, true);
            Assert.True(r.sameAs(new DRectangle(5, 3, 5, 4)));
            r.set(DRectangle.XMIN, 6, false);
            Assert.True(r.sameAs(new DRectangle(6, 3, 5, 4)));
            r.set(DRectangle.YMIN, 4, true);
            Assert.True(r.sameAs(new DRectangle(6, 4, 5, 3)));
            r.set(DRectangle.YMIN, 5, false);
            Assert.True(r.sameAs(new DRectangle(6, 5, 5, 3)));
            // Both max edges change only the size: width 4 - 6 = -2, height 9 - 5 = 4.
            r.set(DRectangle.XMAX, 4, false);
            r.set(DRectangle.YMAX, 9, true);
            Assert.True(r.sameAs(new DRectangle(6, 5, -2, 4)));
            Assert.ThrowsAny<System.InvalidCastException>(() => r.get("XMIN"));
        }

        [Fact]
        public void ConvertsToIntegerAndText()
        {
            java.awt.Rectangle i = new DRectangle(1.9, -1.9, double.NaN, 1e12).toInteger();
            // Truncates toward zero, turns NaN into 0 and clamps 1e12 to int.MaxValue.
            Assert.Equal(new[] { 1, -1, 0, int.MaxValue }, new[] { i.x, i.y, i.width, i.height });
            Assert.Equal("( 1.0 ,-0.5 ,1.0E7 ,1.5E-5)", new DRectangle(1, -0.5, 1e7, 0.000015).toString());
            // ToString matches toString and prints doubles as Java does, e.g. 1.0E7 and -3.0.
            Assert.Equal("( 0.0 ,0.0 ,1.25 ,-3.0)", new DRectangle(0, 0, 1.25, -3).ToString());
        }

        [Fact]
        public void BoundsByNameAndComparatorByDirection()
        {
            Assert.Same(DRectangle.YMAX, DRectangle.Bounds.valueOf("YMAX"));
            // YMAX is the last of the four bounds, ordinal 3.
            Assert.Equal(3, DRectangle.Bounds.valueOf("YMAX").ordinal());
            Assert.Equal(4, DRectangle.Bounds.values().Length);
            Assert.Same(DRectangle.Top, DRectangle.Direction.valueOf("Top"));
            Assert.Throws<java.lang.IllegalArgumentException>(() => DRectangle.Bounds.valueOf("XMID"));

            DRectangle a = new DRectangle(1, 5, 1, 1);
            DRectangle b = new DRectangle(2, 4, 1, 1);
            java.util.Comparator byX = new DRectangle.FromComparator(DRectangle.Left);
            java.util.Comparator byY = new DRectangle.FromComparator(DRectangle.Top);
            Assert.Equal(-1, byX.compare(a, b));
            Assert.Equal(1, byY.compare(a, b));
            Assert.Equal(0, byY.compare(a, new DRectangle(9, 5, 0, 0)));
            // Ordering follows Double.compare: -0.0 sorts below 0.0, and NaN sorts above 1.
            Assert.Equal(-1, byX.compare(new DRectangle(-0.0, 0, 0, 0), new DRectangle(0.0, 0, 0, 0)));
            Assert.Equal(1, byX.compare(new DRectangle(double.NaN, 0, 0, 0), a));
            Assert.True(byX.equals(byX));
            // A comparator equals itself but not one built for another direction.
            Assert.False(byX.equals(byY));
        }
    }
}
