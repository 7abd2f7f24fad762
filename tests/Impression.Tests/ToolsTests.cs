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
                s.Mouse("pictureBoxPallet_MouseDoubleClick", 0, 0, 2);
                s.Type("comboBoxRotationType", "Right90");
                s.Click("buttonRotateImage_Click");
                Assert.Equal("Rotation done.", s.LastMessage);
                Assert.Equal(new Size(20, 30), s.Field<PictureBox>("pictureBoxPallet").Size);
                s.Type("textBoxBespokeColourR", "");
                s.Mouse("pictureBoxPallet_MouseDoubleClick", 19, 0, 2);
                Assert.Equal(new Size(20, 30), s.Picture.Size);
                Assert.Equal("0", s.Field<TextBox>("textBoxBespokeColourR").Text);
            });
        }
    }
}
