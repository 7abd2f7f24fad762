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

        [Fact]
        public void LoadingAnotherPictureDropsTheOldWorkingCopy()
        {
            Session.Run(s =>
            {
                s.Load(Session.Image(20, 20, Color.Red));
                s.Click("buttonRemoveOrphans_Click");
                s.Load(Session.Image(30, 20, Color.Blue));
                s.Click("buttonRemoveOrphans_Click");
                Assert.Equal(30, s.Picture.Width);
                Assert.Equal(Color.Blue.ToArgb(), s.Picture.GetPixel(5, 5).ToArgb());
            });
        }

        [Fact]
        public void SettingsComeBackAtTheNextStart()
        {
            Session.Run(s =>
            {
                s.Type("textBoxArchiveDirectory", s.Dir);
                s.Type("textBoxBespokePalletFile", "bespoke.txt");
                s.Type("textBoxRadix", "3");
                s.Type("comboBoxRotationType", "180");
                s.Form.checkBoxUseRegionColour.Checked = true;
                s.Reopen();
                Assert.Equal(s.Dir, s.Field<TextBox>("textBoxArchiveDirectory").Text);
                Assert.Equal("bespoke.txt", s.Field<TextBox>("textBoxBespokePalletFile").Text);
                Assert.Equal("3", s.Field<TextBox>("textBoxRadix").Text);
                Assert.Equal("180", s.Field<ComboBox>("comboBoxRotationType").Text);
                Assert.True(s.Form.checkBoxUseRegionColour.Checked);
            });
        }
    }
}
