/*
 * Checks the orphan removal handler on small black shapes drawn on white: size 1 clears lone
 * pixels, and size 2 also clears two by two blocks, L shapes and pairs. RemoveOrphans types the
 * size and criteria, sets the radix to 1, and requires one "Orphans removed." message for each
 * click. Sizes above 2 work only after the regions have been traced, so that test draws all
 * boundaries first.
 */
using System.Drawing;
using System.Linq;
using Xunit;

namespace Impression.Tests
{
    public class OrphanTests
    {
        /// <summary>
        /// A two by two block at x 15 to 16, y 5 to 6.
        /// </summary>
        private static readonly Point[] Square = { new(15, 5), new(16, 5), new(15, 6), new(16, 6) };
        /// <summary>
        /// Three pixels of a two by two block, with (23,13) left out.
        /// </summary>
        private static readonly Point[] L = { new(22, 12), new(23, 12), new(22, 13) };

        private static Bitmap Orphans(params Point[] black)
        {
            var image = Session.Image(30, 20, Color.White);
            foreach (var p in black)
                image.SetPixel(p.X, p.Y, Color.Black);
            return image;
        }

        private static void RemoveOrphans(Session s, string size, string criteria, int clicks = 1)
        {
            s.Type("comboBoxOrphanSize", size);
            s.Type("comboBoxOrphanCriteria", criteria);
            s.Type("textBoxRadix", "1");
            s.Click("buttonRemoveOrphans_Click", clicks);
            // Only the last `clicks` messages are compared, so the message from loading the file
            // does not count.
            Assert.Equal(Enumerable.Repeat("Orphans removed.", clicks), s.Messages.Skip(s.Messages.Count - clicks));
        }

        [Theory]
        [InlineData("Same")]
        [InlineData("Different")]
        public void SizeOneRemovesSinglePixelsInsideAndOnEveryEdge(string criteria)
        {
            Session.Run(s =>
            {
                // One pixel inside, and one on each of the top, bottom, left and right edges of
                // the 30 by 20 image.
                var singles = new Point[] { new(5, 5), new(10, 0), new(10, 19), new(0, 10), new(29, 10) };
                s.Load(Orphans(singles.Concat(Square).Concat(L).ToArray()));
                RemoveOrphans(s, "1", criteria);
                s.AssertBlackOnly(Color.White, Square.Concat(L).ToArray());
            });
        }

        [Theory]
        [InlineData("Same")]
        [InlineData("Different")]
        public void SizeTwoRemovesSquaresAndLs(string criteria)
        {
            Session.Run(s =>
            {
                // A lone pixel and a vertical pair at (6,14) and (6,15) join the square and the L,
                // and all of them must go.
                s.Load(Orphans(Square.Concat(L).Concat(new Point[] { new(5, 5), new(6, 14), new(6, 15) }).ToArray()));
                RemoveOrphans(s, "2", criteria);
                s.AssertBlackOnly(Color.White);
            });
        }

        [Fact]
        public void ClickedAgainWhileRunningBothRunsRemoveTheOrphans()
        {
            Session.Run(s =>
            {
                s.Load(Orphans(new Point(5, 5)));
                // Session.Click invokes both clicks before it waits for either to finish, so the
                // two runs overlap.
                RemoveOrphans(s, "1", "Same", 2);
                s.AssertBlackOnly(Color.White);
            });
        }

        [Fact]
        public void SizeAboveTwoRecoloursSmallTracedRegions()
        {
            Session.Run(s =>
            {
                var image = Session.Image(40, 30, Color.White);
                Session.Fill(image, Color.Black, 5, 5, 3, 3);
                Session.Fill(image, Color.Black, 20, 5, 12, 12);
                s.Load(image);
                s.Type("comboBoxOrphanSize", "3");
                s.Click("buttonRemoveOrphans_Click");
                // Before the regions are traced, a size 3 click answers only with this message.
                Assert.Equal("Regions must be deliniated if the orphan size is greater than 1.", s.LastMessage);
                RegionTests.DrawAllBoundaries(s, image, "0");
                RemoveOrphans(s, "3", "Same");
                // Compared in list order: the ground, the 3 by 3 square recoloured white, and the
                // 12 by 12 square left black.
                Assert.Equal(new[] { Color.White, Color.White, Color.Black }.Select(c => c.ToArgb()),
                    RegionTests.Regions(s).Select(r => r.Colour.ToArgb()));
            });
        }
    }
}
