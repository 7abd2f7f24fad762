/*
 * Checks the handlers that work on traced regions: drawing every boundary, repainting from the
 * regions, numbering them, rebuilding them from smoothed outlines, merging narrow strips, and
 * building and showing blurred fields. DrawAllBoundaries loads an image, fills the grids, types
 * magenta and a smoothing level, and traces every region before each test acts on the result.
 * Regions reads the private list myBoundaries, so tests can check each region's colour, and
 * SaysWhatIsMissing checks the message each handler gives on a fresh window.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Impression.Tests
{
    public class RegionTests
    {
        /// <summary>
        /// Built from its components so that it matches the 255, 0, 255 typed as the boundary
        /// colour.
        /// </summary>
        private static readonly Color Magenta = Color.FromArgb(255, 0, 255);

        /// <summary>The boundaries' scene with two black specks on the white ground.</summary>
        private static Bitmap Scene()
        {
            var image = BoundaryTests.Scene();
            image.SetPixel(10, 45, Color.Black);
            // Both specks are on the white ground: (10,45) below the disc and (60,55) below blue,
            // which ends at y 49.
            image.SetPixel(60, 55, Color.Black);
            return image;
        }

        internal static List<MyRegion.MyRegion> Regions(Session s) => s.Field<List<MyRegion.MyRegion>>("myBoundaries");

        /// <summary>Loads the image, fills the grids and draws all boundaries in magenta.</summary>
        internal static void DrawAllBoundaries(Session s, Bitmap image, string smoothing)
        {
            StaticAction2Tests.GotColours(s, image);
            s.Type("textBoxBespokeColourR", "255");
            s.Type("textBoxBespokeColourG", "0");
            s.Type("textBoxBespokeColourB", "255");
            s.Type("comboBoxSmoothingLevel", smoothing);
            s.Click("buttonDrawAllRegionBoundaries_Click");
            Assert.Equal("All boundaries drawn.", s.LastMessage);
        }

        /// <summary>
        /// Counts the pixels in the rectangle whose colour differs between the two bitmaps.
        /// </summary>
        private static int Changed(Bitmap before, Bitmap after, int x, int y, int width, int height)
        {
            var count = 0;
            for (var i = x; i < x + width; i++)
                for (var j = y; j < y + height; j++)
                    if (before.GetPixel(i, j) != after.GetPixel(i, j))
                        count++;
            return count;
        }

        [Theory]
        [InlineData("0")]
        [InlineData("1")]
        public void DrawAllBoundariesTracesEveryAreaOnce(string smoothing)
        {
            Session.Run(s =>
            {
                DrawAllBoundaries(s, Scene(), smoothing);
                // Sorted by ARGB so the check does not depend on the order in which regions are
                // found.
                var colours = Regions(s).Select(r => r.Colour.ToArgb()).OrderBy(c => c);
                // Six regions: the ground, the disc, blue, green, and one for each black speck.
                var expected = new[] { Color.White, Color.Red, Color.Blue, Color.Lime, Color.Black, Color.Black };
                Assert.Equal(expected.Select(c => c.ToArgb()).OrderBy(c => c), colours);
                // x 44 to 63 and y 18 to 41 surround green, so its magenta outline must show
                // there.
                Assert.True(Session.Count(s.Picture, Magenta, 44, 18, 20, 24) >= 20, "green's boundary");
                Assert.True(Session.Count(s.Picture, Magenta, 4, 4, 26, 26) >= 20, "the disc's boundary");
                // Tracing draws outlines only, so green's middle keeps its colour.
                s.AssertPixel(54, 30, Color.Lime);
            });
        }

        [Fact]
        public void DisplayUsingRegionsPaintsEachAreaInItsColour()
        {
            Session.Run(s =>
            {
                var image = Scene();
                DrawAllBoundaries(s, image, "0");
                s.Click("buttonDisplayUsingRegions_Click");
                Assert.Equal("All regions plotted", s.LastMessage);
                // Painting every region in its own colour restores the loaded image exactly,
                // magenta outlines included.
                Assert.Equal(0, Changed(image, s.Picture, 0, 0, image.Width, image.Height));
            });
        }

        [Fact]
        public void AddColourNumbersLabelsEveryRegionEvenOneTheGridLacks()
        {
            Session.Run(s =>
            {
                DrawAllBoundaries(s, Scene(), "0");
                var grid = s.Field<DataGridView>("dataGridViewImageContours2");
                // Color.FromArgb is used because Color.Red would compare unequal to the unnamed
                // colour that RowColour builds, even with the same components.
                grid.Rows.Remove(grid.Rows.Cast<DataGridViewRow>().First(r => Session.RowColour(r) == Color.FromArgb(255, 0, 0)));
                // A copy taken before numbering, so only the numbers' pixels count as changed.
                var before = new Bitmap(s.Picture);
                s.Click("buttonAddColourNumbers_Click");
                Assert.Equal("Numbers plotted.", s.LastMessage);
                Assert.True(Changed(before, s.Picture, 48, 22, 12, 16) > 0, "a number in green");
                // The disc is numbered even though its row was taken out of the grid.
                Assert.True(Changed(before, s.Picture, 9, 9, 16, 16) > 0, "a number in the disc");
            });
        }

        [Fact]
        public void CreateRegionsFromBoundariesRebuildsTheInteriorsFromTheSmoothedOutlines()
        {
            Session.Run(s =>
            {
                DrawAllBoundaries(s, Scene(), "1");
                s.Click("buttonCreateNewRegionsFromCurvyBoundaries_Click");
                Assert.Equal("Curvy regions created.", s.LastMessage);
                s.Click("buttonDisplayUsingRegions_Click");
                // The rebuilt regions keep green's middle and the disc's centre (17,17).
                s.AssertPixel(54, 30, Color.Lime);
                s.AssertPixel(17, 17, Color.Red);
                // (46,20) is green's top-left corner pixel, and it is expected blue once green is
                // rebuilt from its smoothed outline.
                s.AssertPixel(46, 20, Color.Blue);
            });
        }

        [Fact]
        public void RemoveNarrowBoundariesGivesAThinStripItsNeighboursColour()
        {
            Session.Run(s =>
            {
                var image = Session.Image(80, 60, Color.White);
                // The red strip at x 38 to 39 splits the blue rectangle into two parts, giving
                // four regions with the ground.
                Session.Fill(image, Color.Blue, 10, 10, 60, 40);
                Session.Fill(image, Color.Red, 38, 10, 2, 40);
                DrawAllBoundaries(s, image, "0");
                s.Type("textBoxRadix", "1");
                s.Type("comboBoxOrphanSize", "1");
                s.Click("buttonRemoveNarrowBoundaries_Click");
                Assert.Equal("Narrow Boundaries removed.", s.LastMessage);
                // The strip's region stays in the list, third in order, but now takes its
                // neighbours' blue.
                Assert.Equal(new[] { Color.White, Color.Blue, Color.Blue, Color.Blue }.Select(c => c.ToArgb()),
                    Regions(s).Select(r => r.Colour.ToArgb()));
            });
        }

        [Fact]
        public void Method1BuildsTheBlurredFields()
        {
            Session.Run(s =>
            {
                DrawAllBoundaries(s, StaticAction2Tests.Bands(), "0");
                s.Click("buttonCalculateRegionFields_Click_1");
                Assert.Equal("Smoothed regions calculated.", s.LastMessage);
                // smoothedRegions is indexed by [x, y], and each value is an index into the region
                // list.
                var fields = s.Field<int[,]>("smoothedRegions");
                Assert.Equal(Color.Lime.ToArgb(), Regions(s)[fields[30, 15]].Colour.ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), Regions(s)[fields[50, 15]].Colour.ToArgb());
                // Two regions have fields of their own too.
                var two = Session.Image(40, 30, Color.White);
                Session.Fill(two, Color.Blue, 10, 10, 20, 10);
                DrawAllBoundaries(s, two, "0");
                s.Click("buttonCalculateRegionFields_Click_1");
                fields = s.Field<int[,]>("smoothedRegions");
                Assert.Equal(Color.Blue.ToArgb(), Regions(s)[fields[20, 15]].Colour.ToArgb());
                Assert.Equal(Color.White.ToArgb(), Regions(s)[fields[2, 2]].Colour.ToArgb());
            });
        }

        [Fact]
        public void Method1DisplayPaintsEnclosedRegionsAndTheEdgesInTheirOwnColours()
        {
            Session.Run(s =>
            {
                DrawAllBoundaries(s, Scene(), "0");
                // Typed cell size and iteration count, read when the fields are calculated.
                s.Type("textBoxAverageCellSize1", "7");
                s.Type("textBoxNumberOfIterations1", "2");
                s.Click("buttonCalculateRegionFields_Click_1");
                s.Click("buttonFieldsDisplay_1_Click");
                Assert.Equal("Smoothed regions plotted", s.LastMessage);
                // The result is shown in the image editor box, not in the pallet box that
                // Session.Picture reads.
                var picture = (Bitmap)s.Field<PictureBox>("pictureBoxImageEditor").Image;
                Assert.Equal(Color.Red.ToArgb(), picture.GetPixel(17, 17).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), picture.GetPixel(45, 15).ToArgb());
                Assert.Equal(Color.Lime.ToArgb(), picture.GetPixel(54, 30).ToArgb());
                // Corners and edge points of the 80 by 60 image stay the ground's white.
                foreach (var p in new[] { new Point(0, 0), new Point(79, 0), new Point(0, 59),
                    new Point(79, 59), new Point(79, 30), new Point(50, 59) })
                    Assert.Equal(Color.White.ToArgb(), picture.GetPixel(p.X, p.Y).ToArgb());
            });
        }

        /// <summary>
        /// Each handler, clicked on a fresh window with nothing loaded, answers with its own
        /// message.
        /// </summary>
        [Theory]
        [InlineData("buttonDisplayUsingRegions_Click", "The underlying image must first be loaded")]
        [InlineData("buttonCreateNewRegionsFromCurvyBoundaries_Click", "The regions must first be delineiated")]
        [InlineData("buttonRemoveNarrowBoundaries_Click", "The regions must first be de-lineated.")]
        [InlineData("buttonAddColourNumbers_Click", "The boundaries must first be numerated.")]
        [InlineData("buttonCalculateRegionFields_Click_1", "De-lineated regions must first be created.")]
        [InlineData("buttonFieldsDisplay_1_Click", "A derived bitmap must be created first.")]
        public void SaysWhatIsMissing(string handler, string message) => Session.Says(handler, message);
    }
}
