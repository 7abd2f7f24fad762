/*
 * Checks the contour handlers of both colour grids by drawing a known scene, ticking its blue and
 * green rows and clicking a handler inside Session.Run, which gives each test a fresh, shown
 * FrontPage on the forms thread. Results are judged by counting black pixels in small rectangles
 * that straddle one colour edge, so a border may sit a pixel or two either way and still pass. The
 * pixel at (54,30), the middle of the green rectangle, tells whether a handler keeps the interiors
 * or clears them to white.
 */
using System;
using System.Drawing;
using Xunit;

namespace Impression.Tests
{
    public class BoundaryTests
    {
        /// <summary>White ground, a red disc, a blue rectangle holding a green rectangle.</summary>
        internal static Bitmap Scene()
        {
            // The red disc's box covers x 5 to 28 and y 5 to 28, blue covers x 36 to 71 and y 10
            // to 49, and green covers x 46 to 61 and y 20 to 39, wholly inside blue.
            var image = Session.Image(80, 60, Color.White);
            using (var g = Graphics.FromImage(image))
                g.FillEllipse(Brushes.Red, 5, 5, 24, 24);
            Session.Fill(image, Color.Blue, 36, 10, 36, 40);
            Session.Fill(image, Color.Lime, 46, 20, 16, 20);
            return image;
        }

        /// <summary>Blue and green ticked: their border and blue's outer edge are drawn, the disc's is not.</summary>
        private static void AssertBordersOfBlueAndGreen(Session s)
        {
            Assert.Equal("Contours plotted.", s.LastMessage);
            // x 44 to 47 spans the blue to green edge between x 45 and 46; at least 10 of its 48
            // pixels must be black.
            Assert.True(Session.Count(s.Picture, Color.Black, 44, 24, 4, 12) >= 10, "blue | green");
            // x 34 to 37 likewise spans the white to blue edge between x 35 and 36.
            Assert.True(Session.Count(s.Picture, Color.Black, 34, 24, 4, 12) >= 10, "white | blue");
            // x 0 to 31 holds the whole red disc, which was not ticked, so no black may appear
            // there at all.
            Assert.Equal(0, Session.Count(s.Picture, Color.Black, 0, 0, 32, 60));
        }

        [Fact]
        public void AddBoundariesDrawsOnThePicture()
        {
            Session.Run(s =>
            {
                StaticActionsTests.FoundColours(s, Scene());
                s.Tick("dataGridViewColoursFound", Color.Blue, Color.Lime);
                s.Click("buttonContoursOfSelectedColours_Click");
                AssertBordersOfBlueAndGreen(s);
                // Green's middle stays green, because this handler draws the borders over the
                // picture and keeps the interiors.
                s.AssertPixel(54, 30, Color.Lime);
            });
        }

        [Fact]
        public void AddBoundariesWithClosedOnlyLeavesOutASpeck()
        {
            Session.Run(s =>
            {
                var image = Scene();
                // A lone blue pixel on the white ground below the disc forms a blue area with no
                // inside.
                image.SetPixel(10, 45, Color.Blue);
                StaticActionsTests.FoundColours(s, image);
                s.Tick("dataGridViewColoursFound", Color.Blue, Color.Lime);
                s.Form.checkBoxClosedContoursOnly.Checked = true;
                s.Click("buttonContoursOfSelectedColours_Click");
                Assert.Equal("Contours plotted.", s.LastMessage);
                // Borders are still drawn somewhere in the blue rectangle.
                Assert.True(Session.Count(s.Picture, Color.Black, 36, 10, 36, 40) > 0);
                // x 0 to 29 and y 30 to 59 hold the speck but not the disc, which ends at y 28, so
                // any black here would be the speck's contour.
                Assert.Equal(0, Session.Count(s.Picture, Color.Black, 0, 30, 30, 30));
            });
        }

        [Fact]
        public void BoundariesOnlyDrawsTheBordersOnWhite()
        {
            Session.Run(s =>
            {
                StaticActionsTests.FoundColours(s, Scene());
                s.Tick("dataGridViewColoursFound", Color.Blue, Color.Lime);
                s.Click("buttonBoundariesOnly_Click");
                AssertBordersOfBlueAndGreen(s);
                // This handler leaves only the borders on white, so green's middle turns white.
                s.AssertPixel(54, 30, Color.White);
            });
        }

