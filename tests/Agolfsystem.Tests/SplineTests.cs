/*
 * Uses xUnit facts to check Spline's corner list: UpdateCorners replaces or appends depending on
 * distance, and a far-off MoveTo moves no corner.
 */
using System.Drawing;
using Xunit;

namespace Agolfsystem.Tests
{
    public class SplineTests
    {
        [Fact]
        public void UpdateCornersReplacesAPointUpTo30PixelsAwayAndAppendsBeyond()
        {
            Spline spline = new Spline(new Point(10, 10));

            // The point is 30 pixels from (10,10) on each axis, so it is expected to replace that
            // point.
            spline.UpdateCorners(new Point(40, 40));
            Assert.Equal(new[] { new Point(40, 40) }, spline.Corners);

            // The point is 31 pixels from (40,40) along x, so it is expected to be appended.
            spline.UpdateCorners(new Point(71, 40));
            Assert.Equal(new[] { new Point(40, 40), new Point(71, 40) }, spline.Corners);
        }

        [Fact]
        public void MoveToWithNoPointInRangeMovesNothing()
        {
            Spline spline = new Spline(new Point(10, 10));
            spline.UpdateCorners(new Point(100, 100));

            spline.MoveTo(new Point(200, 200));

            Assert.Equal(new[] { new Point(10, 10), new Point(100, 100) }, spline.Corners);
        }
    }
}
