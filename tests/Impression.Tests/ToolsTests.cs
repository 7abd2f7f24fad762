/*
 * Checks the Tools jobs on a loaded picture: rotation, reduction, upscaling and resizing, each
 * expected to change the size of the working picture or picture box and to keep the red and blue
 * halves built by Halves on their own sides. A theory covers the messages for reduce and resize
 * without input.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Impression.Tests
{
    public class ToolsTests
    {
        [Fact]
        public void RotateShowsTheTurnedPictureAndTheJobsAfterUseIt()
        {
            Session.Run(s =>
            {
                var image = Session.Image(30, 20, Color.White);
                image.SetPixel(0, 0, Color.Black);
                s.Load(image);
                // The picture is double-clicked at its only black pixel before it is turned.
                s.Mouse("pictureBoxPallet_MouseDoubleClick", 0, 0, 2);
                s.Type("comboBoxRotationType", "Right90");
                s.Click("buttonRotateImage_Click");
                Assert.Equal("Rotation done.", s.LastMessage);
                Assert.Equal(new Size(20, 30), s.Field<PictureBox>("pictureBoxPallet").Size);
                s.Type("textBoxBespokeColourR", "");
                // Turning 30 by 20 to the right maps (x, y) to (19 − y, x), so the black pixel
                // moves to (19, 0); the red box is cleared first so a 0 there proves the
                // double-click read the turned picture.
                s.Mouse("pictureBoxPallet_MouseDoubleClick", 19, 0, 2);
                Assert.Equal(new Size(20, 30), s.Picture.Size);
                Assert.Equal("0", s.Field<TextBox>("textBoxBespokeColourR").Text);
            });
        }

        /// <summary>Left half red, right half blue.</summary>
        private static Bitmap Halves(int width, int height)
        {
            var image = Session.Image(width, height, Color.Red);
            // Columns width / 2 to width − 1 are blue for the even widths used here.
            Session.Fill(image, Color.Blue, width / 2, 0, width / 2, height);
            return image;
        }

        [Fact]
        public void ReduceShrinksByTwoToTheScale()
        {
            Session.Run(s =>
            {
                var image = Halves(8, 8);
                s.Load(image);
                s.Type("comboBoxReductionscale", "2");
                // Scale 2 reduces by 2² = 4, so 8 by 8 gives 2 by 2, with the left column red and
                // the right one blue.
                s.Click("buttonReduceImage_Click");
                Assert.Equal("Reduction done.", s.LastMessage);
                Assert.Equal(new Size(2, 2), s.Picture.Size);
                Assert.Equal(new Size(2, 2), s.Field<PictureBox>("pictureBoxPallet").Size);
                s.AssertPixel(0, 1, Color.Red);
                s.AssertPixel(1, 0, Color.Blue);
            });
        }

        [Fact]
        public void UpscaleEnlargesThePicture()
        {
            Session.Run(s =>
            {
                s.Load(Halves(20, 10));
                s.Type("comboBoxReductionscale", "1");
                s.Click("buttonUpscaleImage_Click");
                // Scale 1 turns 20 by 10 into 36 by 16; the checks sit near each end of row 8.
                Assert.Equal("Upscale done.", s.LastMessage);
                Assert.Equal(new Size(36, 16), s.Picture.Size);
                Assert.Equal(new Size(36, 16), s.Field<PictureBox>("pictureBoxPallet").Size);
                s.AssertPixel(2, 8, Color.Red);
                s.AssertPixel(33, 8, Color.Blue);
            });
        }

        [Fact]
        public void ResizeResamplesToTheTypedSize()
        {
            Session.Run(s =>
            {
                s.Load(Halves(20, 10));
                s.Type("textBoxResizeWidth2", "40");
                s.Type("textBoxResizeHeight2", "30");
                s.Click("buttonResize2_Click");
                Assert.Equal("Resize done.", s.LastMessage);
                Assert.Equal(new Size(40, 30), s.Picture.Size);
                Assert.Equal(new Size(40, 30), s.Field<PictureBox>("pictureBoxPallet").Size);
                // Doubling the width puts the red-blue split of the source, between columns 9 and
                // 10, between columns 19 and 20, so the checks sit on either side of it and on the
                // bottom and top rows.
                s.AssertPixel(19, 29, Color.Red);
                s.AssertPixel(20, 0, Color.Blue);
            });
        }

        [Theory]
        [InlineData("buttonReduceImage_Click", "A file must be supplied.")]
        [InlineData("buttonResize2_Click", "The original bitmap must first be loaded from file.")]
        public void SaysWhatIsMissing(string handler, string message) => Session.Says(handler, message);
    }
}
