using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Impression.Tests
{
    public class StaticAction2Tests
    {
        /// <summary>Red, green and blue bands side by side.</summary>
        internal static Bitmap Bands()
        {
            var image = Session.Image(60, 40, Color.Red);
            Session.Fill(image, Color.Lime, 20, 0, 20, 40);
            Session.Fill(image, Color.Blue, 40, 0, 20, 40);
            return image;
        }

        private static int Rows(Session s, string grid) =>
            s.Field<DataGridView>(grid).Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow);

        [Fact]
        public void GetColoursFillsBothGridsOnceEach()
        {
            Session.Run(s =>
            {
                s.Load(Bands());
                s.Click("buttonGetColours2_Click");
                s.Click("buttonGetColours2_Click");
                Assert.Equal("All colours Found.", s.LastMessage);
                Assert.Equal(3, Rows(s, "dataGridViewImageContours2"));
                Assert.Equal(3, Rows(s, "dataGridViewSelectedColours"));
            });
        }

        [Fact]
        public void CompartmentaliseWithABlankRadixUsesRadixOne()
        {
            Session.Run(s =>
            {
                var image = Bands();
                s.Load(image);
                s.Click("buttonGetColours2_Click");
                s.Click("buttonSelectedAllNone2_Click");
                s.Form.checkBoxCompartmentalise.Checked = true;
                s.Type("textBoxRadix", "");
                s.Click("buttonPlotSelectedColours2_Click");
                Assert.Equal("Colours plotted.", s.LastMessage);
                Assert.Equal(Color.Lime.ToArgb(), s.Picture.GetPixel(30, 15).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), s.Picture.GetPixel(40, 0).ToArgb());
            });
        }
    }
}
