using System.Drawing;
using Xunit;

namespace Agolfsystem.Tests
{
    public class SwayTests
    {
        // From (100,100) the box's top corners are (55,100) and (146,100), 165 high, with the
        // edge midpoints at (54,182) and (145,182).
        [Theory]
        [InlineData(45, 182, 45, 100, 156)]   // near the left midpoint: resized about the middle
        [InlineData(165, 182, 36, 100, 165)]  // near the right midpoint: likewise, from the right
        [InlineData(300, 300, 255, 300, 346)] // elsewhere: slid whole, 27 up and left of the mouse
        public void MoveToResizesAtAnEdgeMidpointAndSlidesElsewhere(int x, int y, int left, int top, int right)
        {
            Sway sway = new Sway(new Point(100, 100));

            sway.MoveTo(new Point(x, y));

            Assert.Equal(new Point(left, top), sway.UpperLeftPoint);
            Assert.Equal(new Point(right, top), sway.UpperRightPoint);
            Assert.Equal(new Point(left, top + 165), sway.LowLeftPoint);
            Assert.Equal(new Point(left - 1, top + 82), sway.LeftCenterPoint);
            Assert.Equal(new Point(right - 1, top + 82), sway.RightCenterPoint);
        }
    }
}
