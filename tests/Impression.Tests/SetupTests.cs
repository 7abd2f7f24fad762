using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Impression.Tests
{
    public class SetupTests
    {
        [Fact]
        public void LoadAndSetupShowsThePictureAtItsSize()
        {
            Session.Run(s =>
            {
                var image = Session.Image(30, 20, Color.White);
                image.SetPixel(4, 5, Color.Red);
                s.Load(image);
                Assert.Equal(30, s.Field<PictureBox>("pictureBoxPallet").Width);
                Assert.Equal(20, s.Field<PictureBox>("pictureBoxPallet").Height);
                Assert.Equal("30", s.Field<TextBox>("textBoxImageWidth").Text);
                Assert.Equal("20", s.Field<TextBox>("textBoxImageHeight").Text);
                Assert.Equal(Color.Red.ToArgb(), s.Picture.GetPixel(4, 5).ToArgb());
            });
        }

        [Fact]
        public void LoadAndSetupSaysWhatIsMissing()
        {
            Session.Run(s =>
            {
                s.Form.textBoxArchiveDirectory.Text = s.Dir;
                s.Form.textBoxFilenameToSave.Text = "out";
                s.Click("buttonLoadAndSetup_Click");
                Assert.Equal("Both an archive directory and an input file and a filename to save must be provided.", s.LastMessage);
            });
        }
    }
}
