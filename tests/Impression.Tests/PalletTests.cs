/*
 * Checks the pallet picture box handlers: freehand shapes filled in the typed colour, resizing and
 * saving, picking colours by click, double click or typed position, drawing text, filling ticked
 * rectangles, saving and recalling the bespoke palette, and outlining a clicked region. Most tests
 * load an image through Session.Load, type into the form's boxes and raise mouse handlers with box
 * coordinates. The stretched tests show the box at twice the bitmap's size, so box coordinates are
 * halved to find the pixel and the saved file keeps the bitmap's own size.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Impression.Tests
{
    public class PalletTests
    {
        [Fact]
        public void FreehandDrawingFillsTheShapeAndShowsItAtOnce()
        {
            Session.Run(s =>
            {
                s.Load(Session.Image(40, 30, Color.White));
                // The pallet tab is selected before any mouse events are raised on its picture
                // box.
                s.Form.tabControlGiffer.SelectedTab = s.Field<TabPage>("tabPagePallet");
                s.Type("textBoxBespokeColourR", "0");
                s.Type("textBoxBespokeColourG", "0");
                s.Type("textBoxBespokeColourB", "255");
                // The four points trace a rectangle from (5,5) to (30,20), drawn in the typed
                // blue.
                s.Mouse("pictureBoxPallet_MouseDown", 5, 5);
                s.Mouse("pictureBoxPallet_MouseMove", 30, 5);
                s.Mouse("pictureBoxPallet_MouseMove", 30, 20);
                s.Mouse("pictureBoxPallet_MouseMove", 5, 20);
                var shown = 0;
                // The handler is attached only now, so only a repaint caused by the mouse-up is
                // counted.
                s.Field<PictureBox>("pictureBoxPallet").Invalidated += (o, e) => shown++;
                s.Mouse("pictureBoxPallet_MouseUp", 5, 20);
                Assert.True(shown > 0, "the picture box is refreshed");
                // (15,12) lies inside the traced shape, so it must be filled, not only outlined.
                s.AssertPixel(15, 12, Color.Blue);
                // The click position boxes hold the mouse-down point, not the last point of the
                // shape.
                Assert.Equal("5", s.Field<TextBox>("textBoxClickPosX").Text);
                Assert.Equal("5", s.Field<TextBox>("textBoxClickPosY").Text);
            });
        }

        private static void TypeColour(Session s, Color colour)
        {
            s.Type("textBoxBespokeColourR", colour.R.ToString());
            s.Type("textBoxBespokeColourG", colour.G.ToString());
            s.Type("textBoxBespokeColourB", colour.B.ToString());
        }

        /// <summary>
        /// The bespoke colour as its three box texts, in R, G, B order.
        /// </summary>
        private static string[] Colour(Session s) => new[] { "R", "G", "B" }.Select(c => s.Field<TextBox>("textBoxBespokeColour" + c).Text).ToArray();

        /// <summary>Loads the bands and shows them stretched to twice their size.</summary>
        private static void LoadStretched(Session s)
        {
            s.Load(StaticAction2Tests.Bands());
            s.Type("textBoxImageWidth", "120");
            s.Type("textBoxImageHeight", "80");
            s.Click("buttonResize_Click");
        }

        /// <summary>
        /// The box takes the typed 120 by 80, but the saved file is still 60 by 40 and green at
        /// (30,15), so only the display is stretched.
        /// </summary>
        [Fact]
        public void ResizeSetsTheBoxAndSaveWritesThePicture()
        {
            Session.Run(s =>
            {
                LoadStretched(s);
                Assert.Equal(new Size(120, 80), s.Field<PictureBox>("pictureBoxPallet").Size);
                s.Form.comboBoxFileTypeToSave.Text = ".png";
                s.Click("buttonSave_Click");
                Assert.Equal("File saved.", s.LastMessage);
                using var saved = new Bitmap(Path.Combine(s.Dir, "out.png"));
                Assert.Equal(new Size(60, 40), saved.Size);
                Assert.Equal(Color.Lime.ToArgb(), saved.GetPixel(30, 15).ToArgb());
            });
        }

        [Fact]
        public void StartSelectPicksEachClickedColourUntilEndSelect()
        {
            Session.Run(s =>
            {
                s.Load(StaticAction2Tests.Bands());
                s.Click("buttonStartDraw_Click");
                // Two picks during selection: green at (30,15), then blue at (50,15).
                s.Mouse("pictureBoxPallet_MouseDown", 30, 15);
                s.Mouse("pictureBoxPallet_MouseDown", 50, 15);
                // The colour boxes hold the last pick.
                Assert.Equal(new[] { "0", "0", "255" }, Colour(s));
                // Each pick adds a numbered row with its colour, in click order.
                Assert.Equal(new[] { "1,0,255,0", "2,0,0,255" }, StaticActionsTests.Rows(s, "dataGridViewImageContours2"));
                s.Click("buttonEndDraw_Click");
                // After EndDraw a mouse-down adds no row, so the count stays at 2.
                s.Mouse("pictureBoxPallet_MouseDown", 10, 15);
                Assert.Equal(2, StaticActionsTests.Rows(s, "dataGridViewImageContours2").Length);
            });
        }

        [Fact]
        public void DoubleClickPicksTheColourUnderTheCursor()
        {
            Session.Run(s =>
            {
                s.Load(StaticAction2Tests.Bands());
                // The click count of 2 marks the event as a double click; (30,15) is in the green
                // band.
                s.Mouse("pictureBoxPallet_MouseDoubleClick", 30, 15, 2);
                Assert.Equal(new[] { "0", "255", "0" }, Colour(s));
            });
        }

        [Fact]
        public void ClicksOnAStretchedPictureTakeThePixelUnderTheCursor()
        {
            Session.Run(s =>
            {
                LoadStretched(s);
                s.Click("buttonStartDraw_Click");
                // Box point (100,30) halves to pixel (50,15), which is blue.
                s.Mouse("pictureBoxPallet_MouseDown", 100, 30);
                Assert.Equal(new[] { "0", "0", "255" }, Colour(s));
                s.Click("buttonEndDraw_Click");
                // Box point (60,30) halves to pixel (30,15), which is green.
                s.Mouse("pictureBoxPallet_MouseDoubleClick", 60, 30, 2);
                Assert.Equal(new[] { "0", "255", "0" }, Colour(s));
                // The shape runs from box (10,10) to (110,70), which is pixel (5,5) to (55,35),
                // drawn in the green just picked.
                s.Mouse("pictureBoxPallet_MouseDown", 10, 10);
                s.Mouse("pictureBoxPallet_MouseMove", 110, 10);
                s.Mouse("pictureBoxPallet_MouseMove", 110, 70);
                s.Mouse("pictureBoxPallet_MouseMove", 10, 70);
                s.Mouse("pictureBoxPallet_MouseUp", 10, 70);
                // The click position box holds the halved mouse-down x, 10 / 2 = 5.
                Assert.Equal("5", s.Field<TextBox>("textBoxClickPosX").Text);
                // (7,7) is inside the shape and turns green; (58,38) is beyond its far corner
                // (55,35) and keeps the band's blue.
                s.AssertPixel(7, 7, Color.Lime);
                s.AssertPixel(58, 38, Color.Blue);
            });
        }

        [Fact]
        public void DisplayColourPicksTheColourAtTheClickPosition()
        {
            Session.Run(s =>
            {
                StaticActionsTests.FoundColours(s, StaticAction2Tests.Bands());
                // Typed pixel coordinates, not box ones: (50,15) is in the blue band.
                s.Type("textBoxClickPosX", "50");
                s.Type("textBoxClickPosY", "15");
                s.Click("buttonDisplayColour_Click");
                Assert.Equal(new[] { "0", "0", "255" }, Colour(s));
            });
        }

        [Fact]
        public void AddTextDrawsTheTextAtTheClickPosition()
        {
            Session.Run(s =>
            {
                StaticActionsTests.FoundColours(s, Session.Image(60, 40, Color.Black));
                s.Type("textBoxTextToAdd", "42");
                s.Type("textBoxClickPosX", "30");
                s.Type("textBoxClickPosY", "10");
                s.Click("buttonAddText_Click");
                // Some pixel somewhere is no longer black, so text was drawn.
                Assert.True(60 * 40 - Session.Count(s.Picture, Color.Black, 0, 0, 60, 40) > 0, "text drawn");
                // x 0 to 29 and y 0 to 9, above and left of the click point, stay wholly black.
                Assert.Equal(0, 30 * 10 - Session.Count(s.Picture, Color.Black, 0, 0, 30, 10));
            });
        }

        /// <summary>
        /// Five fields per row; the expected count below reads them as row number, x from, x to, y
        /// from, y to, all inclusive.
        /// </summary>
        private static readonly string[] Rectangles = { "1,2,5,3,4", "2,10,12,20,21" };

        private static void AddRectangles(Session s)
        {
            var grid = s.Field<DataGridView>("dataGridViewBespokeColouring");
            foreach (var line in Rectangles)
                grid.Rows.Add(line.Split(',').Cast<object>().Concat(new object[] { true }).ToArray());
        }

        [Fact]
        public void AddBespokeColourFillsTheTickedRectangles()
        {
            Session.Run(s =>
            {
                StaticActionsTests.FoundColours(s, Session.Image(30, 30, Color.White));
                s.Click("buttonAddBespokeColour_Click");
                // With no rows the handler only answers with this message.
                Assert.Equal("1 or more regions must be selected.", s.LastMessage);
                AddRectangles(s);
                TypeColour(s, Color.Blue);
                s.Click("buttonAddBespokeColour_Click");
                Assert.Equal("Bespoke colours added.", s.LastMessage);
                // Row 1 covers x 2 to 5 by y 3 to 4, 4 * 2 pixels, and row 2 covers x 10 to 12 by
                // y 20 to 21, 3 * 2 pixels; (5,4) and (10,20) are corners of these.
                Assert.Equal(4 * 2 + 3 * 2, Session.Count(s.Picture, Color.Blue, 0, 0, 30, 30));
                s.AssertPixel(5, 4, Color.Blue);
                s.AssertPixel(10, 20, Color.Blue);
            });
        }

        [Fact]
        public void SaveAndRecallBespokePaletteKeepTheRectangles()
        {
            Session.Run(s =>
            {
                s.Type("textBoxArchiveDirectory", s.Dir);
                s.Type("textBoxBespokePalletFile", "bespoke.txt");
                AddRectangles(s);
                s.Click("buttonSaveBespokePalette_Click");
                Assert.Equal("Palette saved.", s.LastMessage);
                // The file holds one line per row with the five fields and no tick.
                Assert.Equal(Rectangles, File.ReadAllLines(Path.Combine(s.Dir, "bespoke.txt")));
                s.Field<DataGridView>("dataGridViewBespokeColouring").Rows.Clear();
                s.Click("buttonRecallBespokePalette_Click");
                Assert.Equal("Pallet recalled.", s.LastMessage);
                // Only the first five cells are compared, and the grid's empty new row is skipped.
                var rows = s.Field<DataGridView>("dataGridViewBespokeColouring").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                    .Select(r => string.Join(",", Enumerable.Range(0, 5).Select(i => r.Cells[i].Value)));
                Assert.Equal(Rectangles, rows);
                s.Type("textBoxBespokePalletFile", "missing.txt");
                s.Click("buttonRecallBespokePalette_Click");
                // A missing file is reported with its full path inside the archive directory.
                Assert.Equal("The file " + Path.Combine(s.Dir, "missing.txt") + " does not exist", s.LastMessage);
            });
        }

        /// <summary>
        /// The four rows cover every pairing of fill and outer border, each with its own start
        /// direction.
        /// </summary>
        [Theory]
        [InlineData("Right", false, false)]
        [InlineData("Down", true, false)]
        [InlineData("Up", false, true)]
        [InlineData("Left", true, true)]
        public void DrawRegionBoundaryOutlinesTheClickedRegion(string direction, bool fill, bool outerBorder)
        {
            Session.Run(s =>
            {
                s.Load(BoundaryTests.Scene());
                TypeColour(s, Color.Magenta);
                s.Type("comboBoxStartDirectionForBoundary", direction);
                s.Field<CheckBox>("checkBoxFillRegion").Checked = fill;
                s.Field<CheckBox>("checkBoxOuterBorder").Checked = outerBorder;
                s.Click("buttonDrawRegionBoundary_Click");
                // The click lands in the middle of the green rectangle.
                s.Mouse("pictureBoxPallet_MouseDown", 54, 30);
                Assert.Equal("Boundary drawn.", s.LastMessage);
                // These are green's own edge pixels: its left x 46, right x 61, top y 20 and
                // bottom y 39.
                foreach (var rim in new[] { new Point(46, 30), new Point(61, 30), new Point(54, 20), new Point(54, 39) })
                    s.AssertPixel(rim.X, rim.Y, Color.Magenta);
                // The middle turns magenta only when filling; otherwise it stays green.
                s.AssertPixel(54, 30, (fill ? Color.Magenta : Color.Lime));
                // (45,30) is the blue pixel just outside green, which turns black only with the
                // outer border.
                s.AssertPixel(45, 30, (outerBorder ? Color.Black : Color.Blue));
            });
        }
    }
}
