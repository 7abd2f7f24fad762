/*
 * Exercises the Static Actions tab and its single colours-found grid: finding colours, plotting
 * only ticked ones, select all, repainting from an edited row, saving and recalling a palette in
 * the archive directory, and a stop that lasts one run. Rows turns grid rows into comma-joined
 * strings that the palette tests of both tabs compare with file lines and expected arrays.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Impression.Tests
{
    public class StaticActionsTests
    {
        /// <summary>
        /// Leaves out the new-row placeholder and joins cells 0 to 3, so a red first row reads
        /// 1,255,0,0; the tick in cell 4 is not included.
        /// </summary>
        internal static string[] Rows(Session s, string grid) => s.Field<DataGridView>(grid).Rows.Cast<DataGridViewRow>()
            .Where(r => !r.IsNewRow).Select(r => string.Join(",", Enumerable.Range(0, 4).Select(i => r.Cells[i].Value))).ToArray();

        /// <summary>Loads the image and finds its colours on the Static Actions tab.</summary>
        internal static void FoundColours(Session s, Bitmap image)
        {
            s.Load(image);
            s.Click("buttonFindColours_Click");
        }

        [Fact]
        public void FindColoursListsEachColourOnce()
        {
            Session.Run(s =>
            {
                FoundColours(s, StaticAction2Tests.Bands());
                Assert.Equal("All colours Found.", s.LastMessage);
                // Colours are numbered from 1 as red, lime, blue, the order in which the bands are
                // met scanning either by row or by column.
                Assert.Equal(new[] { "1,255,0,0", "2,0,255,0", "3,0,0,255" }, Rows(s, "dataGridViewColoursFound"));
            });
        }

        [Theory]
        [InlineData("buttonFindColours_Click", "dataGridViewColoursFound")]
        [InlineData("buttonGetColours2_Click", "dataGridViewImageContours2")]
        public void AnImageOfExactly256ColoursHasThemAllFound(string handler, string grid)
        {
            Session.Run(s =>
            {
                // R = x × 16 and G = y × 16 each take 16 values from 0 to 240, so all 256 pixels
                // are distinct colours and both tabs must find every one.
                var image = new Bitmap(16, 16);
                for (var x = 0; x < 16; x++)
                    for (var y = 0; y < 16; y++)
                        image.SetPixel(x, y, Color.FromArgb(x * 16, y * 16, 0));
                s.Load(image);
                s.Click(handler);
                Assert.Equal("All colours Found.", s.LastMessage);
                Assert.Equal(256, Rows(s, grid).Length);
                // (15, 15) is the last pixel in either row or column order and holds the 256th new
                // colour, so its zero-based index is 255.
                Assert.Equal(255, s.Field<int[,]>("m_ColourIndex")[15, 15]);
            });
        }

        [Fact]
        public void PlotSelectedColoursShowsOnlyTheTickedColours()
        {
            Session.Run(s =>
            {
                FoundColours(s, StaticAction2Tests.Bands());
                s.Tick("dataGridViewColoursFound", Color.Red);
                s.Click("buttonPlotSelectedColours_Click");
                // One ticked colour is refused; ticking blue then adds to the red tick, since the
                // next plot passes.
                Assert.Equal("2 or more colours must be selected.", s.LastMessage);
                s.Tick("dataGridViewColoursFound", Color.Blue);
                s.Click("buttonPlotSelectedColours_Click");
                Assert.Equal("Colours plotted.", s.LastMessage);
                s.AssertPixel(10, 5, Color.Red);
                // The unticked lime band is left with ARGB 0, fully transparent black, rather than
                // any colour.
                Assert.Equal(0, s.Picture.GetPixel(30, 5).ToArgb());
                s.AssertPixel(50, 5, Color.Blue);
            });
        }

        [Fact]
        public void SelectAllTicksThenClearsEveryRow()
        {
            Session.Run(s =>
            {
                FoundColours(s, StaticAction2Tests.Bands());
                var rows = s.Field<DataGridView>("dataGridViewColoursFound").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow);
                s.Click("buttonSelectAll_Click");
                // The button toggles: the first click ticks every row, the second clears them all.
                Assert.All(rows, r => Assert.Equal(true, r.Cells[4].Value));
                s.Click("buttonSelectAll_Click");
                Assert.All(rows, r => Assert.Equal(false, r.Cells[4].Value));
            });
        }

        [Fact]
        public void ColourFromPalletPaintsTickedColoursWithTheirEditedRow()
        {
            Session.Run(s =>
            {
                FoundColours(s, StaticAction2Tests.Bands());
                var red = s.Field<DataGridView>("dataGridViewColoursFound").Rows[0];
                // Setting cell 2 (green) to 255 turns red into (255, 255, 0), and ticking the row
                // makes it the only colour repainted, so lime stays lime.
                red.Cells[2].Value = "255";
                red.Cells[4].Value = true;
                s.Click("buttonColourFromPallet_Click");
                Assert.Equal("New image created.", s.LastMessage);
                s.AssertPixel(10, 5, Color.Yellow);
                s.AssertPixel(30, 5, Color.Lime);
            });
        }

        [Fact]
        public void SaveAndRecallPalletKeepTheGridInTheArchiveDirectory()
        {
            Session.Run(s =>
            {
                FoundColours(s, StaticAction2Tests.Bands());
                s.Type("textBoxColourPallet", "pallet.txt");
                s.Click("buttonSavePallet_Click");
                Assert.Equal("Palette saved.", s.LastMessage);
                Assert.Equal(new[] { "1,255,0,0", "2,0,255,0", "3,0,0,255" }, File.ReadAllLines(Path.Combine(s.Dir, "pallet.txt")));
                // The grid is emptied before the recall so the three rows can only have come from
                // the saved file.
                s.Field<DataGridView>("dataGridViewColoursFound").Rows.Clear();
                s.Click("buttonRecallPallet_Click");
                Assert.Equal("Pallet recalled.", s.LastMessage);
                Assert.Equal(new[] { "1,255,0,0", "2,0,255,0", "3,0,0,255" }, Rows(s, "dataGridViewColoursFound"));
                s.Type("textBoxColourPallet", "missing.txt");
                s.Click("buttonRecallPallet_Click");
                // A missing palette file gives a message with its full path in the archive
                // directory.
                Assert.Equal("The file " + Path.Combine(s.Dir, "missing.txt") + " does not exist", s.LastMessage);
            });
        }

        [Fact]
        public void StopEndsTheNextRunOnlyAndTheRunAfterItDrawsInFull()
        {
            Session.Run(s =>
            {
                FoundColours(s, BoundaryTests.Scene());
                s.Tick("dataGridViewColoursFound", Color.Blue, Color.Lime);
                s.Click("buttonStopContourCreation_Click");
                s.Click("buttonBoundariesOnly_Click");
                Assert.Contains("Creation of the contours has been stopped.", s.Messages);
                s.Messages.Clear();
                s.Click("buttonBoundariesOnly_Click");
                Assert.Equal(new[] { "Contours plotted." }, s.Messages);
                // Session.Count over the region given by 44, 24, 4, 12 must find at least ten
                // black pixels, showing the second run drew its boundaries rather than stopping.
                Assert.True(Session.Count(s.Picture, Color.Black, 44, 24, 4, 12) >= 10);
            });
        }

        /// <summary>
        /// The save and recall messages spell the palette word differently, and each row must match
        /// its handler's text exactly.
        /// </summary>
        [Theory]
        [InlineData("buttonFindColours_Click", "A file must be first be loaded.")]
        [InlineData("buttonPlotSelectedColours_Click", "A file must first be loaded.")]
        [InlineData("buttonSavePallet_Click", "An archive directory and palette name must be provided.")]
        [InlineData("buttonRecallPallet_Click", "An archive directory and pallet name must be provided.")]
        public void SaysWhatIsMissing(string handler, string message) => Session.Says(handler, message);
    }
}
