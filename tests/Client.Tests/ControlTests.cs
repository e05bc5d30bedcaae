/*
 * Checks DXConfigTab section stacking and scrolling, and GroundItemLabels sharing, without a game
 * session. Each test gets a bare 800 × 600 scene that Dispose frees afterwards. The config tab
 * sits in a 300-pixel-wide tab control, and sections added through AddSection are stacked and
 * scrolled by the tab.
 */
using System.Drawing;
using System.Windows.Forms;
using Client.Controls;
using Client.Models;

namespace Client.Tests
{
    [Collection("Settings")]
    public class ControlTests : IDisposable
    {
        private readonly DXControl scene = new DXControl { Size = new Size(800, 600) };
        private readonly DXConfigTab tab;

        public ControlTests()
        {
            // Made the active scene so the static mouse calls in Wheel reach these controls.
            DXControl.ActiveScene = scene;
            // The extra TabHeight leaves the tab page itself at 300 × 100, as the first test
            // asserts.
            DXTabControl tabs = new DXTabControl { Parent = scene, Location = new Point(10, 10), Size = new Size(300, 100 + DXControl.TabHeight) };
            tab = new DXConfigTab { Parent = tabs };
        }

        public void Dispose() => scene.Dispose();

        private DXConfigSection AddSection(int height)
        {
            DXConfigSection section = new DXConfigSection { Parent = tab, Size = new Size(280, height) };
            tab.AddSection(section);
            return section;
        }

        private static void Wheel(Point point, int delta)
        {
            // The move comes first, so the control under the pointer is known before the wheel
            // turns.
            DXControl.DoMouseMove(new MouseEventArgs(MouseButtons.None, 0, point.X, point.Y, 0));
            DXControl.DoMouseWheel(new MouseEventArgs(MouseButtons.None, 0, point.X, point.Y, delta));
        }

        [Fact]
        public void ConfigTabStacksSectionsAndScrollsByBarAndWheel()
        {
            DXConfigSection a = AddSection(60), b = AddSection(60), c = AddSection(60);
            Assert.Equal(new Size(300, 100), tab.Size);
            Assert.Equal(new[] { 0, 60, 120 }, new[] { a.Location.Y, b.Location.Y, c.Location.Y });
            Assert.True(tab.ScrollBar.Visible);
            // Three 60-pixel sections take 180 pixels, more than the 100 shown, so the bar appears
            // at x 286.
            Assert.Equal(new Point(286, 0), tab.ScrollBar.Location);

            tab.ScrollBar.Value = 30;
            Assert.Equal(30, tab.ScrollOffsetY);
            Assert.Equal(new[] { -30, 30, 90 }, new[] { a.Location.Y, b.Location.Y, c.Location.Y });

            Point inside = new Point(a.DisplayArea.X + 5, b.DisplayArea.Y + 5);
            // One notch down scrolls 10 pixels, from 30 to 40. Half a notch up moves nothing, and
            // large turns clamp to 90 and 0.
            Wheel(inside, -SystemInformation.MouseWheelScrollDelta);
            Assert.Equal(40, tab.ScrollOffsetY);
            Assert.Equal(40, tab.ScrollBar.Value);
            Wheel(inside, SystemInformation.MouseWheelScrollDelta / 2);
            Assert.Equal(40, tab.ScrollOffsetY);
            Wheel(inside, -SystemInformation.MouseWheelScrollDelta * 10);
            Assert.Equal(90, tab.ScrollOffsetY); // 180 of sections + 10 below - 100 shown
            Wheel(inside, SystemInformation.MouseWheelScrollDelta * 20);
            Assert.Equal(0, tab.ScrollOffsetY);
        }

        [Fact]
        public void ConfigTabHidesItsBarWhenSectionsFitAndClampsAfterShrinking()
        {
            DXConfigSection a = AddSection(50);
            Assert.False(tab.ScrollBar.Visible);
            // Two 50-pixel sections plus the 10 below make 110, which is over 100, so the bar
            // appears. One section alone fits.
            DXConfigSection b = AddSection(50);
            Assert.True(tab.ScrollBar.Visible);
            tab.ScrollBar.Value = 10;

            b.Dispose();
            // After the relayout the content drops to 60 pixels, so the bar hides and the offset
            // clamps back to 0.
            tab.RelayoutSections();
            Assert.False(tab.ScrollBar.Visible);
            Assert.Equal(0, tab.ScrollOffsetY);
            Assert.Equal(0, a.Location.Y);
        }

        [Fact]
        public void GroundItemLabelsShareOneLabelPerTextAndColoursUntilTheLastRelease()
        {
            // Labels are shared per text, fore colour and border colour. An empty border colour
            // means no border, and empty text gives no label.
            DXLabel first = GroundItemLabels.Acquire("Gold", Color.Yellow, Color.Empty);
            DXLabel second = GroundItemLabels.Acquire("Gold", Color.Yellow, Color.Empty);
            DXLabel framed = GroundItemLabels.Acquire("Gold", Color.Yellow, Color.Blue);
            Assert.Same(first, second);
            Assert.NotSame(first, framed);
            Assert.False(first.Border);
            Assert.True(framed.Border);
            Assert.Null(GroundItemLabels.Acquire("", Color.Yellow, Color.Empty));

            // Each Acquire counts a holder, so the first release keeps the label and the second
            // disposes it. After a further release, a later Acquire builds a new label.
            GroundItemLabels.Release(first);
            Assert.False(first.IsDisposed);
            GroundItemLabels.Release(second);
            Assert.True(first.IsDisposed);
            GroundItemLabels.Release(second);
            Assert.NotSame(first, GroundItemLabels.Acquire("Gold", Color.Yellow, Color.Empty));
            GroundItemLabels.Release(framed);
            Assert.True(framed.IsDisposed);
        }
    }
}
