/*
 * Exercises the Static Action 2 tab, which keeps two grids, the image colours on the left and the
 * selected colours on the right. Most tests load the three-band image from Bands, get its colours,
 * then tick rows, plot, substitute, save or recall a palette, and check both the message and
 * chosen pixels. Grid cells 1 to 3 are read as red, green and blue and cell 4 as the tick, and the
 * stop button is checked to end just one run.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Impression.Tests
{
    public class StaticAction2Tests
    {
        /// <summary>Red, green and blue bands side by side, none enclosing another.</summary>
        internal static Bitmap Bands()
        {
            // Columns 0 to 19 are red, 20 to 39 lime and 40 to 59 blue over all 40 rows; the pixel
            // checks in other tests rely on these edges.
            var image = Session.Image(60, 40, Color.Red);
            Session.Fill(image, Color.Lime, 20, 0, 20, 40);
            Session.Fill(image, Color.Blue, 40, 0, 20, 40);
            return image;
        }

        /// <summary>
        /// Counts real rows only, leaving out the grid's blank new-row placeholder.
        /// </summary>
        private static int Rows(Session s, string grid) =>
            s.Field<DataGridView>(grid).Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow);

        [Fact]
        public void GetColoursFillsBothGridsOnceEach()
        {
            Session.Run(s =>
            {
                GotColours(s, Bands());
                s.Click("buttonGetColours2_Click");
                Assert.Equal("All colours Found.", s.LastMessage);
                // Three colours must give three rows in each grid, so Get Colours fills the
                // right-hand grid as well and adds no duplicates.
                Assert.Equal(3, Rows(s, "dataGridViewImageContours2"));
                Assert.Equal(3, Rows(s, "dataGridViewSelectedColours"));
            });
        }

        /// <summary>Loads the bands, ticks every colour and plots them compartmentalised with this radix.</summary>
        private static void Compartmentalise(Session s, string radix)
        {
            GotColours(s, Bands());
            s.Click("buttonSelectedAllNone2_Click");
            s.Form.checkBoxCompartmentalise.Checked = true;
            s.Type("textBoxRadix", radix);
            s.Click("buttonPlotSelectedColours2_Click");
            Assert.Equal("Colours plotted.", s.LastMessage);
        }

        [Fact]
        public void CompartmentaliseWithABlankRadixUsesRadixOne()
        {
            Session.Run(s =>
            {
                Compartmentalise(s, "");
                // With a blank radix the band edges are kept to the pixel: x = 30 is still lime
                // and x = 40, the first blue column, is still blue.
                s.AssertPixel(30, 15, Color.Lime);
                s.AssertPixel(40, 0, Color.Blue);
            });
        }

        [Fact]
        public void CompartmentaliseWithARadixThatDividesNeitherSidePlotsItsBlocks()
        {
            Session.Run(s =>
            {
                Compartmentalise(s, "7");
                // Seven divides neither 60 (8 × 7 + 4) nor 40 (5 × 7 + 5), so the corner (58, 38)
                // lies in a partial block both ways and must still be plotted blue; x = 20, the
                // first lime column of the source, is expected to come out red.
                s.AssertPixel(20, 3, Color.Red);
                s.AssertPixel(58, 38, Color.Blue);
            });
        }

        /// <summary>Loads the image and gets its colours on the Static Action 2 tab.</summary>
        internal static void GotColours(Session s, Bitmap image)
        {
            s.Load(image);
            s.Click("buttonGetColours2_Click");
        }

        [Fact]
        public void PlotSelectedColoursGivesEachPixelItsNearestTickedColour()
        {
            Session.Run(s =>
            {
                var image = Bands();
                // The middle band becomes (128, 0, 0): its red channel is 127 away from ticked red
                // but 128 from blue, whose blue channel is a further 255 away, so red is nearer
                // and the band turns red.
                Session.Fill(image, Color.FromArgb(128, 0, 0), 20, 0, 20, 40);
                GotColours(s, image);
                s.Tick("dataGridViewImageContours2", Color.Red, Color.Blue);
                s.Click("buttonPlotSelectedColours2_Click");
                Assert.Equal("Colours plotted.", s.LastMessage);
                s.AssertPixel(30, 15, Color.Red);
                s.AssertPixel(50, 15, Color.Blue);
            });
        }

        [Fact]
        public void PlotSelectedPaintsWithTheRightHandGrid()
        {
            Session.Run(s =>
            {
                GotColours(s, Bands());
                s.Click("buttonSelectedAllNone2_Click");
                // Cell 2 is green, so row 0 of the right-hand grid becomes (255, 255, 0) and the
                // left grid's first colour, red, is painted yellow, while lime keeps its own row.
                s.Field<DataGridView>("dataGridViewSelectedColours").Rows[0].Cells[2].Value = "255";
                s.Form.checkBoxToPlot.Checked = true;
                s.Click("buttonPlotSelectedColours2_Click");
                Assert.Equal("Colours plotted.", s.LastMessage);
                s.AssertPixel(10, 15, Color.Yellow);
                s.AssertPixel(30, 15, Color.Lime);
                // Unticking one right-hand row leaves three ticked on the left and two on the
                // right, which the plot refuses.
                s.Field<DataGridView>("dataGridViewSelectedColours").Rows[2].Cells[4].Value = false;
                s.Click("buttonPlotSelectedColours2_Click");
                Assert.Equal("When substituting colours the number of selected elements in the two Flex Grids must be equal", s.LastMessage);
            });
        }

        [Fact]
        public void SelectAllNoneTicksThenClearsBothGrids()
        {
            Session.Run(s =>
            {
                GotColours(s, Bands());
                var rows = new[] { "dataGridViewImageContours2", "dataGridViewSelectedColours" }
                    .SelectMany(g => s.Field<DataGridView>(g).Rows.Cast<DataGridViewRow>()).Where(r => !r.IsNewRow).ToList();
                s.Click("buttonSelectedAllNone2_Click");
                Assert.All(rows, r => Assert.Equal(true, r.Cells[4].Value));
                s.Click("buttonSelectedAllNone2_Click");
                Assert.All(rows, r => Assert.Equal(false, r.Cells[4].Value));
            });
        }

        [Fact]
        public void SaveAndRecallPalletFillBothGridsFromTheFile()
        {
            Session.Run(s =>
            {
                GotColours(s, Bands());
                s.Type("textBoxPalletFileName", "pallet2.txt");
                s.Click("buttonSavePallet2_Click");
                Assert.Equal("Palette saved.", s.LastMessage);
                var lines = new[] { "1,255,0,0", "2,0,255,0", "3,0,0,255" };
                Assert.Equal(lines, File.ReadAllLines(Path.Combine(s.Dir, "pallet2.txt")));
                // The file is rewritten with a blank middle line; the recall must skip it and give
                // two rows in both grids.
                File.WriteAllLines(Path.Combine(s.Dir, "pallet2.txt"), new[] { "1,10,20,30", "", "2,40,50,60" });
                s.Click("buttonRecallPallet2_Click");
                Assert.Equal("Pallet recalled.", s.LastMessage);
                Assert.Equal(new[] { "1,10,20,30", "2,40,50,60" }, StaticActionsTests.Rows(s, "dataGridViewImageContours2"));
                Assert.Equal(new[] { "1,10,20,30", "2,40,50,60" }, StaticActionsTests.Rows(s, "dataGridViewSelectedColours"));
            });
        }

        [Fact]
        public void CreateSyntheticColoursSpreadsTheTypedNumberOfColours()
        {
            Session.Run(s =>
            {
                s.Type("textBoxNumberOfColours2", "3");
                s.Click("buttonCreateSyntheticColours_Click");
                // Three colours are asked for and exactly these three rows are expected in the
                // left-hand grid.
                Assert.Equal(new[] { "1,0,0,0", "2,127,127,127", "3,255,0,0" }, StaticActionsTests.Rows(s, "dataGridViewImageContours2"));
            });
        }

        [Fact]
        public void SubstituteColoursRepaintsTheTickedColours()
        {
            Session.Run(s =>
            {
                GotColours(s, Bands());
                s.Click("buttonSubstituteColours_Click");
                // The first click has nothing ticked and must be refused; once blue is ticked,
                // only the blue band becomes yellow.
                Assert.Equal("At least one colour must be selected to change", s.LastMessage);
                s.Tick("dataGridViewImageContours2", Color.Blue);
                s.Type("textBoxSubstituteColourR", "255");
                s.Type("textBoxSubstituteColourG", "255");
                s.Type("textBoxSubstituteColourB", "0");
                s.Click("buttonSubstituteColours_Click");
                Assert.Equal("Colour substituted.", s.LastMessage);
                s.AssertPixel(50, 15, Color.Yellow);
                s.AssertPixel(30, 15, Color.Lime);
            });
        }

        [Fact]
        public void StopEndsTheNextRun()
        {
            Session.Run(s =>
            {
                GotColours(s, BoundaryTests.Scene());
                s.Tick("dataGridViewImageContours2", Color.Blue, Color.Lime);
                // Stop is pressed before the run, so the next Add Boundaries reports the stop, and
                // the one after must report only that contours were plotted, showing the stop
                // lasts for one run.
                s.Click("buttonStop2Creation_Click");
                s.Click("buttonAddBoundaries_Click");
                Assert.Contains("Creation of the contours has been stopped.", s.Messages);
                s.Messages.Clear();
                s.Click("buttonAddBoundaries_Click");
                Assert.Equal(new[] { "Contours plotted." }, s.Messages);
            });
        }

        /// <summary>
        /// Each row pairs a handler with the message it must give when its input is absent, checked
        /// through Session.Says.
        /// </summary>
        [Theory]
        [InlineData("buttonGetColours2_Click", "A file must first be loaded.")]
        [InlineData("buttonBoundariesOnly2_Click", "An appropriate bitmap must first be created.")]
        [InlineData("buttonSavePallet2_Click", "An archive directory and palette name must be provided.")]
        public void SaysWhatIsMissing(string handler, string message) => Session.Says(handler, message);
    }
}
