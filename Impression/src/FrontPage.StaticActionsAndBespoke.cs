/*
 * Partial FrontPage form holding the button and mouse handlers that recolour the loaded image from
 * a palette grid, trace contours between selected palette colours, and save or recall the palette
 * and bespoke-region grids as comma-separated text files. The handlers share form state: m_bitmap
 * gives the image size, m_ColourIndex maps each pixel to a palette grid row, and m_newBitmap is
 * the working image shown in pictureBoxPallet. m_stopCreation is set by the stop button, and the
 * two contour handlers clear it once their background work finishes. In the palette grid, cells 1
 * to 3 hold R, G and B and cell 4 is the selection flag. A left click on the picture box does one
 * of three things: traces a region boundary, starts a freehand curve, or samples a pixel colour,
 * depending on the isSelecting and drawBoundary fields. Each handler catches any exception and
 * shows its message in a message box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Impression
{
    public partial class FrontPage : Form
    {
        /// <summary>
        /// Computes a rational Bezier curve with de Casteljau's scheme and appends 100 sampled
        /// points to Bezier_series, which is never cleared, so repeated calls accumulate points.
        /// new_series must hold at least weights.Length control points, and weights must not be
        /// empty. With a single weight the inner loops never run, and every sample is that one
        /// control point.
        /// </summary>
        private void BezierCurve(ref List<Point> Bezier_series, ref List<Point> new_series, ref double[] weights)
        {
            int n = weights.Length;
            double t = 0;

            // Triangular tables: row j holds the n - j weights and points of level j, and row n -
            // 1 holds the single point on the curve for the current t.
            Point[,] new_pts = new Point[n, n];
            double[,] new_weights = new double[n, n];

            for (int i = 0; i < n; i++)
            {
                // Level 0 uses the absolute value of each weight, so a negative weight acts like
                // its positive counterpart.
                new_weights[0, i] = Math.Abs(weights[i]);
                new_pts[0, i] = new_series[i];
            }

            double[] baseX = new double[100];
            double[] baseY = new double[100];
            for (int k = 0; k < 100; k++)
            {
                // k / 99 gives t = 0 at k = 0 and exactly 1 at k = 99, so the first and last
                // samples are the end control points.
                t = (double)k / 99;
                for (int j = 1; j <= n - 1; j++)
                {
                    for (int i = 0; i <= n - 1 - j; i++)
                    {
                        // The blended weight at this level is the denominator for the point blend
                        // on the next two statements.
                        new_weights[j, i] = (1 - t) * new_weights[j - 1, i] + t * new_weights[j - 1, i + 1];
                        // Each parent point is scaled by its weight over the blended weight, and
                        // the result is cut to an int. Example: weights {1, 1}, points (0,0) and
                        // (10,0), t = 0.5 give a blended weight of 1 and X = 0.5*1*0 + 0.5*1*10 =
                        // 5.
                        new_pts[j, i].X = (int)((1 - t) * (new_weights[j - 1, i] / new_weights[j, i]) * new_pts[j - 1, i].X
                            + t * (new_weights[j - 1, i + 1] / new_weights[j, i]) * new_pts[j - 1, i + 1].X);
                        new_pts[j, i].Y = (int)((1 - t) * (new_weights[j - 1, i] / new_weights[j, i]) * new_pts[j - 1, i].Y
                            + t * (new_weights[j - 1, i + 1] / new_weights[j, i]) * new_pts[j - 1, i + 1].Y);
                    }
                }
                // After the last level, [n - 1, 0] holds the curve point for this t.
                Point curvePoint = new Point(new_pts[n - 1, 0].X, new_pts[n - 1, 0].Y);
                Bezier_series.Add(curvePoint);
            }

        }

        /// <summary>
        /// Paints the pixel at column m, row n opaque black. SetPixel throws if the point lies
        /// outside the bitmap.
        /// </summary>
        void practiceAdd(ref Bitmap bmp, int m, int n)
        {
            bmp.SetPixel(m, n, Color.FromArgb(0, 0, 0));
        }

        /// <summary>
        /// Draws boundaries between the selected palette colours onto a copy of m_newBitmap, using
        /// the size, closure and colour settings from the form. The contour work runs on a
        /// background task, so the UI stays responsive. The code after the await runs back on the
        /// UI thread, which lets it touch controls and m_newBitmap.
        /// </summary>
        private async void buttonContoursOfSelectedColours_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_newBitmap != null)
                {
                    int[] recordIndex = null;

                    // At least two colours must be selected, since a contour separates one
                    // selected colour from another.
                    if (getNumberOfSelectedRecords(dataGridViewColoursFound, ref recordIndex) > 1)
                    {
                        labelAddingBoundearies.Visible = true;

                        Color boundaryColour = new Color();

                        // If any of the three boundary boxes is blank, the whole colour falls back
                        // to black; a partly filled colour is not used.
                        if (String.IsNullOrEmpty(textBoxBoundaryR.Text.Trim()) || String.IsNullOrEmpty(textBoxBoundaryGreen.Text.Trim()) || String.IsNullOrEmpty(textBoxBoundaryBlue.Text.Trim()))
                        {
                            boundaryColour = Color.FromArgb(0, 0, 0);
                        }
                        else
                        {
                            // Non-numeric text makes Convert.ToInt32 throw a FormatException. A
                            // value outside 0 to 255 makes Color.FromArgb throw an
                            // ArgumentException. Either one ends up in the catch block.
                            boundaryColour = Color.FromArgb(Convert.ToInt32(textBoxBoundaryR.Text.Trim()),
                                                           Convert.ToInt32(textBoxBoundaryGreen.Text.Trim()),
                                                           Convert.ToInt32(textBoxBoundaryBlue.Text.Trim()));
                        }

                        bool onlyClosedContours = checkBoxClosedContoursOnly.Checked;

                        string temp = textBoxMinContourSize.Text.Trim();
                        // A blank box leaves the minimum size at 0, which applies no size limit.
                        int minContourSize = 0;

                        if (!string.IsNullOrWhiteSpace(temp))
                        {
                            minContourSize = Convert.ToInt32(temp);
                        }

                        temp = textBoxClosureThreshold.Text.Trim();
                        // A blank box leaves the threshold at int.MaxValue, the largest value an
                        // int can hold.
                        int closureThreshold = int.MaxValue;

                        if (!string.IsNullOrWhiteSpace(temp))
                        {
                            closureThreshold = Convert.ToInt32(temp);
                        }

                        List<int> colourIndexToFilter = new List<int>();

                        // The row position is the palette index, the same number stored in
                        // m_ColourIndex, so the indices collected here match pixel entries
                        // directly.
                        for (int i = 0; i < dataGridViewColoursFound.Rows.Count; i++)
                        {
                            if (Convert.ToBoolean(dataGridViewColoursFound.Rows[i].Cells[4].Value))
                            {
                                colourIndexToFilter.Add(i);
                            }
                        }

                        //m_ColourIndex - int[,] contains the colour index at each co-ordinate
                        Contour contour = new Contour(m_bitmap.Width, m_bitmap.Height, colourIndexToFilter, m_ColourIndex, 0);
                        // Create the contours here.... The worker draws on a copy, so the picture
                        // box can paint and use m_newBitmap meanwhile; the copy replaces it after.
                        Bitmap contourBitmap = new Bitmap(m_newBitmap);
                        // The lambda captures contourBitmap, so the ref passes the captured
                        // variable itself. Any bitmap the worker assigns to it is the one that
                        // replaces m_newBitmap on the next statement.
                        await Task.Run(() => AddContours_withParameters(ref contourBitmap, contour, boundaryColour, onlyClosedContours, minContourSize, closureThreshold));
                        m_newBitmap = contourBitmap;

                        // The flag is cleared here so the next run starts unstopped. "Contours
                        // plotted" still follows, showing whatever was drawn before the stop.
                        if (m_stopCreation == true)
                        {
                            m_stopCreation = false;
                            MessageBox.Show("Creation of the contours has been stopped.");
                        }

                        pictureBoxPallet.Image = m_newBitmap;
                        pictureBoxPallet.Invalidate(); //To refresh
                        labelAddingBoundearies.Visible = false;
                        MessageBox.Show("Contours plotted.");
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

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Repaints every pixel whose palette colour is selected with the RGB values now in that
        /// palette row. Pixels of unselected colours keep their current value in m_newBitmap. The
        /// loops use m_bitmap's size, so m_newBitmap is expected to be at least that large.
        /// </summary>
        private void buttonColourFromPallet_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_newBitmap != null)
                {
                    for (int i = 0; i < m_bitmap.Width; i++)
                    {
                        for (int j = 0; j < m_bitmap.Height; j++)
                        {
                            // m_ColourIndex gives the palette grid row for this pixel, so editing
                            // a row's R, G and B cells changes every pixel of that colour.
                            int palletIndex = m_ColourIndex[i, j];

                            if (Convert.ToBoolean(dataGridViewColoursFound.Rows[palletIndex].Cells[4].Value))
                            {
                                Color col = Color.FromArgb(Convert.ToInt32(dataGridViewColoursFound.Rows[palletIndex].Cells[1].Value),
                                                           Convert.ToInt32(dataGridViewColoursFound.Rows[palletIndex].Cells[2].Value),
                                                           Convert.ToInt32(dataGridViewColoursFound.Rows[palletIndex].Cells[3].Value));
                                m_newBitmap.SetPixel(i, j, col);
                            }
                        }
                    }
                    pictureBoxPallet.Image = m_newBitmap;
                    pictureBoxPallet.Invalidate(); //To refresh
                    MessageBox.Show("New image created.");
                }
                else
                {
                    MessageBox.Show("A file must first be loaded.");
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }



        /// <summary>
        /// Flips the stop flag. The contour handlers check it after their task ends, report the
        /// stop and reset it, so pressing twice before then cancels the request.
        /// </summary>
        private void buttonStopContourCreation_Click(object sender, EventArgs e)
        {
            try
            {
                m_stopCreation = !m_stopCreation;
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }



        /// <summary>
        /// Flips m_selectAll and writes it into the selection cell of every row, including any
        /// new-row entry. Alternate presses therefore select and clear the whole palette.
        /// </summary>
        private void buttonSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                m_selectAll = !m_selectAll;

                for (int i = 0; i < dataGridViewColoursFound.Rows.Count; i++)
                {
                    dataGridViewColoursFound.Rows[i].Cells[4].Value = m_selectAll;
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }



        private void buttonFindColourPallet_Click(object sender, EventArgs e)
        {
            try
            {
                // FilterIndex is 1-based, so 2 selects "All files (*.*)" as the initial filter.
                var dlg = new System.Windows.Forms.OpenFileDialog();
                dlg.InitialDirectory = @"C:\";
                dlg.Title = "Browse Image Files";
                dlg.CheckFileExists = true;
                dlg.CheckPathExists = true;
                dlg.DefaultExt = "txt";
                dlg.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
                dlg.FilterIndex = 2;
                dlg.RestoreDirectory = true;
                dlg.ReadOnlyChecked = true;
                dlg.ShowReadOnly = true;

                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The dialog returns a full path. When the save and recall handlers combine it
                    // with the archive directory, Path.Combine returns the rooted second path
                    // unchanged, so the file chosen here is used as it is.
                    textBoxColourPallet.Text = dlg.FileName;
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }



        /// <summary>
        /// Writes the palette grid to the archive directory, one line per row in the form
        /// "index,R,G,B", overwriting any earlier file of that name.
        /// </summary>
        private void buttonSavePallet_Click(object sender, EventArgs e)
        {
            try
            {
                string dir = textBoxArchiveDirectory.Text.Trim();
                string file = textBoxColourPallet.Text.Trim();

                // defaultFill is the placeholder text of the boxes; it counts as empty, as does a
                // blank entry.
                if (dir != "" && dir != defaultFill && file != "" && file != defaultFill)
                {
                    string combined = Path.Combine(dir, file);
                    // The file is overwritten rather than appended to. If the constructor fails it
                    // throws, so the null check below never fires. The using declaration closes
                    // the file even when a cell's text is not a number.
                    using StreamWriter outputFile = new StreamWriter(combined, false);
                    if (outputFile != null)
                    {
                        string lineToFile = "";
                        // The loop stops one short of Rows.Count, so the last row is not written;
                        // when the grid lets users add rows, that last row is its empty new-row
                        // entry.
                        for (int i = 0; i < dataGridViewColoursFound.Rows.Count - 1; i++)
                        {
                            int[] cellValue = new int[3];

                            // An empty cell is saved as 0, while a non-numeric cell throws. Rows
                            // written before the throw stay in the file, and the writer is closed
                            // by the using declaration.
                            if (dataGridViewColoursFound.Rows[i].Cells[1].Value == null)
                            {
                                cellValue[0] = 0;
                            }

                            else
                            {
                                cellValue[0] = Convert.ToInt32(dataGridViewColoursFound.Rows[i].Cells[1].Value.ToString());
                            }

                            if (dataGridViewColoursFound.Rows[i].Cells[2].Value == null)
                            {
                                cellValue[1] = 0;
                            }

                            else
                            {
                                cellValue[1] = Convert.ToInt32(dataGridViewColoursFound.Rows[i].Cells[2].Value.ToString());
                            }

                            if (dataGridViewColoursFound.Rows[i].Cells[3].Value == null)
                            {
                                cellValue[2] = 0;
                            }

                            else
                            {
                                cellValue[2] = Convert.ToInt32(dataGridViewColoursFound.Rows[i].Cells[3].Value.ToString());
                            }

                            // The first field is the 1-based row number, not the palette cell 0.
                            // For example, row 0 with RGB 255, 128, 0 is written as "1,255,128,0".
                            lineToFile = (i + 1).ToString() + "," + cellValue[0].ToString() + "," + cellValue[1].ToString() + "," + cellValue[2].ToString();
                            outputFile.WriteLine(lineToFile);
                        }
                        outputFile.Close();
                        MessageBox.Show("Palette saved.");
                    }
                    else
                    {
                        MessageBox.Show("Could not open a text file to write to, when saving the palette");
                    }
                }
                else
                {
                    MessageBox.Show("An archive directory and palette name must be provided.");
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }



        /// <summary>
        /// Adds one row to the given grid and fills its first noCells cells from the
        /// comma-separated pieces of the line, trimmed and kept as strings. Extra pieces are
        /// ignored. If there are fewer pieces than noCells, the index lookup throws; the row has
        /// already been added, so it stays partly filled, and the error is shown here rather than
        /// passed on.
        /// </summary>
        private void addRowToFlexGrid(string lineToAdd, DataGridView dataGridView, int noCells)
        {
            try
            {
                string[] splits = lineToAdd.Split(',');
                int rowIndex = dataGridView.Rows.Add();
                DataGridViewRow newRow = dataGridView.Rows[rowIndex];

                for (int i = 0; i < noCells; i++)
                {
                    newRow.Cells[i].Value = splits[i].Trim();
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }



        /// <summary>
        /// Replaces the palette grid with the rows stored in the named file of the archive
        /// directory. Each line fills cells 0 to 3, and the selection cell is left unset.
        /// </summary>
        private void buttonRecallPallet_Click(object sender, EventArgs e)
        {
            try
            {
                string dir = textBoxArchiveDirectory.Text.Trim();
                string file = textBoxColourPallet.Text.Trim();

                if (dir != "" && dir != defaultFill && file != "" && file != defaultFill)
                {
                    string combined = Path.Combine(dir, file);
                    StreamReader sr = null;
                    if (File.Exists(combined))
                    {
                        sr = new StreamReader(combined);
                        if (sr == null)
                        {
                            MessageBox.Show("Could not open file to load.");
                        }
                        else
                        {
                            // Existing rows are cleared first, so the grid holds only the file's
                            // contents and is not merged with the old palette.
                            dataGridViewColoursFound.Rows.Clear();

                            string lineToRead = "";
                            do
                            {
                                // Empty lines are skipped. For an empty file the first ReadLine
                                // returns null, nothing is added and the loop ends.
                                lineToRead = sr.ReadLine();
                                if ((lineToRead != null) && (lineToRead != ""))
                                {
                                    // Four cells are filled: the saved row number into cell 0 and
                                    // R, G, B into cells 1 to 3, matching the save format.
                                    addRowToFlexGrid(lineToRead.Trim(), dataGridViewColoursFound, 4);
                                }

                            } while (!sr.EndOfStream);
                        }

                        if (sr != null)
                        {
                            sr.Close();
                        }
                        MessageBox.Show("Pallet recalled.");
                    }
                    else
                    {
                        MessageBox.Show("The file " + combined + " does not exist");
                    }
                }
                else
                {
                    MessageBox.Show("An archive directory and pallet name must be provided.");
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }


        /// <summary>
        /// Replaces m_newBitmap with a white image of the source's size and draws only the
        /// boundaries between the selected colours onto it. Any earlier recolouring or bespoke
        /// fills are discarded.
        /// </summary>
        private async void buttonBoundariesOnly_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_newBitmap != null)
                {
                    int[] recordIndex = null;

                    if (getNumberOfSelectedRecords(dataGridViewColoursFound, ref recordIndex) > 1)
                    {
                        Color boundaryColour = new Color();
                        if (String.IsNullOrEmpty(textBoxBoundaryR.Text.Trim()) || String.IsNullOrEmpty(textBoxBoundaryGreen.Text.Trim()) || String.IsNullOrEmpty(textBoxBoundaryBlue.Text.Trim()))
                        {
                            boundaryColour = Color.FromArgb(0, 0, 0);
                        }

                        else
                        {
                            boundaryColour = Color.FromArgb(Convert.ToInt32(textBoxBoundaryR.Text.Trim()),
                                                            Convert.ToInt32(textBoxBoundaryGreen.Text.Trim()),
                                                            Convert.ToInt32(textBoxBoundaryBlue.Text.Trim()));
                        }

                        // The label appears only after the boundary colour has parsed, so bad
                        // colour text leaves it hidden.
                        labelAddingBoundearies.Visible = true;

                        List<int> colourIndexToFilter = new List<int>();

                        for (int i = 0; i < dataGridViewColoursFound.Rows.Count; i++)
                        {
                            if (Convert.ToBoolean(dataGridViewColoursFound.Rows[i].Cells[4].Value))
                            {
                                colourIndexToFilter.Add(i);
                            }
                        }

                        // The new bitmap uses m_bitmap's dimensions, and every pixel is set to
                        // white so the contours are the only marks on it.
                        m_newBitmap = new Bitmap(m_bitmap.Width, m_bitmap.Height);

                        for (int i = 0; i < m_bitmap.Width; i++)
                        {
                            for (int j = 0; j < m_bitmap.Height; j++)
                            {
                                m_newBitmap.SetPixel(i, j, Color.White);
                            }
                        }

                        // Unlike the parameterised handler, no copy is made: AddContours receives
                        // m_newBitmap itself by reference and uses only the boundary colour, with
                        // no size or closure settings.
                        Contour contour = new Contour(m_bitmap.Width, m_bitmap.Height, colourIndexToFilter, m_ColourIndex, 0);
                        // Create the contours here....
                        await Task.Run(() => AddContours(ref m_newBitmap, contour, boundaryColour));

                        // The stop flag is cleared once the task has finished, as in the contours
                        // handler.
                        if (m_stopCreation == true)
                        {
                            m_stopCreation = false;
                            MessageBox.Show("Creation of the contours has been stopped.");
                        }

                        pictureBoxPallet.Image = m_newBitmap;
                        pictureBoxPallet.Invalidate(); //To refresh
                        labelAddingBoundearies.Visible = false;
                        MessageBox.Show("Contours plotted.");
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

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }



        /// <summary>
        /// Puts the chosen file's full path into the bespoke palette box; the save and recall
        /// handlers then use that rooted path in place of the archive directory.
        /// </summary>
        private void buttonBespokePalletFileSelect_Click(object sender, EventArgs e)
        {
            try
            {
                var dlg = new System.Windows.Forms.OpenFileDialog();
                dlg.InitialDirectory = @"C:\";
                dlg.Title = "Browse Image Files";
                dlg.CheckFileExists = true;
                dlg.CheckPathExists = true;
                dlg.DefaultExt = "jpg";
                dlg.Filter = "Text Files(*.txt;|*.txt;)";
                dlg.FilterIndex = 2;
                dlg.RestoreDirectory = true;
                dlg.ReadOnlyChecked = true;
                dlg.ShowReadOnly = true;

                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    textBoxBespokePalletFile.Text = dlg.FileName;
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }



        /// <summary>
        /// Fills each selected bespoke row's rectangle with the colour from the bespoke R, G and B
        /// boxes; a blank box gives 0 for that channel. The bitmap is modified in place.
        /// </summary>
        void plotColoursInBespokeRegions(ref Bitmap newBitmap)
        {
            int r;

            if (!String.IsNullOrEmpty(textBoxBespokeColourR.Text.Trim()))
            {
                r = Convert.ToInt32(textBoxBespokeColourR.Text.Trim());
            }

            else
            {
                r = 0;
            }

            int g;
            if (!String.IsNullOrEmpty(textBoxBespokeColourG.Text.Trim()))
            {
                g = Convert.ToInt32(textBoxBespokeColourG.Text.Trim());
            }

            else
            {
                g = 0;
            }

            int b;
            if (!String.IsNullOrEmpty(textBoxBespokeColourB.Text.Trim()))
            {
                b = Convert.ToInt32(textBoxBespokeColourB.Text.Trim());
            }

            else
            {
                b = 0;
            }

            for (int i = 0; i < dataGridViewBespokeColouring.Rows.Count; i++)
            {
                //Selected
                if (Convert.ToBoolean(dataGridViewBespokeColouring.Rows[i].Cells[5].Value))
                {
                    Color col = Color.FromArgb(r, g, b);
                    int pointA;
                    // An empty cell counts as 0, so a row with no limits fills only pixel (0, 0).
                    if (dataGridViewBespokeColouring.Rows[i].Cells[1].Value != null)
                    {
                        pointA = Convert.ToInt32(dataGridViewBespokeColouring.Rows[i].Cells[1].Value);
                    }

                    else
                    {
                        pointA = 0;
                    }

                    int pointB;
                    if (dataGridViewBespokeColouring.Rows[i].Cells[2].Value != null)
                    {
                        pointB = Convert.ToInt32(dataGridViewBespokeColouring.Rows[i].Cells[2].Value);
                    }

                    else
                    {
                        pointB = 0;
                    }

                    int pointC;
                    if (dataGridViewBespokeColouring.Rows[i].Cells[3].Value != null)
                    {
                        pointC = Convert.ToInt32(dataGridViewBespokeColouring.Rows[i].Cells[3].Value);
                    }

                    else
                    {
                        pointC = 0;
                    }

                    int pointD;
                    if (dataGridViewBespokeColouring.Rows[i].Cells[4].Value != null)
                    {
                        pointD = Convert.ToInt32(dataGridViewBespokeColouring.Rows[i].Cells[4].Value);
                    }

                    else
                    {
                        pointD = 0;
                    }

                    // A and B bound the x range and C and D the y range, both inclusive. For
                    // example, A=10, B=12, C=5, D=5 fills (10,5), (11,5) and (12,5). If A > B or C
                    // > D, nothing is filled.
                    for (int j = pointA; j <= pointB; j++)
                    {
                        for (int k = pointC; k <= pointD; k++)
                        {
                            // SetPixel throws for a point outside the bitmap. Pixels already set
                            // stay set, and later rows are not painted.
                            newBitmap.SetPixel(j, k, Color.FromArgb(r, g, b));
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Applies the selected bespoke rectangles to m_newBitmap and shows the result.
        /// </summary>
        private void buttonAddBespokeColour_Click(object sender, EventArgs e)
        {
            try
            {
                int[] recordIndex = null;

                // One selected region is enough here, unlike the two colours the contour handlers
                // require.
                if (getNumberOfSelectedRecords(dataGridViewBespokeColouring, ref recordIndex) > 0)
                {
                    plotColoursInBespokeRegions(ref m_newBitmap);
                    pictureBoxPallet.Image = m_newBitmap;
                    pictureBoxPallet.Invalidate(); //To refresh
                    MessageBox.Show("Bespoke colours added.");
                }
                else
                {
                    MessageBox.Show("1 or more regions must be selected.");
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }



        /// <summary>
        /// Writes the bespoke-region grid to the archive directory as "index,A,B,C,D" lines,
        /// overwriting any earlier file. The recall handler reads the five fields back into cells 0
        /// to 4.
        /// </summary>
        private void buttonSaveBespokePalette_Click(object sender, EventArgs e)
        {
            try
            {
                string dir = textBoxArchiveDirectory.Text.Trim();
                string file = textBoxBespokePalletFile.Text.Trim();

                if (dir != "" && dir != defaultFill && file != "" && file != defaultFill)
                {
                    string combined = Path.Combine(dir, file);
                    using StreamWriter outputFile = new StreamWriter(combined, false);

                    if (outputFile != null)
                    {
                        string lineToFile = "";

                        // As with the palette, the last row is skipped and empty cells are written
                        // as 0.
                        for (int i = 0; i < dataGridViewBespokeColouring.Rows.Count - 1; i++)
                        {
                            int pointA = 0;
                            int pointB = 0;
                            int pointC = 0;
                            int pointD = 0;

                            if (dataGridViewBespokeColouring.Rows[i].Cells[1].Value == null)
                            {
                                pointA = 0;
                            }

                            else
                            {
                                pointA = Convert.ToInt32(dataGridViewBespokeColouring.Rows[i].Cells[1].Value.ToString());
                            }

                            if (dataGridViewBespokeColouring.Rows[i].Cells[2].Value == null)
                            {
                                pointB = 0;
                            }

                            else
                            {
                                pointB = Convert.ToInt32(dataGridViewBespokeColouring.Rows[i].Cells[2].Value.ToString());
                            }

                            if (dataGridViewBespokeColouring.Rows[i].Cells[3].Value == null)
                            {
                                pointC = 0;
                            }

                            else
                            {
                                pointC = Convert.ToInt32(dataGridViewBespokeColouring.Rows[i].Cells[3].Value.ToString());
                            }

                            if (dataGridViewBespokeColouring.Rows[i].Cells[4].Value == null)
                            {
                                pointD = 0;
                            }

                            else
                            {
                                pointD = Convert.ToInt32(dataGridViewBespokeColouring.Rows[i].Cells[4].Value.ToString());
                            }

                            // For example, the first row with A=10, B=12, C=5, D=5 is written as
                            // "1,10,12,5,5".
                            lineToFile = (i + 1).ToString() + "," + pointA.ToString() + "," + pointB.ToString() + "," + pointC.ToString() + "," + pointD.ToString();
                            outputFile.WriteLine(lineToFile);
                        }

                        outputFile.Close();
                        MessageBox.Show("Palette saved.");
                    }

                    else
                    {
                        MessageBox.Show("Could not open a text file to write to, when saving the bespoke palette");
                    }
                }

                else
                {
                    MessageBox.Show("An archive directory and palette name must be provided.");
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }



        /// <summary>
        /// Replaces the bespoke-region grid with the file's rows. The selection cell 5 is left
        /// unset, so regions must be selected again before they are applied.
        /// </summary>
        private void buttonRecallBespokePalette_Click(object sender, EventArgs e)
        {
            try
            {
                string dir = textBoxArchiveDirectory.Text.Trim();
                string file = textBoxBespokePalletFile.Text.Trim();

                if (dir != "" && dir != defaultFill && file != "" && file != defaultFill)
                {
                    string combined = Path.Combine(dir, file);
                    StreamReader sr = null;
                    if (File.Exists(combined))
                    {
                        sr = new StreamReader(combined);
                        if (sr == null)
                        {
                            MessageBox.Show("Could not open file to load.");
                        }
                        else
                        {
                            // The grid is cleared before reading, so recalled regions replace the
                            // current ones.
                            dataGridViewBespokeColouring.Rows.Clear();

                            string lineToRead = "";
                            do
                            {
                                lineToRead = sr.ReadLine();
                                if ((lineToRead != null) && (lineToRead != ""))
                                {
                                    // Five cells are read: the row number plus the four rectangle
                                    // limits.
                                    addRowToFlexGrid(lineToRead.Trim(), dataGridViewBespokeColouring, 5);
                                }

                            } while (!sr.EndOfStream);
                        }

                        if (sr != null)
                        {
                            sr.Close();
                        }

                        MessageBox.Show("Pallet recalled.");
                    }
                    else
                    {
                        MessageBox.Show("The file " + combined + " does not exist");
                    }
                }
                else
                {
                    MessageBox.Show("An archive directory and pallet name must be provided.");
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }


        /// <summary>
        /// Handles a left press on the picture box. If m_newBitmap is null it is first created as a
        /// copy of m_bitmap. unsafe is needed for the byte pointer passed to the region tracer.
        /// </summary>
        unsafe private void pictureBoxPallet_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left) //Pen left for pallet colour.
                {
                    if (m_newBitmap == null)
                    {
                        m_newBitmap = new Bitmap(m_bitmap);
                    }

                    pictureBoxPallet.Image = m_newBitmap;

                    // With isSelecting false, drawBoundary chooses between tracing a region
                    // boundary and starting a freehand curve. With isSelecting true, the click
                    // samples a colour instead.
                    if (isSelecting == false)
                    {
                        if (drawBoundary == true)
                        {
                            // This branch has no fallback for a blank box: blank or non-numeric
                            // text throws before anything is drawn.
                            Color col = Color.FromArgb(Convert.ToInt32(textBoxBespokeColourR.Text.Trim()),
                                                            Convert.ToInt32(textBoxBespokeColourG.Text.Trim()),
                                                            Convert.ToInt32(textBoxBespokeColourB.Text.Trim()));

                            bool outerBorder = checkBoxOuterBorder.Checked;
                            //In here if drawing for a boundary is set, otherwise straight to the else
                            // e is the mouse event...

                            Point imageCoordinates = PictureToImageCoordinates(pictureBoxPallet, e.Location);

                            // A click outside the bitmap does nothing here, which keeps the region
                            // tracer from starting off the image.
                            if (imageCoordinates.X < 0 || imageCoordinates.Y < 0 ||
                                imageCoordinates.X >= m_bitmap.Width || imageCoordinates.Y >= m_bitmap.Height)
                            {
                                return; // outside of the picture
                            }

                            string findSide;
                            int sideIndex = 0;

                            findSide = comboBoxStartDirectionForBoundary.Text.Trim();

                            // "Right" maps to 0, "Down" to 1 and "Up" to 2. Any other non-blank
                            // text maps to 3, and a blank box keeps 0.
                            if (!string.IsNullOrWhiteSpace(findSide))
                            {
                                if (findSide == "Right")
                                {
                                    sideIndex = 0;
                                }
                                else if (findSide == "Down")
                                {
                                    sideIndex = 1;
                                }
                                else if (findSide == "Up")
                                {
                                    sideIndex = 2;
                                }
                                else
                                {
                                    sideIndex = 3; //Left
                                }
                            }

                            MyRegion.MyRegion colourRegion = new MyRegion.MyRegion();

                            //The side from which the boundary is created is set by the selected start direction....
                            switch (sideIndex)
                            {
                                // Each case calls a different MyRegion start method with the click
                                // point and pairs it with the matching moveDirection value.
                                case (0):
                                    colourRegion.getStartRight2(ref m_newBitmap, imageCoordinates);
                                    colourRegion.moveDirection = 0;
                                    break;

                                case (1):
                                    colourRegion.getStartDown(ref m_newBitmap, imageCoordinates);
                                    colourRegion.moveDirection = 1;
                                    break;

                                case (2):
                                    colourRegion.getStartUp(ref m_newBitmap, imageCoordinates);
                                    colourRegion.moveDirection = 2;
                                    break;

                                case (3):
                                    colourRegion.getStartLeft(ref m_newBitmap, imageCoordinates);
                                    colourRegion.moveDirection = 3;
                                    break;
                            }

                            int w = m_newBitmap.Width;
                            int h = m_newBitmap.Height;
                            Rectangle rect = new Rectangle(0, 0, w, h);

                            // The bitmap is locked as 32bpp ARGB for reading and writing, so the
                            // tracer can work through the raw bytes, with rows Stride bytes apart.
                            System.Drawing.Imaging.BitmapData pixels = m_newBitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                            try
                            {
                                IntPtr PtrFirstPixel = pixels.Scan0;
                                int bytesPerRow = pixels.Stride;  // number of bytes in one row in the bitmap
                                byte* imagePointer1 = (byte*)PtrFirstPixel;

                                // The tracer starts from Boundary[0], so the start method must
                                // have added at least one point, or the index throws.
                                colourRegion.FindMyRegion(imagePointer1, bytesPerRow, w, h, colourRegion.Boundary[0]);
                            }

                            finally
                            {
                                // Unlocking in finally keeps the bitmap usable even when the
                                // tracer throws; a bitmap left locked cannot be drawn or shown.
                                m_newBitmap.UnlockBits(pixels);
                            }

                            List<PointF> curvePoints = new List<PointF>();
                            List<PointF> curvePointsOuter = new List<PointF>();

                            // pictureBoxPallet.Image was set to m_newBitmap above, so this
                            // Graphics draws straight into m_newBitmap.
                            using (Graphics g = Graphics.FromImage(pictureBoxPallet.Image))
                            {
                                using (Brush brush = new SolidBrush(col))
                                {
                                    for (int i = 0; i < colourRegion.Boundary.Count; i++)
                                    {
                                        curvePoints.Add(new PointF(colourRegion.Boundary[i].X, colourRegion.Boundary[i].Y));
                                        // Each boundary point is drawn as a single pixel in the
                                        // chosen colour.
                                        g.FillRectangle(brush, colourRegion.Boundary[i].X, colourRegion.Boundary[i].Y, 1, 1);
                                    }
                                }

                                // The outer boundary, when requested, is always drawn in black,
                                // whatever colour is chosen.
                                if (outerBorder)
                                {
                                    using (Brush brush = new SolidBrush(Color.Black))
                                    {
                                        for (int i = 0; i < colourRegion.OuterBoundary.Count; i++)
                                        {
                                            curvePointsOuter.Add(new PointF(colourRegion.OuterBoundary[i].X, colourRegion.OuterBoundary[i].Y));
                                            g.FillRectangle(brush, colourRegion.OuterBoundary[i].X, colourRegion.OuterBoundary[i].Y, 1, 1);
                                        }
                                    }
                                }

                                using (Brush brush = new SolidBrush(col))
                                {
                                    // FillClosedCurve passes a smooth closed curve through the
                                    // boundary points in list order, so the fill follows the order
                                    // in which the tracer recorded them.
                                    if (checkBoxFillRegion.Checked)
                                    {
                                        g.FillClosedCurve(brush, curvePoints.ToArray());
                                    }
                                }
                            }

                            pictureBoxPallet.Image = m_newBitmap;
                            pictureBoxPallet.Invalidate(); //To refresh
                            MessageBox.Show("Boundary drawn.");
                        }

                        else
                        {
                            // A blank box gives 0 for that channel here, unlike the boundary
                            // branch.
                            int r;

                            if (!String.IsNullOrEmpty(textBoxBespokeColourR.Text.Trim()))
                            {
                                r = Convert.ToInt32(textBoxBespokeColourR.Text.Trim());
                            }

                            else
                            {
                                r = 0;
                            }

                            int g;
                            if (!String.IsNullOrEmpty(textBoxBespokeColourG.Text.Trim()))
                            {
                                g = Convert.ToInt32(textBoxBespokeColourG.Text.Trim());
                            }

                            else
                            {
                                g = 0;
                            }

                            int b;
                            if (!String.IsNullOrEmpty(textBoxBespokeColourB.Text.Trim()))
                            {
                                b = Convert.ToInt32(textBoxBespokeColourB.Text.Trim());
                            }

                            else
                            {
                                b = 0;
                            }

                            // A new pen and brush replace the previous ones on every press.
                            m_drawingPen = new Pen(Color.FromArgb(r, g, b));
                            m_drawingBrush = new SolidBrush(Color.FromArgb(r, g, b));

                            // The curve list restarts on every left press, so each stroke begins a
                            // new curve.
                            m_closedCurve = new List<PointF>();
                            // Stores image coordinates, which differ from e.Location whenever the
                            // picture box scales the image.
                            Point imagePoint = PictureToImageCoordinates(pictureBoxPallet, e.Location);
                            m_closedCurve.Add(imagePoint);
                              textBoxClickPosX.Text = imagePoint.X.ToString();
                              textBoxClickPosY.Text = imagePoint.Y.ToString();
                            // lastPoint and isDrawing keep the stroke's state after this handler
                            // returns.
                            lastPoint = imagePoint;
                            isDrawing = true;
                        }
                    }

                    else
                    {
                        // The click is converted to image coordinates, as for a region
                        // boundary. A click outside the bitmap makes GetPixel throw.
                        Point imagePoint = PictureToImageCoordinates(pictureBoxPallet, e.Location);
                        // The pixel is read three times at the same point, once for each channel.
                        int r = m_newBitmap.GetPixel(imagePoint.X, imagePoint.Y).R;
                        int g = m_newBitmap.GetPixel(imagePoint.X, imagePoint.Y).G;
                        int b = m_newBitmap.GetPixel(imagePoint.X, imagePoint.Y).B;

                        textBoxBespokeColourR.Text = r.ToString();
                        textBoxBespokeColourG.Text = g.ToString();
                        textBoxBespokeColourB.Text = b.ToString();

                        // Each sampled colour is added as a new row of the contour colour grid.
                        int rowIndex = dataGridViewImageContours2.Rows.Add();
                        DataGridViewRow newRow = dataGridViewImageContours2.Rows[rowIndex];
                        // Cell 0 is set from Rows.Count after the add. For example, a grid holding
                        // only its new-row entry labels the first sample 1.
                        newRow.Cells[0].Value = (dataGridViewImageContours2.Rows.Count - 1).ToString();
                        newRow.Cells[1].Value = r.ToString();
                        newRow.Cells[2].Value = g.ToString();
                        newRow.Cells[3].Value = b.ToString();
                    }
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
