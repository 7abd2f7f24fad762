/*
 * Drives the main form through Session to check Load and Setup: the picture box and size boxes
 * follow a loaded image, each missing or invalid path gets its own message, a second load replaces
 * the working picture, and typed settings survive a reopen. Each test runs inside Session.Run and
 * reads its results from form fields, the picture and the messages shown.
 */
using System.Drawing;
using System.IO;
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
                // A 30 by 20 image must make the picture box exactly 30 by 20 and put the same
                // numbers, as text, in the size boxes; the red pixel at (4, 5) must still be at
                // (4, 5) afterwards.
                Assert.Equal(30, s.Field<PictureBox>("pictureBoxPallet").Width);
                Assert.Equal(20, s.Field<PictureBox>("pictureBoxPallet").Height);
                Assert.Equal("30", s.Field<TextBox>("textBoxImageWidth").Text);
                Assert.Equal("20", s.Field<TextBox>("textBoxImageHeight").Text);
                s.AssertPixel(4, 5, Color.Red);
            });
        }

        [Fact]
        public void LoadAndSetupSaysWhatIsMissing()
        {
            Session.Run(s =>
            {
                // Only the input file is left blank, yet the expected message names all three
                // fields at once rather than the one that is missing.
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
                // Remove Orphans runs after each load; a second result 30 wide with blue pixels
                // shows it worked on the new picture, not on the 20 by 20 red one.
                s.Click("buttonRemoveOrphans_Click");
                s.Load(Session.Image(30, 20, Color.Blue));
                s.Click("buttonRemoveOrphans_Click");
                Assert.Equal(30, s.Picture.Width);
                s.AssertPixel(5, 5, Color.Blue);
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
                // The check box is set on the form directly rather than typed, and Reopen must
                // bring back all five values.
                s.Form.checkBoxUseRegionColour.Checked = true;
                s.Reopen();
                Assert.Equal(s.Dir, s.Field<TextBox>("textBoxArchiveDirectory").Text);
                Assert.Equal("bespoke.txt", s.Field<TextBox>("textBoxBespokePalletFile").Text);
                Assert.Equal("3", s.Field<TextBox>("textBoxRadix").Text);
                Assert.Equal("180", s.Field<ComboBox>("comboBoxRotationType").Text);
                Assert.True(s.Form.checkBoxUseRegionColour.Checked);
            });
        }

        [Fact]
        public void LoadAndSetupRefusesMissingPathsAndTheFileToSave()
        {
            Session.Run(s =>
            {
                var missing = Path.Combine(s.Dir, "missing");
                s.Type("textBoxArchiveDirectory", missing);
                s.Type("textBoxInputFile", Path.Combine(s.Dir, "in.png"));
                s.Type("textBoxFilenameToSave", "out");
                // The three clicks fix the order of checks: the archive directory's existence
                // first, then the input file's, then the clash between an input named out.jpg and
                // the save name out.
                s.Click("buttonLoadAndSetup_Click");
                Assert.Equal("The archive directory '" + missing + "' doesn't exist", s.LastMessage);
                s.Type("textBoxArchiveDirectory", s.Dir);
                s.Click("buttonLoadAndSetup_Click");
                Assert.Equal("The file '" + Path.Combine(s.Dir, "in.png") + "' doesn't exist", s.LastMessage);
                s.Type("textBoxInputFile", Path.Combine(s.Dir, "out.jpg"));
                s.Click("buttonLoadAndSetup_Click");
                Assert.Equal("The input file cannot be the same name as the filename to save.", s.LastMessage);
            });
        }
    }
}
