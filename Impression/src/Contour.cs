using System;
using System.Collections.Generic;

namespace Impression
{
    /// <summary>
    /// Create surface contour from image
    /// </summary>
    public class Contour
    {
        /// <summary>
        /// Contour X values
        /// </summary>
        public double[] xv;
        /// <summary>
        /// Contour Y values
        /// </summary>
        public double[] yv;
        /// <summary>
        /// Contour Z values
        /// </summary>
        public double[,] z;
        /// <summary>
        /// Minimum Z value
        /// </summary>
        public double minZ;
        /// <summary>
        /// Maximum Z value
        /// </summary>
        public double maxZ;
        /// <summary>
        /// Maximum X value
        /// </summary>
        public int xmax;
        /// <summary>
        /// Maximum Y value
        /// </summary>
        public int ymax;
        /// <summary>
        /// Minimum X value
        /// </summary>
        public int xmin;
        /// <summary>
        /// Minimum Y value
        /// </summary>
        public int ymin;
        /// <summary>
        /// Type of contour
        /// </summary>
        public int contourType;
        /// <summary>
        /// Colours to plot
        /// </summary>
        private List<int> coloursToPlot = null;
        /// <summary>
        /// Number of colours = levels
        /// </summary>
        public int nc;

        /// <summary>
        /// Initialise the contour
        /// </summary>
        /// <param name="width">Image width</param>
        /// <param name="height">Image height</param>
        /// <param name="lcoloursToPlot">Colours to plot</param>
        /// <param name="ColourIndex">Colour index (color to Z connection)</param>
        /// <param name="lcontourType">Contour type</param>
        public Contour(int width, int height, List<int> lcoloursToPlot, int[,] ColourIndex, int lcontourType)
        {
            contourType = lcontourType;
            xmin = 0; xmax = width; ymin = 0; ymax = height;
            int i, j;
            int nx = xmax - xmin;
            int ny = ymax - ymin;
            z = new double[nx, ny];
            xv = new double[nx];
            yv = new double[ny];
            // Axis values are pixel positions starting at xmin and ymin, which are 0, so xv[i] = i
            // and yv[j] = j.
            for (i = 0; i < nx; i++)
            {
                double xi = xmin + i;
                xv[i] = xi;
                for (j = 0; j < ny; j++)
                {
                    double yj = ymin + j;
                    yv[j] = yj;
                }
            }
            coloursToPlot = new List<int>();
            // A copy of the list is kept, so Update still uses the colours given here even if the
            // caller's list changes later.
            for (i = 0; i < lcoloursToPlot.Count; i++) { coloursToPlot.Add(lcoloursToPlot[i]); }
            // Starts above any reachable level so the first matched index lowers it; with 3
            // colours it starts at 300. It stays there if no cell matches.
            minZ = coloursToPlot.Count * 100;
            maxZ = 0;
            // One more level than there are chosen colours, e.g. 4 for 3 colours.
            nc = coloursToPlot.Count + 1;
            // ColourIndex must be at least width by height, indexed [x, y], or this throws
            // IndexOutOfRangeException.
            for (i = 0; i < xmax; i++)
            {
                for (j = 0; j < ymax; j++)
                {
                    int ci = ColourIndex[i, j];
                    for (int k = 0; k < coloursToPlot.Count; k++)
                    {
                        if (ci == coloursToPlot[k])
                        {
                            // Z is the colour's place in coloursToPlot counted from 1, so the
                            // levels 0.9, 1.9, ... fall between every pair of chosen colours and
                            // between each of them and the unchosen 0.
                            z[i, j] = k + 1;
                            if (z[i, j] > maxZ) { maxZ = z[i, j]; }
                            if (z[i, j] < minZ) { minZ = z[i, j]; }
                            // Stop at the first match; a colour listed twice counts once. Cells
                            // whose colour is not listed stay at 0 and do not affect minZ or maxZ.
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Update contour after change of colour index
        /// </summary>
        /// <param name="ColourIndex">Colour index (colour to Z)</param>
        public void Update(int[,] ColourIndex)
        {
            int x, y;
            int nx = xmax - xmin;
            int ny = ymax - ymin;
            // A fresh grid clears the old levels, so colours that no longer match fall back to 0.
            z = new double[nx, ny];
            // Reset the same way as the constructor so the bounds reflect only the new index.
            minZ = coloursToPlot.Count * 100;
            maxZ = 0;
            nc = coloursToPlot.Count + 1;
            for (x = 0; x < xmax; x++)
            {
                for (y = 0; y < ymax; y++)
                {
                    int ci = ColourIndex[x, y];
                    for (int n = 0; n < coloursToPlot.Count; n++)
                    {
                        if (ci == coloursToPlot[n])
                        {
                            z[x, y] = n + 1;
                            if (z[x, y] > maxZ) { maxZ = z[x, y]; }
                            if (z[x, y] < minZ) { minZ = z[x, y]; }
                            break;
                        }
                    }
                }
            }
        }
    }
}