        [Fact]
        public void BoundariesOnlyFollowsBothSidesOfAThinRing()
        {
            Session.Run(s =>
            {
                var image = Session.Image(80, 60, Color.White);
                using (var g = Graphics.FromImage(image))
                    g.DrawEllipse(new Pen(Color.Blue, 2), 10, 10, 40, 40);
                StaticActionsTests.FoundColours(s, image);
                s.Tick("dataGridViewColoursFound", Color.Blue, Color.White);
                s.Click("buttonBoundariesOnly_Click");
                // The inner outline, just inside the ring, is drawn in each eighth of the circle.
                var eighths = new int[8];
                // Pixel centres sit at x + 0.5, so x - 29.5 measures from the ring's centre at
                // (30,30); only pixels closer than 19.5, just inside the ring of radius 20, are
                // counted.
                for (var x = 0; x < 60; x++)
                    for (var y = 0; y < 60; y++)
                    {
                        double dx = x - 29.5, dy = y - 29.5;
                        // Atan2 plus pi lies in 0 to 2 pi; dividing by pi/4 gives 0 to 8, and % 8
                        // folds exactly 2 pi back into eighth 0. For (29,12), dx is -0.5 and dy is
                        // -17.5, the angle is about -1.60, and 1.54 / 0.785 gives 1.96, so eighth
                        // 1.
                        if (dx * dx + dy * dy < 19.5 * 19.5 && s.Picture.GetPixel(x, y).ToArgb() == Color.Black.ToArgb())
                            eighths[(int)((Math.Atan2(dy, dx) + Math.PI) / (Math.PI / 4)) % 8]++;
                    }
                // Each eighth needs at least 12 black pixels, and the failure message lists all
                // eight counts.
                Assert.All(eighths, n => Assert.True(n >= 12, string.Join(" ", eighths)));
            });
        }

        [Fact]
        public void AddBoundariesOnStaticAction2()
        {
            Session.Run(s =>
            {
                // The same check runs through the second grid and its add handler.
                StaticAction2Tests.GotColours(s, Scene());
                s.Tick("dataGridViewImageContours2", Color.Blue, Color.Lime);
                s.Click("buttonAddBoundaries_Click");
                AssertBordersOfBlueAndGreen(s);
                s.AssertPixel(54, 30, Color.Lime);
            });
        }

        [Theory]
        [InlineData("buttonAddBoundaries_Click")]
        [InlineData("buttonBoundariesOnly2_Click")]
        public void BoundariesOnStaticAction2FollowAResizedPicture(string handler)
        {
            Session.Run(s =>
            {
                // The picture is doubled to 160 by 120 before its colours are read and ticked.
                s.Load(Scene());
                s.Type("textBoxResizeWidth2", "160");
                s.Type("textBoxResizeHeight2", "120");
                s.Click("buttonResize2_Click");
                s.Click("buttonGetColours2_Click");
                s.Tick("dataGridViewImageContours2", Color.Blue, Color.Lime);
                s.Click(handler);
                Assert.Equal("Contours plotted.", s.LastMessage);
                // The handler draws on the resized picture, not on the loaded one.
                Assert.Equal(new Size(160, 120), s.Picture.Size);
                // Doubled, blue's last column x 45 becomes x 90 to 91 and green's first column x
                // 46 becomes x 92, so x 88 to 95, y 48 to 71 straddles that edge.
                Assert.True(Session.Count(s.Picture, Color.Black, 88, 48, 8, 24) >= 10, "blue | green");
            });
        }

        [Fact]
        public void BoundariesOnlyOnStaticAction2()
        {
            Session.Run(s =>
            {
                StaticAction2Tests.GotColours(s, Scene());
                s.Tick("dataGridViewImageContours2", Color.Blue, Color.Lime);
                s.Click("buttonBoundariesOnly2_Click");
                AssertBordersOfBlueAndGreen(s);
                s.AssertPixel(54, 30, Color.White);
            });
        }
    }
}
