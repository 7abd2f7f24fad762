using System.Drawing;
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
                s.Form.tabControlGiffer.SelectedTab = s.Field<TabPage>("tabPagePallet");
                s.Type("textBoxBespokeColourR", "0");
                s.Type("textBoxBespokeColourG", "0");
                s.Type("textBoxBespokeColourB", "255");
                s.Mouse("pictureBoxPallet_MouseDown", 5, 5);
                s.Mouse("pictureBoxPallet_MouseMove", 30, 5);
                s.Mouse("pictureBoxPallet_MouseMove", 30, 20);
                s.Mouse("pictureBoxPallet_MouseMove", 5, 20);
                var shown = 0;
                s.Field<PictureBox>("pictureBoxPallet").Invalidated += (o, e) => shown++;
                s.Mouse("pictureBoxPallet_MouseUp", 5, 20);
                Assert.True(shown > 0, "the picture box is refreshed");
                Assert.Equal(Color.Blue.ToArgb(), s.Picture.GetPixel(15, 12).ToArgb());
                Assert.Equal("5", s.Field<TextBox>("textBoxClickPosX").Text);
                Assert.Equal("5", s.Field<TextBox>("textBoxClickPosY").Text);
            });
        }
    }
}
