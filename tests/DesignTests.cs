/*
 * Paints a 75 by 23 exButton and checks that its window region covers the centre point (37, 11)
 * but not the corner (0, 0), so the corners are cut away from the shape.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using ProcessCommander.Design;
using Xunit;

namespace ProcessCommander.Tests
{
    public class DesignTests
    {
        [Fact]
        public void ButtonRegionItPaintsHoldsItsFaceWithoutTheCorners()
        {
            exButton button = new exButton();
            button.Size = new Size(75, 23);
            // DrawToBitmap makes the button paint itself; the asserts below expect Region to be
            // set once it has painted, and the bitmap is only a throwaway target.
            using (Bitmap bitmap = new Bitmap(75, 23))
                button.DrawToBitmap(bitmap, new Rectangle(0, 0, 75, 23));

            // The scans are what the window system is given as the button's shape.
            RectangleF[] scans = button.Region.GetRegionScans(new Matrix());
            Assert.Contains(scans, s => s.Contains(37, 11));
            Assert.DoesNotContain(scans, s => s.Contains(0, 0));
        }
    }
}
