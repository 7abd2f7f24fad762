using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Impression
{        
    /// <summary>
    /// The program is based on an image which has been quantised and saved as a bitmap.
    /// Operations:
    /// 1) Display a quantised image and its colours.
    /// 2) Select a number of those colours and remove all others, i.e. to provide and image with all boundaries only.
    /// 3) Expand the boundaries only into diploid stripes. To do this
    /// for each row of pixels that dilation consists of the previous row of pixels shifted one to the left and one to the right and those pixels above and below.
    /// 4) The difference between 2) and 3)
    /// 5) Option to down size the image only. It first finds the average colour of each square of requested size and then outputs that image.
    /// </summary>
    public partial class FrontPage : System.Windows.Forms.Form
    {
        #region Reduction functions 

        /// <summary>
        /// Shrinks by factor = 2^scale on each side, and integer division drops any remainder. For
        /// example 1000x600 at scale 2 gives factor 4 and a 250x150 result.
        /// </summary>
        void ReduceFrameSetColour(Bitmap inputFrame, ref Bitmap reducedFrame, int scale, List<Color> colours)
        {
            // this function reduces the size of the inputFrame by the scale (2^X)
            // where the new image size is given by the old size divided by 2^X 
            int factor = (int)Math.Pow(2, scale);
            int newWidth = inputFrame.Width / factor;
            int newHeight = inputFrame.Height / factor;

            // create a new bitmap to save the reduced frame
            reducedFrame = new Bitmap(newWidth, newHeight);

            // The palette is copied into an array for the per pixel lookup.
            Color[] incolours = new Color[colours.Count];
            for (int i = 0; i < colours.Count; i++)
            {
                incolours[i] = colours[i];
            }
            for (int x = 0; x < newWidth; x++)
            {
                for (int y = 0; y < newHeight; y++)
                {
                    // get color of pixel on old[x*factor][y*factor]
                    Color clrTemp = getNewReducedColourSetColour(inputFrame, x, y, factor, incolours);
                    // set the color to the new image
                    reducedFrame.SetPixel(x, y, clrTemp);
                }
            }
        }
 
        // this is not a very good interpolation method experiment using some additional non-quantised colours where the quantised ones are equidistant.
        void UpscaleFrame(Bitmap inputFrame, ref Bitmap upscaledFrame, int scale)
        {
            // this function upscales the inputFrame by the scale (2^X)
            // forming the outer for loop
            Bitmap oldFrame = new Bitmap(inputFrame);
            for (int threshold = 0; threshold < scale; threshold++)
            {
                // Setting new frame dimensions
                if (threshold == 0)
                {
                    // Each pass drops the one pixel border and doubles what is left, so a side of
                    // length N becomes (N - 2) * 2. For example 100 becomes 196 on the first pass
                    // and 388 on the second. Any side of 2 or less gives an empty or invalid
                    // bitmap.
                    upscaledFrame = new Bitmap((oldFrame.Width - 2) * 2, (oldFrame.Height - 2) * 2);
                }
                else
                {
                    // Every pass after the first reads the previous pass's output, so scale passes
                    // multiply the size by roughly 2^scale. The frames of the pass before are
                    // released once copied.
                    oldFrame.Dispose();
                    oldFrame = new Bitmap(upscaledFrame);
                    upscaledFrame.Dispose();
                    upscaledFrame = new Bitmap((oldFrame.Width - 2) * 2, (oldFrame.Height - 2) * 2);
                }
                // ignores the edges to avoid a null exception
                for (int x = 1; x < oldFrame.Width - 1; x++)
                {
                    // x and y run from 1 to size - 2 because the pixel at x + 1 and y + 1 is read.
                    // Old pixel (x, y) fills the 2x2 block starting at (2(x - 1), 2(y - 1)), so
                    // these blocks cover the new bitmap exactly.
                    for (int y = 1; y < oldFrame.Height - 1; y++)
                    {
                        // XY Cartesian coordinate system frame relative to the new upscaled frame
                        // assuming x and y in this function call correspond to the correct frame from inputFrame
                        Color clrNew = oldFrame.GetPixel(x, y);
                        Color clrTemp = oldFrame.GetPixel(x + 1, y);
                        Color clrNew2 = ColorInterpolation(clrNew, clrTemp);
                        Color clrCurr = oldFrame.GetPixel(x, y + 1);
                        Color clrTemp2 = oldFrame.GetPixel(x + 1, y + 1);
                        Color clrCurr2 = ColorInterpolation(clrCurr, clrTemp2);
                        Color clrDiagNew = ColorInterpolation(clrNew, clrCurr);
                        Color clrDiagAfter = ColorInterpolation(clrTemp, clrTemp2);
                        // The bottom right pixel of each block blends the four edge midpoints. The
                        // other three pixels use the original colour and two of those midpoints.
                        Color clrDiagJoint = ColorInterpolation2(clrNew2, clrCurr2, clrDiagNew, clrDiagAfter);
                        // set the color to the new image
                        upscaledFrame.SetPixel(2 * (x - 1) + 0, 2 * (y - 1) + 0, clrNew);
                        upscaledFrame.SetPixel(2 * (x - 1) + 1, 2 * (y - 1) + 0, clrNew2);
                        upscaledFrame.SetPixel(2 * (x - 1) + 0, 2 * (y - 1) + 1, clrDiagNew);
                        upscaledFrame.SetPixel(2 * (x - 1) + 1, 2 * (y - 1) + 1, clrDiagJoint);
                    }
                }
            }
            oldFrame.Dispose();
        }

        void UpscaleFrameSetColour(Bitmap inputFrame, ref Bitmap upscaledFrame, int scale, List<Color> colours)
        {
            // this function upscales the inputFrame by the scale (2^X)
            // forming the outer for loop
            Bitmap oldFrame = new Bitmap(inputFrame);
            for (int threshold = 0; threshold < scale; threshold++)
            {
                // Setting new frame dimensions
                if (threshold == 0)
                {
                    // The size rule is the same as in UpscaleFrame: a side of N becomes (N - 2) *
                    // 2 on each pass.
                    upscaledFrame = new Bitmap((oldFrame.Width - 2) * 2, (oldFrame.Height - 2) * 2);
                }
                else
                {
                    // The frames of the pass before are released once copied.
                    oldFrame.Dispose();
                    oldFrame = new Bitmap(upscaledFrame);
                    upscaledFrame.Dispose();
                    upscaledFrame = new Bitmap((oldFrame.Width - 2) * 2, (oldFrame.Height - 2) * 2);
                }
                // write the colours out to a simple array
                Color[] inColours = new Color[colours.Count];
                for (int i = 0; i < colours.Count; i++)
                {
                    inColours[i] = colours[i];
                }
                // ignores the edges to avoid a null exception
                for (int x = 1; x < oldFrame.Width - 1; x++)
                {
                    for (int y = 1; y < oldFrame.Height - 1; y++)
                    {
                        // XY Cartesian coordinate system frame relative to the new upscaled frame
                        // assuming x and y in this function call correspond to the correct frame from inputFrame
                        Color clrNew = oldFrame.GetPixel(x, y);
                        Color clrTemp = oldFrame.GetPixel(x + 1, y);
                        Color clrNew2 = ColorInterpolation(clrNew, clrTemp);
                        Color clrCurr = oldFrame.GetPixel(x, y + 1);
                        Color clrTemp2 = oldFrame.GetPixel(x + 1, y + 1);
                        Color clrCurr2 = ColorInterpolation(clrCurr, clrTemp2);
                        Color clrDiagNew = ColorInterpolation(clrNew, clrCurr);
                        Color clrDiagAfter = ColorInterpolation(clrTemp, clrTemp2);
                        Color clrDiagJoint = ColorInterpolation2(clrNew2, clrCurr2, clrDiagNew, clrDiagAfter);
                        // set the nearest palette color to the new image
                        int index = getNearestColourFromPalette(clrNew, inColours);
                        // Each of the four new pixels is snapped to its nearest palette entry, so
                        // the output holds only palette colours.
                        upscaledFrame.SetPixel(2 * (x - 1) + 0, 2 * (y - 1) + 0, inColours[index]);
                        index = getNearestColourFromPalette(clrNew2, inColours);
                        upscaledFrame.SetPixel(2 * (x - 1) + 1, 2 * (y - 1) + 0, inColours[index]);
                        index = getNearestColourFromPalette(clrDiagNew, inColours);
                        upscaledFrame.SetPixel(2 * (x - 1) + 0, 2 * (y - 1) + 1, inColours[index]);
                        index = getNearestColourFromPalette(clrDiagJoint, inColours);
                        upscaledFrame.SetPixel(2 * (x - 1) + 1, 2 * (y - 1) + 1, inColours[index]);
                    }
                }
            }
            oldFrame.Dispose();
        }
        #endregion

        #region Event handling functions
        /// <summary>
        /// Builds the list of distinct colours and an index map in m_ColourIndex giving each
        /// pixel's position in m_colors. The grids number their rows from 1, while the map stores 0
        /// based indices.
        /// </summary>
        private void buttonGetColours2_Click(object sender, EventArgs e)
        {
            try
            {
                dataGridViewImageContours2.Rows.Clear();
                if (m_bitmap != null)
                {
                    if (m_newBitmap == null)
                    {
                        // A working copy is made from the loaded bitmap if none exists yet, so
                        // later steps always have m_newBitmap.
                        m_newBitmap = new Bitmap(m_bitmap);
                    }
                    dataGridViewSelectedColours.Rows.Clear();
                    m_colors = new List<Color>();
                    bool gotFullColourList = false;
                    int numberOfColours = 0;
                    m_ColourIndex = new int[m_newBitmap.Width, m_newBitmap.Height];
                    // The image is scanned column by column. Colours enter m_colors, and both
                    // grids, in the order they are first met.
                    for (int i = 0; i < m_newBitmap.Width; i++)
                    {
                        for (int j = 0; j < m_newBitmap.Height; j++)
                        {
                            Color clr = m_newBitmap.GetPixel(i, j);
                            int index = 0;
                            if (!isNewColour(clr, ref index))
                            {
                                // just record the colour index for this pixel but do not increment the colour index
                                m_ColourIndex[i, j] = index;
                            }
                            else
                            {
                                // The search stops at a new colour once 256 colours are held.
                                // Pixels not yet visited keep index 0 in m_ColourIndex.
                                if (numberOfColours > 255)
                                {
                                    gotFullColourList = true;
                                    break;
                                }
                                // store a new colour index for this pixel and add a new colour entry
                                m_ColourIndex[i, j] = m_colors.Count;
                                m_colors.Add(clr);
                                addRowToColoursFlexGrid(dataGridViewImageContours2, clr, m_colors.Count);
                                addRowToColoursFlexGrid(dataGridViewSelectedColours, clr, m_colors.Count);
                                numberOfColours++;
                            }
                        }
                        if (gotFullColourList)
                        {
                            break;
                        }
                    }
                    dataGridViewImageContours2.Invalidate();
                    if (gotFullColourList)
                    {
                        MessageBox.Show("More than 256 colours were found - thisb is too many for these functions. The search has been stopped.");
                    }
                    else
                    {
                        MessageBox.Show("All colours Found.");
                    }
                }
                else
                {
                    MessageBox.Show("A file must first be loaded.");
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }
        #region Get and set colour free functions
        /// <summary>
        /// Redraws into a fresh bitmap the size of the loaded image, using only the selected
        /// colours. It can also substitute colours or split the image into compartments.
        /// </summary>
        void buttonPlotSelectedColours2_Click(object sender, EventArgs e)
        {
            // this function zeros the values of any colours that are not selected
            try
            {
                if (m_bitmap != null)
                {
                    int noSelectedColours = 0;
                    int noSelectedColoursBeforeTransition = 0;
                    int[] wasSelected = null;
                    int[] beforeTransition = null;
                    bool substituteColours = checkBoxToPlot.Checked;
                    string strRadix = textBoxRadix.Text;
                    int orphanRadix = 1;
                    // An empty radix box gives 1, as in Remove Orphans. Text that is not a number
                    // throws, and the catch below reports it.
                    if (!String.IsNullOrWhiteSpace(strRadix))
                    {
                        orphanRadix = Convert.ToInt32(strRadix);
                    }
                    bool compartmentaliseImage = checkBoxCompartmentalise.Checked;
                    noSelectedColours = getNumberOfSelectedRecords(dataGridViewImageContours2, ref wasSelected);
                    if (noSelectedColours > 1)
                    {
                        if (substituteColours)
                        {
                            noSelectedColoursBeforeTransition = getNumberOfSelectedRecords(dataGridViewSelectedColours, ref beforeTransition);
                        }
                        // Substitution pairs the selected rows of the two grids, so both grids
                        // must have the same number of rows selected.
                        if (substituteColours && (noSelectedColoursBeforeTransition != noSelectedColours))
                        {
                            MessageBox.Show("When substituting colours the number of selected elements in the two Flex Grids must be equal");
                        }
                        else
                        {
                            m_newBitmap = new Bitmap(m_bitmap.Width, m_bitmap.Height);
                            plotSelectedColours2(ref m_newBitmap, compartmentaliseImage, orphanRadix, substituteColours, beforeTransition);
                            pictureBoxPallet.Image = m_newBitmap;
                            pictureBoxPallet.Invalidate();
                            MessageBox.Show("Colours plotted.");
                        }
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
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }
        #endregion
        #region Clickable cell functions
        /// <summary>
        /// Flips one shared flag and writes it into column 4, the selection cell, of both grids.
        /// The two grids therefore always end up all selected or all cleared together.
        /// </summary>
        void buttonSelectedAllNone2_Click(object sender, EventArgs e)
        {
            // toggle between zero and non-zero values
            try
            {
                m_selectAll = !m_selectAll;
                for (int i = 0; i < dataGridViewImageContours2.Rows.Count; i++)
                {
                    dataGridViewImageContours2.Rows[i].Cells[4].Value = m_selectAll;
                }
                for (int i = 0; i < dataGridViewSelectedColours.Rows.Count; i++)
                {
                    dataGridViewSelectedColours.Rows[i].Cells[4].Value = m_selectAll;
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }
        #endregion
        #region Archiving colours and file names
        private void buttonSearchForPalette_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog fileOpenTextfile = new OpenFileDialog
                {
                    InitialDirectory = "C:\\",
                    Title = "Browse Image Files",
                    CheckFileExists = true,
                    CheckPathExists = true,
                    DefaultExt = "txt",
                    Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*",
                    FilterIndex = 2,
                    RestoreDirectory = true,

                    ReadOnlyChecked = true,
                    ShowReadOnly = true
                };
                if (fileOpenTextfile.ShowDialog() == DialogResult.OK)
                {
                    textBoxPalletFileName.Text = fileOpenTextfile.FileName;
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }
        /// <summary>
        /// Writes one line per colour in the form "n,R,G,B", with n counting from 1, and overwrites
        /// any existing file. An empty cell is written as 0.
        /// </summary>
        private void buttonSavePallet2_Click(object sender, EventArgs e)
        {
            // using both the directory to save the reduced files and the colour set name
            try
            {
                string folder = textBoxArchiveDirectory.Text.Trim();
                string fileName = textBoxPalletFileName.Text.Trim();
                if (folder != "" && folder != defaultFill && fileName != "" && fileName != defaultFill)
                {
                    string fileLocation = System.IO.Path.Combine(folder, fileName);
                    // The StreamWriter constructor either returns an object or throws, and a throw
                    // ends up in the catch below, as does a cell that is not a number, after the
                    // using declaration has closed the file.
                    using System.IO.StreamWriter fileWriter = new System.IO.StreamWriter(fileLocation, false);
                    if (fileWriter != null)
                    {
                        string strLine = "";
                        // The last grid row is left out of the file.
                        for (int i = 0; i < dataGridViewImageContours2.Rows.Count - 1; i++)
                        {
                            int[] rgb = new int[3];
                            if (dataGridViewImageContours2.Rows[i].Cells[1].Value == null)
                            {
                                rgb[0] = 0;
                            }
                            else
                            {
                                rgb[0] = Convert.ToInt32(dataGridViewImageContours2.Rows[i].Cells[1].Value.ToString());
                            }
                            if (dataGridViewImageContours2.Rows[i].Cells[2].Value == null)
                            {
                                rgb[1] = 0;
                            }
                            else
                            {
                                rgb[1] = Convert.ToInt32(dataGridViewImageContours2.Rows[i].Cells[2].Value.ToString());
                            }
                            if (dataGridViewImageContours2.Rows[i].Cells[3].Value == null)
                            {
                                rgb[2] = 0;
                            }
                            else
                            {
                                rgb[2] = Convert.ToInt32(dataGridViewImageContours2.Rows[i].Cells[3].Value.ToString());
                            }
                            strLine = (i + 1).ToString() + "," + rgb[0].ToString() + "," + rgb[1].ToString() + "," + rgb[2].ToString();
                            fileWriter.WriteLine(strLine);
                        }
                        fileWriter.Close();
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
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }
        /// <summary>
        /// Loads a palette file into both grids, replacing their current rows. Blank lines are
        /// skipped.
        /// </summary>
        private void buttonRecallPallet2_Click(object sender, EventArgs e)
        {
            // open an existing palette file from the archive location
            try
            {
                string folder = textBoxArchiveDirectory.Text.Trim();
                string fileName = textBoxPalletFileName.Text.Trim();

                if (folder != "" && folder != defaultFill && fileName != "" && fileName != defaultFill)
                {
                    string fpath = System.IO.Path.Combine(folder, fileName);

                    System.IO.StreamReader file = null;
                    if (System.IO.File.Exists(fpath))
                    {
                        file = new System.IO.StreamReader(fpath);
                        if (file == null)
                        {
                            MessageBox.Show("Could not open file to load.");
                        }
                        else
                        {
                            dataGridViewImageContours2.Rows.Clear();
                            dataGridViewSelectedColours.Rows.Clear();
                            string strLine = "";
                            // The loop body always runs once. On an empty file ReadLine returns
                            // null, which the check below skips.
                            do
                            {
                                strLine = file.ReadLine();
                                if (strLine != null && strLine != "")
                                {
                                    // Each line is passed to addRowToFlexGrid trimmed, in the same
                                    // "n,R,G,B" layout that buttonSavePallet2_Click writes.
                                    addRowToFlexGrid(strLine.Trim(), dataGridViewImageContours2, 4);
                                    addRowToFlexGrid(strLine.Trim(), dataGridViewSelectedColours, 4);
                                }
                            }
                            while (!file.EndOfStream);
                        }
                        if (file != null)
                        {
                            file.Close();
                        }
                        MessageBox.Show("Pallet recalled.");
                    }
                    else
                    {
                        MessageBox.Show("The file " + fpath + " does not exist");
                    }

                }
                else
                {
                    MessageBox.Show("An archive directory and pallet name must be provided.");
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }
        #endregion
        /// <summary>
        /// Contour building runs on a worker thread so the window stays responsive.
        /// buttonStop2Creation_Click sets m_stopCreation to end it early.
        /// </summary>
        async void buttonAddBoundaries_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_newBitmap != null)
                {
                    int[] wasSelectedColour = null;
                    if (getNumberOfSelectedRecords(dataGridViewImageContours2, ref wasSelectedColour) > 1)
                    {
                        labelAddingBoundaries2.Visible = true;
                        Color boundaryColour = new Color();
                        // get the contour colour from the interface
                        if (string.IsNullOrEmpty(textBoxBoundaryR.Text.Trim()) ||
                                string.IsNullOrEmpty(textBoxBoundaryGreen.Text.Trim()) ||
                                string.IsNullOrEmpty(textBoxBoundaryBlue.Text.Trim()))
                        {
                            // If any of the three boxes is empty, the boundary colour falls back
                            // to black.
                            boundaryColour = Color.FromArgb(0, 0, 0);
                        }
                        else
                        {
                            boundaryColour = Color.FromArgb(Convert.ToInt32(textBoxBoundaryR.Text.Trim()), Convert.ToInt32(textBoxBoundaryGreen.Text.Trim()), Convert.ToInt32(textBoxBoundaryBlue.Text.Trim()));
                        }
                        // The selected values are 0 based grid row numbers. They are matched
                        // against m_ColourIndex, whose indices follow the order in which colours
                        // were added to m_colors.
                        List<int> selected = new List<int>();
                        for (int i = 0; i < dataGridViewImageContours2.Rows.Count; i++)
                        {
                            if (Convert.ToBoolean(dataGridViewImageContours2.Rows[i].Cells[4].Value))
                            {
                                selected.Add(i);
                            }
                        }
                        // The contour takes the size of m_ColourIndex, which is the size of the
                        // bitmap the colours were got from, even after a resize.
                        Contour contour = new Contour(m_ColourIndex.GetLength(0), m_ColourIndex.GetLength(1), selected, m_ColourIndex, 0);
                        // AddContours works on a copy of m_newBitmap, so the picture box can paint
                        // and use m_newBitmap meanwhile. The copy is shown after the await returns.
                        Bitmap contourBitmap = new Bitmap(m_newBitmap);
                        await System.Threading.Tasks.Task.Run(() => AddContours(ref contourBitmap, contour, boundaryColour));
                        m_newBitmap = contourBitmap;
                        if (m_stopCreation)
                        {
                            // The flag is reset here so the next run is not stopped straight away.
                            m_stopCreation = false;
                            MessageBox.Show("Creation of the contours has been stopped.");
                        }
                        pictureBoxPallet.Image = m_newBitmap;
                        pictureBoxPallet.Invalidate();
                        labelAddingBoundaries2.Visible = false;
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
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }
        private void buttonStartDraw_Click(object sender, EventArgs e)
        {
            try
            {
                isSelecting = true;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }
        private void buttonEndDraw_Click(object sender, EventArgs e)
        {
            try
            {
                isSelecting = false;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }
        private void labelFreeformDraw_Click(object sender, EventArgs e)
        {
        }
        private void buttonStop2Creation_Click(object sender, EventArgs e)
        {
            try
            {
                // This is a toggle, so a second press before a run starts clears the stop request
                // again.
                m_stopCreation = !m_stopCreation;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }

        /// <summary>
        /// Nearest neighbour resize from the original bitmap to the typed size. Each new pixel
        /// copies the source pixel at the same fractional position.
        /// </summary>
        private void buttonResize2_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_bitmap != null)
                {
                    int iWidth = Convert.ToInt32(textBoxResizeWidth2.Text.Trim());
                    int iHeight = Convert.ToInt32(textBoxResizeHeight2.Text.Trim());
                    m_newBitmap = new Bitmap(iWidth, iHeight);
                    int W = m_bitmap.Width;
                    int H = m_bitmap.Height;
                    for (int i = 0; i < iWidth; i++)
                    {
                        // Because i < iWidth, X always stays below W. For example, with W = 400
                        // and iWidth = 100, i = 99 gives X = 396.
                        int X = (int)(((double)i / iWidth) * W);
                        for (int j = 0; j < iHeight; j++)
                        {
                            int Y = (int)(((double)j / iHeight) * H);
                            Color clr = m_bitmap.GetPixel(X, Y);
                            m_newBitmap.SetPixel(i, j, clr);
                        }
                    }
                    // The picture box is resized to match, so the image is shown at one to one
                    // scale.
                    pictureBoxPallet.Width = m_newBitmap.Width;
                    pictureBoxPallet.Height = m_newBitmap.Height;
                    pictureBoxPallet.Image = m_newBitmap;
                    pictureBoxPallet.Invalidate();
                    MessageBox.Show("Resize done.");
                }
                else
                {
                    MessageBox.Show("The original bitmap must first be loaded from file.");
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }
        #endregion

        /// <summary>
        /// Only toggles the flag. The red lines are drawn over the picture box in the paint handler
        /// and never enter the bitmap, so saving the bitmap does not keep them.
        /// </summary>
        private void buttonDrawRegionBoundary_Click(object sender, EventArgs e)
        {
            // turn on and off the drawing of red boundary lines. - these border lines are not  saveable.
            try
            {
                drawBoundary = !drawBoundary;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }

        private void pictureBoxPallet_Paint(object sender, PaintEventArgs e)
        {
            if (_boundary == null)
            {
                return;
            }
            foreach (var point in _boundary)
            {
                // Each boundary point is drawn as a 1x1 rectangle on the control's surface, not on
                // the image.
                e.Graphics.FillRectangle(_boundaryPen.Brush, point.X, point.Y, 1, 1);
            }
        }

        /// <summary>
        /// Only R, G and B are compared. Alpha plays no part.
        /// </summary>
        bool differentColor(Color colorRef, Color colorTest)
        {
            bool bRet = false;
            if (colorRef.R != colorTest.R || colorRef.G != colorTest.G ||
                colorRef.B != colorTest.B)
            {
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// Removes isolated specks in place. A pixel sampled every radix steps whose colour differs
        /// from all four neighbours radix away has its radix by radix block repainted. scan0 and
        /// stride must come from a locked 32 bits per pixel bitmap the same size as m_newBitmap,
        /// because the loops take their bounds from m_newBitmap. radix must be at least 1.
        /// </summary>
        unsafe void Remove_orphans_1_different(IntPtr scan0, int stride, int width, int height, int radix)
        {
            byte* basePtr = (byte*)scan0.ToInt64();

            Color GetPixelFast(int x, int y)
            {
                // Rows are addressed through stride, not width * 4, because a locked row may carry
                // padding bytes. The bytes in memory run B, G, R, A.
                byte* p = basePtr + y * stride + x * 4; // 4 bytes per pixel
                return System.Drawing.Color.FromArgb(p[3], p[2], p[1], p[0]);
            }

            void SetPixelFast(int x, int y, Color c)
            {
                byte* p = basePtr + y * stride + x * 4; // 4 bytes per pixel 
                p[0] = c.B;
                p[1] = c.G;
                p[2] = c.R;
                p[3] = c.A;
            }


            {
                // Each pass starts at radix and stops radix short of the far edge, so x - radix
                // and x + radix stay inside the image. With radix 3 on a 20 pixel wide image, x
                // takes 3, 6, 9, 12 and 15, which reads columns 0 to 18.
                for (int x = radix; x < m_newBitmap.Width - radix; x += radix)
                {
                    for (int y = radix; y < m_newBitmap.Height - radix; y += radix)
                    {
                        Color clrRef = GetPixelFast(x, y);
                        Color clrTest = GetPixelFast(x + radix, y);
                        Color clrTest2 = GetPixelFast(x - radix, y);
                        Color clrTest3 = GetPixelFast(x, y + radix);
                        Color clrTest4 = GetPixelFast(x, y - radix);
                        // The test ignores alpha, so pixels that differ only in transparency count
                        // as the same colour.
                        if (differentColor(clrRef, clrTest) &&
                            differentColor(clrRef, clrTest3) &&
                            differentColor(clrRef, clrTest2) &&
                            differentColor(clrRef, clrTest4))
                        {
                            for (int xStep = 0; xStep < radix; xStep++)
                            {
                                for (int yStep = 0; yStep < radix; yStep++)
                                {
                                    // The block takes the left neighbour's colour. Writes land in
                                    // the buffer at once, so tests further right and lower down
                                    // see the pixels already changed.
                                    SetPixelFast(x + xStep, y + yStep, clrTest2);
                                }
                            }
                        }
                    }
                }
                // do the 4 edges
                // top edge
                int y0 = 0;
                // Edge rows and columns step by one pixel, not radix. Each edge pixel is compared
                // only with the neighbours that lie inside the image.
                for (int x = 0; x < m_newBitmap.Width - radix; x++)
                {
                    Color clrRef = GetPixelFast(x, y0);
                    Color clrTest = GetPixelFast(x + radix, y0);
                    Color clrTest3 = GetPixelFast(x, y0 + radix);
                    if (differentColor(clrRef, clrTest) &&
                        differentColor(clrRef, clrTest3))
                    {
                        for (int xStep = 0; xStep < radix; xStep++)
                        {
                            for (int yStep = 0; yStep < radix; yStep++)
                            {
                                SetPixelFast(x + xStep, y0 + yStep, clrTest);
                            }
                        }
                    }
                }
                // bottom edge
                y0 = m_newBitmap.Height - 1;
                for (int x = 0; x < m_newBitmap.Width - radix; x++)
                {
                    Color clrRef = GetPixelFast(x, y0);
                    Color clrTest = GetPixelFast(x + radix, y0);
                    Color clrTest4 = GetPixelFast(x, y0 - radix);
                    if (differentColor(clrRef, clrTest) &&
                        differentColor(clrRef, clrTest4))
                    {
                        for (int xStep = 0; xStep < radix; xStep++)
                        {
                            for (int yStep = 0; yStep < radix; yStep++)
                            {
                                // The block written here ends on the bottom edge, so it covers
                                // the tested pixel and stays inside the image.
                                SetPixelFast(x + xStep, y0 - radix + 1 + yStep, clrTest);
                            }
                        }
                    }
                }
                // left edge
                int x0 = 0;
                for (int y = 0; y < m_newBitmap.Height - radix; y++)
                {
                    Color clrRef = GetPixelFast(x0, y);
                    Color clrTest = GetPixelFast(x0 + radix, y);
                    Color clrTest3 = GetPixelFast(x0, y + radix);
                    if (differentColor(clrRef, clrTest) &&
                        differentColor(clrRef, clrTest3))

                    {
                        for (int xStep = 0; xStep < radix; xStep++)
                        {
                            for (int yStep = 0; yStep < radix; yStep++)
                            {
                                SetPixelFast(x0 + xStep, y + yStep, clrTest);
                            }
                        }
                    }
                }
                // right edge
                x0 = m_newBitmap.Width - 1;
                for (int y = 0; y < m_newBitmap.Height - radix; y++)
                {
                    Color clrRef = GetPixelFast(x0, y);
                    Color clrTest = GetPixelFast(x0 - radix, y);
                    Color clrTest3 = GetPixelFast(x0, y + radix);
                    if (differentColor(clrRef, clrTest) &&
                        differentColor(clrRef, clrTest3))
                    {
                        for (int xStep = 0; xStep < radix; xStep++)
                        {
                            for (int yStep = 0; yStep < radix; yStep++)
                            {
                                // The block ends on the right edge, so it covers the tested
                                // pixel and x0 - radix + 1 + xStep never passes Width - 1.
                                SetPixelFast(x0 - radix + 1 + xStep, y + yStep, clrTest);
                            }
                        }
                    }
                }
            }
        }

    }
}
