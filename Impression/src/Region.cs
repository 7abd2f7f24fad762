using System.Collections.Generic;
using System.Drawing;

namespace Impression
{
    /// <summary>
    /// A flood-filled area of one colour, as FindRegion and FindRegion2 return it.
    /// </summary>
    public class Region
    {
        public Region(List<Point> pixels, List<Point> contour)
        {
            Pixels = pixels;
        }

        public List<Point> Pixels { get; }
    }
}
