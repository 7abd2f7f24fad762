using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Linq;

namespace Impression
{
    public partial class FrontPage : Form
    {
        // =====================================================
        private void addRowToColoursFlexGrid(DataGridView dataGrid, Color nextColour,  int number)
        {
            // Rows.Add() with no arguments appends one blank row and returns its index. Column 0
            // then takes the running number and columns 1 to 3 take R, G and B as decimal strings;
            // alpha is not stored. plotSelectedColours2 reads columns 1 to 3 of these rows back
            // with Convert.ToInt32.
            int rowIndex = dataGrid.Rows.Add();
            DataGridViewRow row = dataGrid.Rows[rowIndex];
            row.Cells[0].Value = number.ToString();
            row.Cells[1].Value = nextColour.R.ToString();
            row.Cells[2].Value = nextColour.G.ToString();
            row.Cells[3].Value = nextColour.B.ToString();
        }
        // =====================================================
        private void addRowToVideoFoundFlexGrid(Color nextColour, int number)  // needed for videos
        {
        }
        // =====================================================
        private bool isNewColour(Color nextColour, ref int index)
        {
            // Linear search through m_colors that compares R, G and B only, so two colours that
            // differ in alpha alone count as the same. On the first match, index receives that
            // position and false is returned. With no match it returns true and index keeps
            // whatever the caller passed. With up to 256 stored colours this costs up to 256
            // comparisons per pixel.
            bool flg = true;
            for (int i = 0; i < m_colors.Count; i++)
            {
                if (m_colors[i].R == nextColour.R)
                {
                    if (m_colors[i].G == nextColour.G)
                    {
                        if (m_colors[i].B == nextColour.B)
                        {
                            flg = false;
                            index = i;
                            break;
                        }
                    }
                }
            }
            return flg;
        }
        // =====================================================
        private bool isNewVideoColour(Color nextColour, List<Color> colors)
        {
            // Same R, G, B test as isNewColour, but against the list passed in and without
            // reporting where the match was; an empty list gives true.
            bool flg = true;
            for (int i = 0; i < colors.Count; i++)
            {
                if (colors[i].R == nextColour.R)
                {
                    if (colors[i].G == nextColour.G)
                    {
                        if (colors[i].B == nextColour.B)
                        {
                            flg = false;
                            break;
                        }
                    }
                }
            }
            return flg;
        }
        // ===========================================
        private bool findColoursInVideo(ref Bitmap frame, ref List<Color> colors)
        {
            // Scans column by column (x outer, y inner) and appends each unseen colour to colors.
            // Because colors comes in by ref and is not cleared, it can gather colours across
            // several frames. The search ends once the list reaches 256 entries, and the return
            // value tells whether that happened. For example, a list holding 255 colours from
            // earlier frames stops at the first new colour in this frame and returns true.
            bool exitLoops = false;
            for (int i = 0; i < frame.Width; i++)
            {
                for (int j = 0; j < frame.Height; j++)
                {
                    Color nextColour = frame.GetPixel(i, j);
                    if (isNewVideoColour(nextColour, colors))
                    {
                        colors.Add(nextColour);
                        if (colors.Count > 255)
                        {
                            exitLoops = true;
                            break;
                        }
                    }
                }
                if (exitLoops)
                {
                    break;
                }
            }
            return exitLoops;
        }
        /// <summary>
        /// Rebuilds the colour table of the loaded image: each scanned pixel is mapped in
        /// m_ColourIndex to a zero-based entry of m_colors, and each distinct colour gets grid rows
        /// with a one-based number.
        /// </summary>
        private void buttonFindColours_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_bitmap != null)
                {
                    // m_newBitmap starts as a copy of the source, so later plotting into it begins
                    // from the original picture.
                    m_newBitmap = new Bitmap(m_bitmap);
                    // The grids and the list are emptied before the scan so that colour positions
                    // restart at zero and dataGridViewImageContours2 row k lines up with
                    // m_colors[k].
                    dataGridViewColoursFound.Rows.Clear();
                    dataGridViewImageContours2.Rows.Clear();
                    m_colors = new List<Color>();
                    // =============================================================================
                    bool exitLoops = false;
                    int numColors = 0;
                    // A fresh int array is all zeros, so every pixel has index 0 until the scan
                    // reaches it.
                    m_ColourIndex = new int[m_bitmap.Width, m_bitmap.Height];
                    for (int i = 0; i < m_bitmap.Width; i++)
                    {
                        for (int j = 0; j < m_bitmap.Height; j++)
                        {
                            Color nextColour = m_bitmap.GetPixel(i, j);
                            int index = 0;
                            bool flg = isNewColour(nextColour, ref index);
                            if (!flg)
                            {
                                m_ColourIndex[i, j] = index;
                            }
                            else
                            {
                                // A new colour after 256 stops the search. After the break, the
                                // pixels not yet scanned keep index 0 in m_ColourIndex.
                                if (numColors > 255)  // unlikely
                                {
                                    exitLoops = true;
                                    break;
                                }
                                // The stored index is the count before the add (zero-based), while
                                // the number shown in the grids is the count after it (one-based).
                                // For example, the third distinct colour has index 2 and is shown
                                // as 3.
                                m_ColourIndex[i, j] = m_colors.Count;
                                m_colors.Add(nextColour);
                                addRowToFoundFlexGrid(nextColour, m_colors.Count);
                                addRowToVideoFoundFlexGrid(nextColour, m_colors.Count);
                                addRowToColoursFlexGrid(dataGridViewImageContours2, nextColour, m_colors.Count);
                                numColors++;
                            }
                        }
                        if (exitLoops)
                        {
                            break;
                        }
                    }
                    // Invalidate asks the grid to repaint with the rows added above.
                    dataGridViewColoursFound.Invalidate();
                    if (exitLoops)
                    {
                        MessageBox.Show("More than 256 colours were found. The search has been stopped.");
                    }
                    else
                    {
                        MessageBox.Show("All colours Found.");
                    }
                }
                else
                {
                    MessageBox.Show("A file must be first be loaded.");
                }
            }
            catch (System.Exception ex)
            {
                // Any exception in the scan or the grid updates ends as a message box; the tables
                // keep whatever was built before the failure.
                MessageBox.Show(ex.Message);
            }
        }
        // ---------------------------------------------
        private void plotSelectedColours(ref Bitmap newBitmap)
        {
            // Recolours by row position: grid row i is taken to stand for colour index i in
            // m_ColourIndex, so the grid's row order must match the order in which colours were
            // indexed. For each row ticked in column 4, the RGB in columns 1 to 3 is painted over
            // every pixel carrying that index. Pixels of unticked rows keep newBitmap's existing
            // value. The whole image is swept once per ticked row.
            for (int i = 0; i < dataGridViewColoursFound.Rows.Count; i++)
            {
                if (Convert.ToBoolean(dataGridViewColoursFound.Rows[i].Cells[4].Value) == true)
                {
                    int iC = Convert.ToInt32(dataGridViewColoursFound.Rows[i].Cells[1].Value);
                    int jC = Convert.ToInt32(dataGridViewColoursFound.Rows[i].Cells[2].Value);
                    int kC = Convert.ToInt32(dataGridViewColoursFound.Rows[i].Cells[3].Value);
                    for (int ii = 0; ii < newBitmap.Width; ii++)
                    {
                        for (int jj = 0; jj < newBitmap.Height; jj++)
                        {
                            // m_ColourIndex must cover newBitmap's size. After
                            // plotSelectedColours2 has run, these indexes are rows of
                            // dataGridViewImageContours2 rather than positions in m_colors.
                            int index = m_ColourIndex[ii, jj];
                            if (index == i)
                            {
                                newBitmap.SetPixel(ii, jj, Color.FromArgb(iC, jC, kC));
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Maps each source pixel to the nearest ticked colour in dataGridViewImageContours2 and
        /// writes either that colour or the matching row of dataGridViewSelectedColours into
        /// newBitmap; it can then replace square blocks by their most common colour. newBitmap is
        /// walked with its own size while pixels are read from m_bitmap, so both must have the same
        /// dimensions.
        /// </summary>
        private void plotSelectedColours2(ref Bitmap newBitmap, bool compartmentalise, int radix, bool plotSelected, int[] coloursToPlot)
        {
            // m_ColourIndex is rebuilt here and afterwards holds, per pixel, the contour-grid row
            // of its nearest ticked colour instead of the index made by buttonFindColours_Click.
            m_ColourIndex = new int[m_bitmap.Width, m_bitmap.Height];
            // The last grid row is left out of both the nearest-colour search and the block vote.
            int numberOfRows = dataGridViewImageContours2.Rows.Count - 1;
            for (int i = 0; i < newBitmap.Width; i++)
            {
                for (int j = 0; j < newBitmap.Height; j++)
                {
                    Color nextColour = m_bitmap.GetPixel(i, j);
                    // 1E+12 is far above the largest possible squared RGB distance, 3 × 255² =
                    // 195075, so the first ticked row is always taken as the starting best.
                    double dist = 1E+12;
                    // If no row is ticked, these zeros survive: the pixel is painted black and
                    // given index 0.
                    int iRNearest = 0;
                    int iGNearest = 0;
                    int iBNearest = 0;
                    int iRsel = 0;
                    int iGsel = 0;
                    int iBsel = 0;
                    int iColumnIndex = 0;
                    for (int k = 0; k < numberOfRows; k++)
                    {
                        if (Convert.ToBoolean(dataGridViewImageContours2.Rows[k].Cells[4].Value) == true)
                        {
                            int iR = Convert.ToInt32(dataGridViewImageContours2.Rows[k].Cells[1].Value);
                            int iG = Convert.ToInt32(dataGridViewImageContours2.Rows[k].Cells[2].Value);
                            int iB = Convert.ToInt32(dataGridViewImageContours2.Rows[k].Cells[3].Value);
                            int iRSubstitute = 0;
                            int iGSubstitute = 0;
                            int iBSubstitute = 0;
                            if (plotSelected)
                            {
                                // The substitute is read from the same row number k of
                                // dataGridViewSelectedColours, so that grid must list its colours
                                // in the same row order as dataGridViewImageContours2 and have at
                                // least as many rows.
                                iRSubstitute = Convert.ToInt32(dataGridViewSelectedColours.Rows[k].Cells[1].Value);
                                iGSubstitute = Convert.ToInt32(dataGridViewSelectedColours.Rows[k].Cells[2].Value);
                                iBSubstitute = Convert.ToInt32(dataGridViewSelectedColours.Rows[k].Cells[3].Value);
                            }
                            // Squared Euclidean distance in RGB; for example, pixel (10, 20, 30)
                            // against row (13, 24, 30) gives 9 + 16 + 0 = 25. No square root is
                            // taken because only the order of the distances matters.
                            double dist2 = Math.Pow(iR - nextColour.R, 2.0) + Math.Pow(iG - nextColour.G, 2.0) + Math.Pow(iB - nextColour.B, 2.0);
                            // Strict less-than keeps the earlier row on a tie.
                            if (dist2 < dist)
                            {
                                dist = dist2;
                                iColumnIndex = k;
                                iRNearest = iR;
                                iGNearest = iG;
                                iBNearest = iB;
                                if (plotSelected)
                                {
                                    iRsel = iRSubstitute;
                                    iGsel = iGSubstitute;
                                    iBsel = iBSubstitute;
                                }
                            }
                        }
                    }
                    if (plotSelected)
                    {
                        // Both branches record the same row index; only the painted colour
                        // differs.
                        m_ColourIndex[i, j] = iColumnIndex;
                        newBitmap.SetPixel(i, j, Color.FromArgb(iRsel, iGsel, iBsel));
                    }
                    else
                    {
                        m_ColourIndex[i, j] = iColumnIndex;
                        newBitmap.SetPixel(i, j, Color.FromArgb(iRNearest, iGNearest, iBNearest));
                    }
                }
            }
            if (compartmentalise)
            {
                // Steps in whole blocks and reads i + ii and j + jj up to radix - 1 further on, so
                // the blocks stop at the last whole block; pixels beyond it keep their nearest
                // ticked colour.
                for (int i = 0; i <= newBitmap.Width - radix; i += radix)
                {
                    for (int j = 0; j <= newBitmap.Height - radix; j += radix)
                    {
                        Color blockColour = Color.White;
                        // One vote counter per grid row; each pixel of the radix × radix block
                        // adds one to the counter of its nearest row.
                        int[] columnFound = new int[numberOfRows];
                        for (int k = 0; k < numberOfRows; k++)
                        {
                            columnFound[k] = 0;
                        }
                        for (int ii = 0; ii < radix; ii++)
                        {
                            for (int jj = 0; jj < radix; jj++)
                            {
                                columnFound[m_ColourIndex[i + ii, j + jj]] = columnFound[m_ColourIndex[i + ii, j + jj]] + 1;
                            }
                        }
                        // Picks the row with the most votes. With strict greater-than the lowest
                        // row wins a tie, so a 2 × 2 block with indexes 3, 3, 1, 1 goes to row 1.
                        int max = -1;
                        int column = -1;
                        for (int k = 0; k < numberOfRows; k++)
                        {
                            if (columnFound[k] > max)
                            {
                                max = columnFound[k];
                                column = k;
                            }
                        }
                        // The block takes the RGB of the winning row of dataGridViewImageContours2
                        // itself, even when plotSelected painted substitute colours in the first
                        // pass.
                        blockColour = Color.FromArgb(Convert.ToInt32(dataGridViewImageContours2.Rows[column].Cells[1].Value), Convert.ToInt32(dataGridViewImageContours2.Rows[column].Cells[2].Value), Convert.ToInt32(dataGridViewImageContours2.Rows[column].Cells[3].Value));
                        for (int ii = 0; ii < radix; ii++)
                        {
                            for (int jj = 0; jj < radix; jj++)
                            {
                                newBitmap.SetPixel(i + ii, j + jj, blockColour);
                            }
                        }
                    }
                }
            }
        }
        // ---------------------------------------------
        private int getNumberOfSelectedRecords(DataGridView dataGridView, ref int[] rowSelected)
        {
            // Collects the zero-based positions of rows whose last cell is ticked; the return
            // value equals rowSelected.Length. The tick is read from whatever column is last, so
            // it agrees with the column 4 read elsewhere only in a five-column grid.
            int numberSelected = 0;
            List<int> selRows = new List<int>();
            int count = 0;
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                if (Convert.ToBoolean(row.Cells[(row.Cells.Count - 1)].Value) == true)
                {
                    selRows.Add(count);
                    numberSelected++;
                }
                count++;
            }
            // rowSelected is replaced by a new array sized to the ticks found; an empty grid gives
            // a zero-length array and a count of 0.
            rowSelected = new int[selRows.Count];
            for (int i = 0; i < selRows.Count; i++)
            {
                rowSelected[i] = selRows[i];
            }
            return numberSelected;
        }
        // ---------------------------------------------
        private void buttonPlotSelectedColours_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_bitmap != null)
                {
                    int[] rowSelected = null;
                    // The tick count uses the last column of dataGridViewColoursFound, while
                    // plotSelectedColours tests column 4.
                    int numberOfSelected = getNumberOfSelectedRecords(dataGridViewColoursFound, ref rowSelected);
                    // At least two ticked colours are required before anything is drawn.
                    if (numberOfSelected > 1)
                    {
                        // A blank bitmap of the source size is used, so pixels whose colour is not
                        // ticked keep the new bitmap's initial value rather than the original
                        // picture.
                        m_newBitmap = new Bitmap(m_bitmap.Width, m_bitmap.Height);
                        plotSelectedColours(ref m_newBitmap);
                        // The result replaces the image shown in pictureBoxPallet, and Invalidate
                        // makes it repaint.
                        pictureBoxPallet.Image = m_newBitmap;
                        pictureBoxPallet.Invalidate();
                        MessageBox.Show("Colours plotted.");
                    }
                    else
                    {
                        MessageBox.Show("2 or more colours must be selected.");
                    }
                }
                else
                {
                    MessageBox.Show("A file must first be loaded.");
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        // *********************************************************************************
        // ==================  Here starts the Contours section =============================
        // *********************************************************************************
        // Calculate the z-values that define the contours: one level just below each colour index.
        private double[] CalculateContourLevels(double minZ, double maxZ, int Nc)
        {
            // Nc levels are returned; for example, Nc = 4 gives -0.1, 0.9, 1.9, 2.9. The callers
            // trace from index Nc - 1 down to 1, so level 0 is built but never traced.
            double[] levels = new double[Nc];
            for (int i = 0; i < Nc; i++)
            {
                // Level c is c - 0.1, so with the chosen colours' places as z it lies just under
                // value c and splits place c from c - 1; minZ and maxZ are not used.
                levels[i] = i - 0.1;
            }
            return levels;
        }
        // ------------------------------------------
        private bool FindContourStart(double[,] Z, int[,,] square_visited, int c,
                double level, ref int starti, ref int startj, ref int starts)
        {
            // Search cell edges for starting segment of contour configuration.
            // Return first segment that contains a contour value which is unvisited.
            int m, n, i, j, s, s2, flag;
            // The corner order of cell (i, j) is (i, j), (i, j+1), (i+1, j+1), (i+1, j), and
            // segment s joins corner s to corner s+1, wrapping to corner 0 after 3.
            int[] i2 = new int[4];
            int[] j2 = new int[4];
            // Cells run from 0 to m - 2 and from 0 to n - 2, so square_visited must be at least
            // (levels) × (m - 1) × (n - 1).
            m = Z.GetLength(0);
            n = Z.GetLength(1);
            flag = 0;
            // Cells are scanned row by row from (0, 0), so the first unvisited cell in that order
            // with a straddling edge is returned, and later calls skip the cells ConstructContour
            // has marked.
            for (i = 0; i < m - 1; i++)
            {
                for (j = 0; j < n - 1; j++)
                {
                    if (square_visited[c, i, j] == 0)
                    {
                        i2[0] = i;
                        i2[1] = i;
                        i2[2] = i + 1;
                        i2[3] = i + 1;
                        j2[0] = j;
                        j2[1] = j + 1;
                        j2[2] = j + 1;
                        j2[3] = j;
                        for (s = 0; s < 4; s++)
                        {
                            // For each segment, calculate s2 as segment after s, wrapping at edges.
                            if (s < 3)
                            {
                                s2 = s + 1;
                            }
                            else
                            {
                                s2 = 0;
                            }
                            // Test if level between Z values at two ends of segment.
                            if ((level >= Math.Min(Z[i2[s], j2[s]], Z[i2[s2], j2[s2]])) &
                               (level <= Math.Max(Z[i2[s], j2[s]], Z[i2[s2], j2[s2]])))
                            {
                                // Store starting segment of contour configuration.
                                starti = i;
                                startj = j;
                                // "Exit-to-segment" is same as "entry-to-segment".
                                starts = s;
                                flag = 1;
                                break;
                            }
                        }
                    }
                    if (flag == 1)
                    {
                        break;
                    }
                }
                if (flag == 1)
                {
                    break;
                }
            }
            // When nothing is found, the ref outputs keep their previous values and false is
            // returned.
            return (flag == 1);
        }
        // -------------------------------------------
        private void AdjacentSquareIndices(int iseries, int jseries, int s, ref int iadj, ref int jadj, ref int sadj)
        {
            // Determine cell to other side of s'th segment of cell (i,j).
            switch (s)
            {
                // Edge 0 of cell (i, j) is edge 2 of cell (i - 1, j), so sadj names the same edge
                // as seen from the neighbour; likewise 1 pairs with 3. An s outside 0 to 3 leaves
                // all three outputs unchanged.
                case 0: // down
                    {
                        iadj = iseries - 1;
                        jadj = jseries;
                        sadj = 2;
                        break;
                    }
                case 1: // right
                    {
                        iadj = iseries;
                        jadj = jseries + 1;
                        sadj = 3;
                        break;
                    }
                case 2: // up
                    {
                        iadj = iseries + 1;
                        jadj = jseries;
                        sadj = 0;
                        break;
                    }
                case 3: // left
                    {
                        iadj = iseries;
                        jadj = jseries - 1;
                        sadj = 1;
                        break;
                    }
            }
        }
        // --------------------------------------
        private double[] CalculateExitPoint(double[,] Z, double[] X, double[] Y,
                double[] start, double level, int[] isquare2, int[] jsquare2, int[] validity_index,
                ref int s_end)
        {
            // Calculate position where contour exits current square.
            int s;
            // For each flagged edge, the level crossing is found by linear interpolation along
            // that edge. The crossing farthest from start wins, and its edge number goes to s_end.
            double maxDist, dist, s_frac;
            double[] result = new double[2];
            int s2;
            double[] point = new double[2];
            // maxDist starts below any real distance, so the first flagged edge is always
            // accepted; later edges need a strictly larger distance, so ties keep the lower s. If
            // no edge is flagged, the result stays (0, 0) and s_end is untouched.
            maxDist = -1E+12;
            s_frac = 1.0;
            for (s = 0; s < 4; s++)
            {
                if (s < 3)
                {
                    s2 = s + 1;
                }
                else
                {
                    s2 = 0;
                }
                if (validity_index[s] == 1)
                {
                    // When the two corner values are within m_zeroTolerance, the division is
                    // avoided and the crossing is placed at the far corner s2.
                    if (Math.Abs(Z[isquare2[s2], jsquare2[s2]] - Z[isquare2[s], jsquare2[s]]) < m_zeroTolerance)
                    {
                        s_frac = 1.0;
                    }
                    else
                    {
                        // For example, corner values 0 and 2 with level 0.9 give 0.45, that is,
                        // 45% of the way from corner s to corner s2.
                        s_frac = (level - Z[isquare2[s], jsquare2[s]]) /
                               (Z[isquare2[s2], jsquare2[s2]] - Z[isquare2[s], jsquare2[s]]);
                    }
                    // X is indexed by the corners' first indexes and Y by their second, so X and Y
                    // must have lengths matching Z's two dimensions.
                    point[0] = X[isquare2[s]] + (s_frac * (X[isquare2[s2]] - X[isquare2[s]]));
                    point[1] = Y[jsquare2[s]] + (s_frac * (Y[jsquare2[s2]] - Y[jsquare2[s]]));
                    dist = Math.Sqrt(((start[0] - point[0]) * (start[0] - point[0]))
                           + ((start[1] - point[1]) * (start[1] - point[1])));
                    if (dist > maxDist)
                    {
                        s_end = s;
                        maxDist = dist;
                        result[0] = point[0];
                        result[1] = point[1];
                    }
                }
            }
            return result;
        }
        // -------------------------------------
        private void ConstructContour(ref List<PointF> new_series, double[] X, double[] Y, double[,] Z, int[,,] square_visited,
        double level, int c, int starti, int startj, int starts)
        {
            // Construct the contour curve that starts on the given segment.
            // The curve ends where it either meets itself or crosses a specified boundary.
            int m, n;
            // m and n come from X and Y and bound which neighbour cells count as inside the grid.
            m = X.Length;
            n = Y.Length;
            int s2;
            int i = starti;
            int j = startj;
            int s = starts;
            int[] i2 = new int[4];
            int[] j2 = new int[4];
            i2[0] = i;
            i2[1] = i;
            i2[2] = i + 1;
            i2[3] = i + 1;
            j2[0] = j;
            j2[1] = j + 1;
            j2[2] = j + 1;
            j2[3] = j;
            if (starts < 3)
            {
                s2 = starts + 1;
            }
            else
            {
                s2 = 0;
            }
            double[] point = new double[3];
            double s_frac;
            // The entry point on edge starts is interpolated as in CalculateExitPoint and becomes
            // the first point of the series. point keeps this entry point for the whole walk, so
            // each exit choice is measured from where the series began.
            if (Math.Abs(Z[i2[s2], j2[s2]] - Z[i2[starts], j2[starts]]) < m_zeroTolerance)
            {
                s_frac = 1.0;
            }
            else
            {
                s_frac = (level - Z[i2[starts], j2[starts]]) /
                          (Z[i2[s2], j2[s2]] - Z[i2[starts], j2[starts]]);
            }
            point[0] = X[i2[starts]] + (s_frac * (X[i2[s2]] - X[i2[starts]]));
            point[1] = Y[j2[starts]] + (s_frac * (Y[j2[s2]] - Y[j2[starts]]));
            PointF point2 = new PointF((float)point[0], (float)point[1]);
            new_series.Add(point2);
            bool terminateConstruction = false;
            // Each pass examines the current cell (i, j) and its straddling edges other than the
            // entry edge starts; the walk continues only while an unvisited inner neighbour is
            // found.
            do
            {
                terminateConstruction = false;
                int[] validity_index = new int[4];
                int validity_count = 0;
                int[] boundary_index = new int[4];
                int boundary_count = 0;
                int[] outsideZone_index = new int[4];
                int outsideZone_count = 0;
                int[] i2_1 = new int[4];
                int[] j2_1 = new int[4];
                i2_1[0] = i;
                i2_1[1] = i;
                i2_1[2] = i + 1;
                i2_1[3] = i + 1;
                j2_1[0] = j;
                j2_1[1] = j + 1;
                j2_1[2] = j + 1;
                j2_1[3] = j;
                // Each straddling edge is sorted by its neighbour: inside and unvisited
                // (boundary_index), inside and already visited (validity_index), or outside
                // (outsideZone_index).
                for (s = 0; s < 4; s++)
                {
                    if (s < 3)
                    {
                        s2 = s + 1;
                    }
                    else
                    {
                        s2 = 0;
                    }
                    if (level >= Math.Min(Z[i2_1[s], j2_1[s]], Z[i2_1[s2], j2_1[s2]]) &&
                       (level <= Math.Max(Z[i2_1[s], j2_1[s]], Z[i2_1[s2], j2_1[s2]])) &&
                       (s != starts))
                    {
                        terminateConstruction = true;
                        int i2_s = 0, j2_s = 0, tmp3 = 0;
                        AdjacentSquareIndices(i, j, s, ref i2_s, ref j2_s, ref tmp3);
                        // A neighbour counts as inside only with indexes from 1 to m - 2 and from
                        // 1 to n - 2; a neighbour with index 0 in either direction, or past the
                        // last cell, falls in the outside group.
                        if ((i2_s > 0) && (i2_s < m - 1) && (j2_s > 0) && (j2_s < n - 1))
                        {
                            if (square_visited[c, i2_s, j2_s] == 1)
                            {
                                validity_index[s] = 1;
                                validity_count++;
                            }
                            else
                            {
                                boundary_index[s] = 1;
                                boundary_count++;
                            }
                        }
                        else
                        {
                            outsideZone_index[s] = 1;
                            outsideZone_count++;
                        }
                    }
                }
                // Can get more than one valid s because can enter and exit the same square
                // across different edges; this can cause the contours to cross at this point.
                if (terminateConstruction)
                {
                    // The cell is marked only when it has a straddling edge besides the entry
                    // edge; if it has none, the loop ends without marking it and without adding a
                    // point.
                    square_visited[c, i, j] = 1;
                    // An unvisited neighbour takes priority: the farthest crossing is appended,
                    // (i, j) moves to that neighbour, and starts becomes the neighbour's side of
                    // the shared edge, so the next pass skips the edge just crossed.
                    if (boundary_count > 0)
                    {
                        // Select exit at end of closest boundary curve.
                        int s_end = 0;
                        double[] result = CalculateExitPoint(Z, X, Y, point, level, i2_1, j2_1, boundary_index, ref s_end);
                        PointF point3 = new PointF((float)result[0], (float)result[1]);
                        new_series.Add(point3);
                        // Move to new cell.
                        int ii = i, jj = j;
                        AdjacentSquareIndices(i, j, s_end, ref ii, ref jj, ref starts);
                        i = ii;
                        j = jj;
                    }
                    else if (validity_count > 0)
                    {
                        // Select exit at longest curve to encourage joining to same curve.
                        int s_end = 0;
                        double[] result = CalculateExitPoint(Z, X, Y, point, level, i2_1, j2_1, validity_index, ref s_end);
                        PointF point3 = new PointF((float)result[0], (float)result[1]);
                        new_series.Add(point3);
                        // Reaching only visited cells closes the curve: the crossing is added and
                        // the walk ends.
                        terminateConstruction = false;
                    }
                    else
                    {
                        // Use exit to outside zone.
                        int s_tmp = 0;
                        double[] exit2 = CalculateExitPoint(Z, X, Y, point, level, i2_1, j2_1, outsideZone_index, ref s_tmp);
                        // This last point has its coordinates truncated to whole numbers before
                        // being stored, unlike the other points.
                        PointF point3 = new PointF((int)exit2[0], (int)exit2[1]);
                        new_series.Add(point3);
                        terminateConstruction = false;
                    }
                }
            } while (terminateConstruction);
        }
        // -------------------------------------
        public PointF Point2D(double x, double y, double minX, double maxX, double minY, double maxY)
        {
            // Scales data coordinates to bitmap pixels, with y flipped so that larger y lies
            // nearer the top. For example, minY = 0, maxY = 100 and a 200-pixel-high bitmap put y
            // = 25 at (100 - 25) × 200 / 100 = 150.
            PointF retVal = new PointF();
            double xRange = maxX - minX;
            double yRange = maxY - minY;
            retVal.X = (float)((x - minX) * m_bitmap.Width / xRange);
            retVal.Y = (float)((yRange - (y - minY)) * m_bitmap.Height / yRange);
            return retVal;
        }
        // ----------------------------
        private Color CalculateColor(int c_, int cy, int Nc)
        {
            // c2 is the remainder of c_ divided by Nc, so the colour repeats every Nc steps.
            int c2;
            Math.DivRem(c_, Nc, out c2);
            Color ret_Color;
            // Up to cy the colour runs from blue (0, 0, 255) to yellow (255, 255, 0); for example,
            // cy = 5 and c2 = 2 give (102, 102, 153). cy = 0 is handled separately so that nothing
            // is divided by zero.
            if (c2 <= cy)
            {
                if (cy == 0)
                {
                    ret_Color = Color.FromArgb(0, 0, 255);
                }
                else
                {
                    ret_Color = Color.FromArgb(
                                System.Convert.ToByte(255 * System.Convert.ToDouble(c2) / cy),
                                System.Convert.ToByte(255 * System.Convert.ToDouble(c2) / cy),
                                System.Convert.ToByte(255 * System.Convert.ToDouble(cy - c2) / cy));
                }
            }
            else
            {
                // Above cy, red stays at 255 while green falls and blue rises toward (255, 0,
                // 255), which is only approached because c2 stays below Nc. For example, Nc = 10,
                // cy = 5 and c2 = 8 give (255, 102, 153).
                ret_Color = Color.FromArgb(
                            255,
                            System.Convert.ToByte(255 * System.Convert.ToDouble(Nc - c2) / (Nc - cy)),
                            System.Convert.ToByte(255 * System.Convert.ToDouble(c2 - cy) / (Nc - cy)));
            }
            return ret_Color;
        }
        // ----------------------------
        private void DrawLineOnBitmap(ref Bitmap bmp, Color boundaryColour, double[] start, double[] end)
        {
            // Displays line joining two points:
            double dist = Math.Sqrt(((start[0] - end[0]) * (start[0] - end[0]))
                          + ((start[1] - end[1]) * (start[1] - end[1])));
            double[] increment = new double[2];
            increment[0] = 0.0;
            increment[1] = 0.0;
            // A line shorter than half a pixel plots just its start pixel. Coordinates must be
            // strictly above 0, so column 0 and row 0 are never drawn by either branch.
            if (dist < 0.5)
            {
                if ((start[0] > 0) & (start[1] > 0) &
                    (start[0] < bmp.Width) & (start[1] < bmp.Height))
                {
                    bmp.SetPixel((int)start[0], (int)(start[1]), boundaryColour);
                }
            }
            else
            {
                // The line is drawn in unit steps: (int)dist pixels are set starting at start, so
                // the end point itself is not drawn. For example, (0, 0) to (3, 4) has dist 5 and
                // step (0.6, 0.8), and j = 0 to 4 give (0, 0), (0, 0), (1, 1), (1, 2), (2, 3); the
                // first two fall on the excluded edge.
                increment[0] = (end[0] - start[0]) / (dist);
                increment[1] = (end[1] - start[1]) / (dist);
                int[] point = new int[2];
                for (int j = 0; j < (int)dist; j++)
                {
                    point[0] = (int)(start[0] + (j * increment[0]));
                    point[1] = (int)(start[1] + (j * increment[1]));
                    if (point[0] > 0 & point[1] > 0 &
                       point[0] < (bmp.Width) & point[1] < (bmp.Height))
                    {
                        bmp.SetPixel(point[0], point[1], boundaryColour);
                    }
                }
            }
        }
        // ---------------------------------
        private void AddContourSeries(List<PointF> new_series, Color boundaryColour, ref Bitmap bmp, int c, double[] levels, int Nc,
            double minX, double maxX, double minY, double maxY, double minZ, double maxZ)
        {
            // Draw the chosen contour level on the bitmap image:
            for (int i = 0; i < new_series.Count - 1; i++)
            {
                // bounce x and y within the boundaries:
                double x = new_series[i].X;
                // Segments join point i to point i + 1, so a series of fewer than two points draws
                // nothing. Each end is clamped into [minX, maxX] and [minY, maxY], and a value at
                // or beyond maxX becomes maxX itself, which DrawLineOnBitmap skips when maxX
                // equals the bitmap width.
                double y = new_series[i].Y;
                if (new_series[i].X < minX)
                {
                    x = minX;
                }
                else
                {
                    if (new_series[i].X >= maxX)
                    {
                        x = maxX;
                    }
                }
                if (new_series[i].Y < minY)
                {
                    y = minY;
                }
                else
                {
                    if (new_series[i].Y >= maxY)
                    {
                        y = maxY;
                    }
                }
                double[] start = new double[2];
                start[0] = x;
                start[1] = y;
                x = new_series[i + 1].X;
                y = new_series[i + 1].Y;
                if (new_series[i + 1].X < minX)
                {
                    x = minX;
                }
                else
                {
                    if (new_series[i + 1].X >= maxX)
                    {
                        x = maxX;
                    }
                }
                if (new_series[i + 1].Y < minY)
                {
                    y = minY;
                }
                else
                {
                    if (new_series[i + 1].Y >= maxY)
                    {
                        y = maxY;
                    }
                }
                double[] end = new double[2];
                end[0] = x;
                end[1] = y;
                // Each inner point is clamped twice, once as an end and once as a start, with the
                // same result both times.
                DrawLineOnBitmap(ref bmp, boundaryColour, start, end);
            }
        }
        // -------------------------------
        public void AddContours2(double[,] z, double[] xv, double[] yv, double maxZ, double minZ, int nc,
            Color boundaryColour)
        {
            // Traces contours of z over a grid the size of m_bitmap and draws them into
            // m_newBitmap. z is scanned by its own dimensions while square_visited is sized width
            // - 1 by height - 1, so z must be no larger than the bitmap.
            int width = m_bitmap.Width;
            int height = m_bitmap.Height;
            double minX = 0.0;
            double maxX = width;
            double minY = 0.0;
            double maxY = height;
            double[] levels = CalculateContourLevels(minZ, maxZ, nc);
            int starti = 0;
            int startj = 0;
            int starts = 0;
            // There is one visited layer per level, so cells used by one level stay free for the
            // others.
            int[,,] square_visited = new int[nc, width - 1, height - 1];
            for (int c = 0; c < nc; c++)
            {
                for (int i = 0; i < width - 1; i++)
                {
                    for (int j = 0; j < height - 1; j++)
                    {
                        square_visited[c, i, j] = 0;
                    }
                }
            }
            // Levels are traced from the highest index down to 1, and for each level starts are
            // sought until none remain. m_stopCreation is checked only between series, so a series
            // already being built is finished and drawn first.
            for (int c = nc - 1; c >= 1; c--)
            {
                bool found_start = false;
                do
                {
                    // A traced series marks its cells, so the next search of the same level moves
                    // on to other cells.
                    found_start = FindContourStart(z, square_visited, c, levels[c], ref starti, ref startj, ref starts);
                    if (found_start == true)
                    {
                        // found a starting point for a series
                        List<PointF> new_series = new List<PointF>();
                        ConstructContour(ref new_series, xv, yv, z, square_visited, levels[c], c, starti, startj, starts);
                        AddContourSeries(new_series, boundaryColour, ref m_newBitmap, c, levels, nc, minX, maxX, minY, maxY, minZ, maxZ);
                    }
                } while ((m_stopCreation == false) && (found_start != false));
                if (m_stopCreation)
                {
                    break;
                }
            }
        }

        public void AddContours(ref Bitmap newBitmap, Contour contour, Color boundaryColour)
        {
            // The grid size comes from contour.xv and contour.yv, and the same numbers set the
            // drawing range 0 to width and 0 to height, so contour coordinates are drawn directly
            // as pixel positions on newBitmap.
            int width = contour.xv.Length;
            int height = contour.yv.Length;
            double minX = 0.0;
            double maxX = width;
            double minY = 0.0;
            double maxY = height;
            double[] levels = CalculateContourLevels(contour.minZ, contour.maxZ, contour.nc);
            int starti = 0;
            int startj = 0;
            int starts = 0;
            int[,,] square_visited = new int[contour.nc, width - 1, height - 1];
            for (int c = 0; c < contour.nc; c++)
            {
                for (int i = 0; i < width - 1; i++)
                {
                    for (int j = 0; j < height - 1; j++)
                    {
                        square_visited[c, i, j] = 0;
                    }
                }
            }
            for (int c = contour.nc - 1; c >= 1; c--)
            {
                bool found_start = false;
                do
                {
                    found_start = FindContourStart(contour.z, square_visited, c, levels[c], ref starti, ref startj, ref starts);
                    if (found_start == true)
                    {
                        // found a starting point for a series
                        List<PointF> new_series = new List<PointF>();
                        ConstructContour(ref new_series, contour.xv, contour.yv, contour.z, square_visited, levels[c], c, starti, startj, starts);
                        List<PointF> new_series2 = new List<PointF>();
                        // Each consecutive pair is replaced by the points one third and two thirds
                        // of the way along; for example, (0, 0) and (3, 6) give (1, 2) and (2, 4).
                        // The original points are dropped, which cuts the corners and pulls in the
                        // ends.
                        for (int j = 0; j < new_series.Count - 1; j++)
                        {
                            double x;
                            double y;
                            x = 2.0 * new_series[j].X / 3.0 + new_series[j + 1].X / 3.0;
                            y = 2.0 * new_series[j].Y / 3.0 + new_series[j + 1].Y / 3.0;
                            new_series2.Add(new PointF((float)x, (float)y));
                            x = new_series[j].X / 3.0 + 2.0 * new_series[j + 1].X / 3.0;
                            y = new_series[j].Y / 3.0 + 2.0 * new_series[j + 1].Y / 3.0;
                            new_series2.Add(new PointF((float)x, (float)y));
                        }
                        // Only series of more than 25 raw points are drawn; shorter series are
                        // still traced and their cells marked.
                        if (new_series.Count > 25)
                        {
                            AddContourSeries(new_series2, boundaryColour, ref newBitmap, c, levels, contour.nc, minX, maxX, minY, maxY, contour.minZ, contour.maxZ);
                        }
                    }
                } while ((m_stopCreation == false) && (found_start != false));
                if (m_stopCreation)
                {
                    break;
                }
            }
        }
        // ---------------------------
        public void AddContours_withParameters(ref Bitmap newBitmap, Contour contour, Color boundaryColour,
            bool onlyClosedContours, int minContourThreshold, int closureThreshold)
        {
            // Works like AddContours, but series at or below minContourThreshold are dropped, and
            // the rest are thinned, turned into one Bézier curve and optionally kept only when the
            // curve's ends meet.
            int width = contour.xv.Length;
            int height = contour.yv.Length;
            double minX = 0.0;
            double maxX = width;
            double minY = 0.0;
            double maxY = height;
            double[] levels = CalculateContourLevels(contour.minZ, contour.maxZ, contour.nc);
            int starti = 0;
            int startj = 0;
            int starts = 0;
            int[,,] square_visited = new int[contour.nc, width - 1, height - 1];
            for (int c = 0; c < contour.nc; c++)
            {
                for (int i = 0; i < width - 1; i++)
                {
                    for (int j = 0; j < height - 1; j++)
                    {
                        square_visited[c, i, j] = 0;
                    }
                }
            }
            for (int c = contour.nc - 1; c >= 1; c--)
            {
                bool found_start = false;
                do
                {
                    found_start = FindContourStart(contour.z, square_visited, c, levels[c], ref starti, ref startj, ref starts);
                    if (found_start == true)
                    {
                        // found a starting point for a series
                        List<PointF> new_series = new List<PointF>();
                        ConstructContour(ref new_series, contour.xv, contour.yv, contour.z, square_visited, levels[c], c, starti, startj, starts);
                        List<PointF> new_series2 = new List<PointF>();
                        List<PointF> new_series3 = new List<PointF>();
                        if (new_series.Count > minContourThreshold)
                        {
                            // Every fifth pair gives one control point, the midpoint of points j
                            // and j + 1; for example, 12 points use j = 0, 5 and 10 and give 3
                            // control points.
                            for (int j = 0; j < new_series.Count - 1; j += 5)
                            {
                                double x;
                                double y;
                                x = (new_series[j].X + new_series[j + 1].X) / 2.0;
                                y = (new_series[j].Y + new_series[j + 1].Y) / 2.0;
                                new_series2.Add(new PointF((float)x, (float)y));
                            }
                            // BezierCurve2 appends 20 samples of a single curve over all the
                            // control points. A Bézier curve starts at its first control point and
                            // ends at its last, so the closure test below compares the first and
                            // last midpoints.
                            BezierCurve2(ref new_series3, ref new_series2);
                            if (onlyClosedContours)
                            {
                                // The ends count as closed when both the X and Y gaps are under
                                // closureThreshold pixels. A piece of six points or fewer gives a
                                // single control point and no curve, so it is left out.
                                if (new_series3.Count > 0 && Math.Abs(new_series3[0].X - new_series3[new_series3.Count - 1].X) < closureThreshold)
                                {
                                    if (Math.Abs(new_series3[0].Y - new_series3[new_series3.Count - 1].Y) < closureThreshold)
                                    {
                                        AddContourSeries(new_series3, boundaryColour, ref newBitmap, c, levels, contour.nc, minX, maxX, minY, maxY, contour.minZ, contour.maxZ);
                                    }
                                }
                            }
                            else
                            {
                                // Without the closure test the curve is drawn as it is; an empty
                                // new_series3 draws nothing.
                                AddContourSeries(new_series3, boundaryColour, ref newBitmap, c, levels, contour.nc, minX, maxX, minY, maxY, contour.minZ, contour.maxZ);
                            }
                        }
                    }
                } while ((m_stopCreation == false) && (found_start != false));
                if (m_stopCreation)
                {
                    break;
                }
            }
        }
        // --------------------------------------
        // Function to generate evenly spaced points along the spline
        private List<PointF> GenerateSpline(List<PointF> points)
        {
            // Each Bézier segment is sampled at 50 values of t from 0 to 1 inclusive, so the joint
            // between two segments appears twice; for example, 3 input points give 2 segments and
            // 100 points. Fewer than two input points give an empty list.
            List<PointF[]> controlPoints = CreateCubicBezierSpline(points);
            List<PointF> splinePoints = new List<PointF>();
            foreach (var cp in controlPoints)
            {
                for (int t = 0; t < 50; t++)
                {
                    double step = t / 49.0;  // Normalize step between 0 and 1
                    splinePoints.Add(EvaluateCubicBezier(cp[0], cp[1], cp[2], cp[3], step));
                }
            }
            return splinePoints;
        }
        // --------------------------------
        private PointF EvaluateCubicBezier(PointF p0, PointF p1, PointF p2, PointF p3, double t)
        {
            // Nested linear interpolation of the four points (de Casteljau), which returns p0 at t
            // = 0 and p3 at t = 1; it is computed in double and narrowed to float.
            double x = (1 - t) * ((1 - t) * ((1 - t) * p0.X + t * p1.X) + t * ((1 - t) * p1.X + t * p2.X)) + t * ((1 - t) * ((1 - t) * p1.X + t * p2.X) + t * ((1 - t) * p2.X + t * p3.X));
            double y = (1 - t) * ((1 - t) * ((1 - t) * p0.Y + t * p1.Y) + t * ((1 - t) * p1.Y + t * p2.Y)) + t * ((1 - t) * ((1 - t) * p1.Y + t * p2.Y) + t * ((1 - t) * p2.Y + t * p3.Y));
            return new PointF((float)x, (float)y);            
        }
        // -----------------------------------
        private List<PointF[]> CreateCubicBezierSpline(List<PointF> points)
        {
            List<PointF[]> controlPoints = new List<PointF[]>();

            // A single point or none gives no segment.
            if (points.Count < 2) return controlPoints;

            int n = points.Count;
            PointF[] tangents = new PointF[n];

            // Compute tangents at each point (finite difference method)
            tangents[0] = new PointF(points[1].X - points[0].X, points[1].Y - points[0].Y);
            // Inner tangents are half the difference between a point's two neighbours, and the end
            // tangents use a one-sided difference. For example, points (0, 0), (3, 0), (6, 3) give
            // tangents (3, 0), (3, 1.5), (3, 3).
            for (int i = 1; i < n - 1; i++)
            {
                tangents[i] = new PointF((points[i + 1].X - points[i - 1].X) / 2,
                                         (points[i + 1].Y - points[i - 1].Y) / 2);
            }
            tangents[n - 1] = new PointF(points[n - 1].X - points[n - 2].X, points[n - 1].Y - points[n - 2].Y);

            // Generate cubic Bezier segments
            for (int i = 0; i < n - 1; i++)
            {
                PointF p0 = points[i];
                PointF p3 = points[i + 1];

                // Dividing the tangents by 3 turns each Hermite segment into Bézier control
                // points, so neighbouring segments meet in the same direction. With the example
                // above, the first segment's inner control points are (1, 0) and (2, -0.5).
                PointF p1 = new PointF(p0.X + tangents[i].X / 3, p0.Y + tangents[i].Y / 3);
                PointF p2 = new PointF(p3.X - tangents[i + 1].X / 3, p3.Y - tangents[i + 1].Y / 3);

                controlPoints.Add(new PointF[] { p0, p1, p2, p3 });
            }

            return controlPoints;
        }
        // --------------------------------
        private void BezierCurve2(ref List<PointF> bezierSeries, ref List<PointF> controlPoints)
        {
            // One Bézier curve of degree n - 1 is evaluated at 20 evenly spaced t from 0 to 1, and
            // the samples are appended to bezierSeries without clearing it. Fewer than two control
            // points add nothing.
            int n = controlPoints.Count;
            if (n < 2) return;

            int numPoints = 20;
            for (int i = 0; i < numPoints; i++)
            {
                double t = i / (double)(numPoints - 1);
                var tempPoints = new PointF[n];

                // A fresh copy is needed for each t because the reduction below overwrites
                // tempPoints in place.
                Array.Copy(controlPoints.ToArray(), tempPoints, n);

                // After round j, the first n - j entries hold the next level of interpolated
                // points, so after n - 1 rounds tempPoints[0] is the point on the curve. For
                // example, (0, 0), (2, 4), (4, 0) at t = 0.5 reduce to (1, 2), (3, 2) and then (2,
                // 2). Each sample costs about n² / 2 interpolations.
                for (int j = 1; j < n; j++)
                {
                    for (int k = 0; k < n - j; k++)
                    {
                        tempPoints[k] = new PointF(
                            (float)((1 - t) * tempPoints[k].X + t * tempPoints[k + 1].X),
                            (float)((1 - t) * tempPoints[k].Y + t * tempPoints[k + 1].Y)
                        );
                    }
                }

                bezierSeries.Add(new PointF(tempPoints[0].X, tempPoints[0].Y));
            }
        }  
    }
}
