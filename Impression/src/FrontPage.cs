/*
 * Runs a Windows Forms window that loads a picture from disk, turns it upright by its EXIF
 * orientation tag, shows it in a picture box sized to fit, and saves whatever that picture box
 * holds to an archive folder in the format picked in a combo box. Settings typed into the form are
 * read from HKEY_CURRENT_USER\SOFTWARE\Impression when the form loads and written back to the same
 * key when it closes. Both lists use the same value names bound to the same controls, so a change
 * to one list needs the matching change in the other. The loaded bitmap is kept in m_bitmap and
 * mirrored into the picture box and the width and height boxes, which the resize handler reads
 * back. Helpers map colour channels to a fixed number of levels and test a three-channel index
 * grid for cells whose values differ from their neighbours.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;

using MyRegion;
using Point = System.Drawing.Point;

#endregion

namespace Impression
{
    public partial class FrontPage : Form
    {
        /// <summary>
        /// Set by buttonLoadAndSetup_Click after the orientation has been corrected, and handed to
        /// the picture box as its image.
        /// </summary>
        private Bitmap m_bitmap;
        private bool m_stopCreation;
        /// <summary>
        /// Reset to null on every successful load in buttonLoadAndSetup_Click.
        /// </summary>
        private Bitmap m_newBitmap;
        private bool m_selectAll;
        private bool isDrawing;
        private bool isSelecting;
        private bool drawBoundary;

        private Pen m_drawingPen;
        private SolidBrush m_drawingBrush;

        private Point lastPoint;

        private int[,] m_ColourIndex;
        private const double m_zeroTolerance = .001;
        private bool isPlaying;
        private int m_rotateImage;
        private bool m_stopVideoCreation;

        private System.Threading.Thread playbackThread;

        private bool m_IsPaused;
        private bool m_stopPlayback;

        private List<Point> _boundary;

        private List<List<Point>> myInteriors;

        private int[,] smoothedRegions;

        private List<PointF> m_closedCurve = new();
        private List<Color> m_colors = new();
        private int m_startFrame = 1;
        private int m_endFrame = 2;
        private List<int> m_coloursToPlot = new();

        private TaskCompletionSource<bool> taskCompletionSource = new();
        private List<MyRegion.MyRegion> myBoundaries = new();
        private List<List<PointF>> myBoundaryF = new();
        private Pen _boundaryPen = new(Color.Red, 2);
        /// <summary>
        /// Written by setRegistryKeyValue in place of any setting whose text is null, empty or
        /// whitespace only.
        /// </summary>
        private string defaultFill = "";

        public FrontPage()
        {
            InitializeComponent();

            // These handlers are attached after InitializeComponent because the picture box only
            // exists once that call has created the controls.
            pictureBoxPallet.MouseMove += pictureBoxPallet_MouseMove;
            pictureBoxPallet.MouseUp += pictureBoxPallet_MouseUp;
            pictureBoxPallet.Paint += pictureBoxPallet_Paint;
        }

        private void buttonSelectArchiveDirectory_Click(object sender, EventArgs e)
        {
            try
            {
                var folderBrowserDialog1 = new FolderBrowserDialog();
                folderBrowserDialog1.ShowNewFolderButton = true;
                // Only an OK result changes the text box, so a cancelled dialog leaves the
                // previous directory in place.
                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                    textBoxArchiveDirectory.Text = folderBrowserDialog1.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void buttonSelectInputFile_Click(object sender, EventArgs e)
        {
            try
            {
                var openFileDialog1 = new OpenFileDialog
                {
                    InitialDirectory = @"C:\",
                    Title = "Browse Image Files",
                    CheckFileExists = true,
                    CheckPathExists = true,
                    DefaultExt = "jpg",
                    Filter = "Image Files(*.jpg; *.jpeg; *.gif; *.bmp; *.png; *.svg)|*.jpg; *.jpeg; *.gif; *.bmp; *.png; *.svg",
                    FilterIndex = 2,
                    RestoreDirectory = true,
                    ReadOnlyChecked = true,
                    ShowReadOnly = true
                };
                // Only the chosen path is recorded here; the file itself is opened later by
                // buttonLoadAndSetup_Click, which checks again that it exists.
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    textBoxInputFile.Text = openFileDialog1.FileName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Every setting passes through here, so a key with no usable text still gets a value
        /// written rather than being left with an older one.
        /// </summary>
        private void setRegistryKeyValue(ref RegistryKey key, string term, string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
                key.SetValue(term, value);
            else
                key.SetValue(term, defaultFill);
        }

        /// <summary>
        ///     Put the preferences away on closure
        /// </summary>
        private void FrontPage_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // CreateSubKey opens the key for writing, or creates it on the first close, so the
                // later Load handler finds it on the next start.
                var gifferKey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Impression");
                if (gifferKey != null)
                {
                    setRegistryKeyValue(ref gifferKey, "ImpressionArchiveDirectory", textBoxArchiveDirectory.Text.Trim());
                    setRegistryKeyValue(ref gifferKey, "ImpressionFileToLoad", textBoxInputFile.Text.Trim());
                    setRegistryKeyValue(ref gifferKey, "ImpressionFilenameToSave", textBoxFilenameToSave.Text.Trim());
                    setRegistryKeyValue(ref gifferKey, "ImpressionFileTypeToSave", comboBoxFileTypeToSave.Text.Trim());
                    setRegistryKeyValue(ref gifferKey, "ImpressionPalletName", textBoxColourPallet.Text.Trim());
                    setRegistryKeyValue(ref gifferKey, "ImpressionBespokePalletName", textBoxBespokePalletFile.Text.Trim());
                    setRegistryKeyValue(ref gifferKey, "ImpressionImageWidth", textBoxImageWidth.Text.Trim());
                    setRegistryKeyValue(ref gifferKey, "ImpressionImageHeight", textBoxImageHeight.Text.Trim());
                    setRegistryKeyValue(ref gifferKey, "ImpressionNumberOfColours2", textBoxNumberOfColours2.Text.Trim());
                    setRegistryKeyValue(ref gifferKey, "ImpressionPalletName2", textBoxPalletFileName.Text.Trim());
                    setRegistryKeyValue(ref gifferKey, "ImpressionResizeWidth2", textBoxResizeWidth2.Text.Trim());
                    setRegistryKeyValue(ref gifferKey, "ImpressionResizeHeight2", textBoxResizeHeight2.Text.Trim());
                    setRegistryKeyValue(ref gifferKey, "ImpressionRadix", textBoxRadix.Text.Trim());
                    setRegistryKeyValue(ref gifferKey, "ImpressionMinContourSize", textBoxMinContourSize.Text.Trim());
                    setRegistryKeyValue(ref gifferKey, "ImpressionClosureThreshold", textBoxClosureThreshold.Text.Trim());
                    setRegistryKeyValue(ref gifferKey, "ImpressionSmoothingLevel", comboBoxSmoothingLevel.Text.Trim());
                    // Checked.ToString() gives "True" or "False", and FrontPage_Load compares
                    // against "true" ignoring case, so the two agree.
                    setRegistryKeyValue(ref gifferKey, "ImpressionUseRegionColour", checkBoxUseRegionColour.Checked.ToString());
                    setRegistryKeyValue(ref gifferKey, "ImpressionBespokeColourR", textBoxBespokeColourR.Text.Trim());
                    setRegistryKeyValue(ref gifferKey, "ImpressionBespokeColourG", textBoxBespokeColourG.Text.Trim());
                    setRegistryKeyValue(ref gifferKey, "ImpressionBespokeColourB", textBoxBespokeColourB.Text.Trim());
                    setRegistryKeyValue(ref gifferKey, "ImpressionOrphanSize", comboBoxOrphanSize.Text.Trim());
                    setRegistryKeyValue(ref gifferKey, "ImpressionNumberOfIterations1", textBoxNumberOfIterations1.Text.Trim());
                    setRegistryKeyValue(ref gifferKey, "ImpressionAverageCellSize1", textBoxAverageCellSize1.Text.Trim());
                    setRegistryKeyValue(ref gifferKey, "ImpressionClickPosX", textBoxClickPosX.Text.Trim());
                    setRegistryKeyValue(ref gifferKey, "ImpressionClickPosY", textBoxClickPosY.Text.Trim());
                    setRegistryKeyValue(ref gifferKey, "ImpressionSubstituteColourR", textBoxSubstituteColourR.Text.Trim());
                    setRegistryKeyValue(ref gifferKey, "ImpressionSubstituteColourG", textBoxSubstituteColourG.Text.Trim());
                    setRegistryKeyValue(ref gifferKey, "ImpressionSubstituteColourB", textBoxSubstituteColourB.Text.Trim());
                    setRegistryKeyValue(ref gifferKey, "ImpressionRotationType", comboBoxRotationType.Text.Trim());
                    // The key is closed by hand here, whereas FrontPage_Load disposes its key
                    // through a using declaration.
                    gifferKey.Close();
                }

                // Playback is stopped only when a run is marked active; the flag is cleared first,
                // and the null-conditional covers a thread that was never created.
                if (isPlaying)
                {
                    isPlaying = false;
                    playbackThread?.Abort();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The second argument is the value name in the key. Example: a name that is missing from
        /// the key yields the same empty result as an empty name, and any stored type is turned
        /// into trimmed text.
        /// </summary>
        private string getRegistryKeyValue(RegistryKey key, string value)
        {
            var param = "";
            if (!string.IsNullOrEmpty(value))
            {
                object objparam = key.GetValue(value);
                if (objparam != null)
                    param = objparam.ToString().Trim();
                else
                    param = "";
            }
            else
            {
                param = "";
            }

            return param;
        }

        private void FrontPage_Load(object sender, EventArgs e)
        {
            try
            {
                // OpenSubKey returns null before the form has ever been closed, and in that case
                // every control keeps its designer default.
                using var gifferKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Impression");
                var param = "";
                if (gifferKey != null)
                {
                    param = getRegistryKeyValue(gifferKey, "ImpressionArchiveDirectory"); // Retrieving value stored earlier
                    textBoxArchiveDirectory.Text = param;

                    textBoxInputFile.Text = getRegistryKeyValue(gifferKey, "ImpressionFileToLoad");
                    textBoxFilenameToSave.Text = getRegistryKeyValue(gifferKey, "ImpressionFilenameToSave");
                    comboBoxFileTypeToSave.Text = getRegistryKeyValue(gifferKey, "ImpressionFileTypeToSave");
                    textBoxColourPallet.Text = getRegistryKeyValue(gifferKey, "ImpressionPalletName");
                    textBoxBespokePalletFile.Text = getRegistryKeyValue(gifferKey, "ImpressionBespokePalletName");
                    textBoxImageWidth.Text = getRegistryKeyValue(gifferKey, "ImpressionImageWidth");
                    textBoxImageHeight.Text = getRegistryKeyValue(gifferKey, "ImpressionImageHeight");
                    textBoxNumberOfColours2.Text = getRegistryKeyValue(gifferKey, "ImpressionNumberOfColours2");
                    textBoxPalletFileName.Text = getRegistryKeyValue(gifferKey, "ImpressionPalletName2");
                    textBoxResizeWidth2.Text = getRegistryKeyValue(gifferKey, "ImpressionResizeWidth2");
                    textBoxResizeHeight2.Text = getRegistryKeyValue(gifferKey, "ImpressionResizeHeight2");
                    textBoxRadix.Text = getRegistryKeyValue(gifferKey, "ImpressionRadix");
                    textBoxMinContourSize.Text = getRegistryKeyValue(gifferKey, "ImpressionMinContourSize");
                    textBoxClosureThreshold.Text = getRegistryKeyValue(gifferKey, "ImpressionClosureThreshold");
                    comboBoxSmoothingLevel.Text = getRegistryKeyValue(gifferKey, "ImpressionSmoothingLevel");
                    // Only the text "true", in any case, ticks the box; a missing or unexpected
                    // value leaves it unticked.
                    if (string.Equals(getRegistryKeyValue(gifferKey, "ImpressionUseRegionColour"), "true", StringComparison.OrdinalIgnoreCase))
                        checkBoxUseRegionColour.Checked = true;
                    else
                        checkBoxUseRegionColour.Checked = false;
                    textBoxBespokeColourR.Text = getRegistryKeyValue(gifferKey, "ImpressionBespokeColourR");
                    textBoxBespokeColourG.Text = getRegistryKeyValue(gifferKey, "ImpressionBespokeColourG");
                    textBoxBespokeColourB.Text = getRegistryKeyValue(gifferKey, "ImpressionBespokeColourB");
                    comboBoxOrphanSize.Text = getRegistryKeyValue(gifferKey, "ImpressionOrphanSize");
                    textBoxNumberOfIterations1.Text = getRegistryKeyValue(gifferKey, "ImpressionNumberOfIterations1");
                    textBoxAverageCellSize1.Text = getRegistryKeyValue(gifferKey, "ImpressionAverageCellSize1");
                    textBoxClickPosX.Text = getRegistryKeyValue(gifferKey, "ImpressionClickPosX");
                    textBoxClickPosY.Text = getRegistryKeyValue(gifferKey, "ImpressionClickPosY");
                    textBoxSubstituteColourR.Text = getRegistryKeyValue(gifferKey, "ImpressionSubstituteColourR");
                    textBoxSubstituteColourG.Text = getRegistryKeyValue(gifferKey, "ImpressionSubstituteColourG");
                    textBoxSubstituteColourB.Text = getRegistryKeyValue(gifferKey, "ImpressionSubstituteColourB");
                    comboBoxRotationType.Text = getRegistryKeyValue(gifferKey, "ImpressionRotationType");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void buttonLoadAndSetup_Click(object sender, EventArgs e)
        {
            try
            {
                var archiveDirectory = textBoxArchiveDirectory.Text.Trim();
                var inputFile = textBoxInputFile.Text.Trim();

                var filenameToSave = textBoxFilenameToSave.Text.Trim();
                // All three fields must be filled in before anything on disk is examined.
                if (!string.IsNullOrEmpty(filenameToSave) && !string.IsNullOrEmpty(archiveDirectory) &&
                    !string.IsNullOrEmpty(inputFile))
                {
                    if (Directory.Exists(archiveDirectory))
                    {
                        var outputFile = filenameToSave + comboBoxFileTypeToSave.Text.Trim();
                        // The output path is built as directory plus name plus extension, for
                        // example C:\out, pic and .jpg give C:\out\pic.jpg. It is then compared
                        // with the input path as an exact ordinal string, so the same file written
                        // with different case or as a relative path is not caught here.
                        if (Path.Combine(archiveDirectory, outputFile) != inputFile)
                        {
                            if (File.Exists(inputFile))
                            {
                                // Image.FromFile keeps the source file open for as long as the
                                // image lives, and the cast requires the file to decode as a
                                // raster bitmap.
                                m_bitmap = (Bitmap) Image.FromFile(textBoxInputFile.Text.Trim());
                                // The working copy of an earlier picture is dropped, so the jobs
                                // start afresh from this one, as after the first load.
                                m_newBitmap = null;
                                // Values other than 1, 3, 6 and 8, including the mirrored cases,
                                // fall through the switch unchanged. Value[0] reads only the first
                                // byte of the tag's data.
                                if (m_bitmap.PropertyIdList.Contains(0x0112))
                                {
                                    var rotationValue = m_bitmap.GetPropertyItem(0x0112).Value[0];
                                    switch (rotationValue)
                                    {
                                        case 1: // landscape, do nothing
                                            break;

                                        case 8: // rotated 90 right
                                            // De-rotate:
                                            m_bitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
                                            break;

                                        case 3: // bottoms up 
                                            m_bitmap.RotateFlip(RotateFlipType.Rotate180FlipNone);
                                            break;

                                        case 6: // rotated 90 left
                                            // Rotate90FlipNone turns the pixels 90 degrees
                                            // clockwise, so width and height swap as in case 8.
                                            m_bitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
                                            break;
                                    }
                                }

                                pictureBoxPallet.Image = m_bitmap;

                                // Make some adjustments
                                textBoxImageWidth.Text = m_bitmap.Width.ToString();
                                textBoxImageHeight.Text = m_bitmap.Height.ToString();

                                // The picture box takes the bitmap's full pixel size.
                                pictureBoxPallet.Width = m_bitmap.Width;
                                pictureBoxPallet.Height = m_bitmap.Height;
                                pictureBoxPallet.Invalidate();

                                MessageBox.Show("Input file loaded.");
                            }
                            else
                            {
                                MessageBox.Show("The file '" + inputFile + "' doesn't exist");
                            }
                        }
                        else
                            MessageBox.Show("The input file cannot be the same name as the filename to save.");
                    }
                    else
                    {
                        MessageBox.Show("The archive directory '" + archiveDirectory + "' doesn't exist");
                    }
                }
                else
                {
                    MessageBox.Show(
                        "Both an archive directory and an input file and a filename to save must be provided.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        ///     Get the colour gradation for a bitmap
        /// </summary>
        /// <param name="col"></param>
        /// <param name="granularity"></param>
        /// <returns></returns>
        private int getGifLevel(int col, int granularity)
        {
            var colIndex = 0;
            var divideInto = 255 / granularity;
            for (var i = granularity - 1; i >= 0; i--)
            {
                if (col >= i * divideInto)
                {
                    colIndex = i;
                    break;
                }
            }

            return colIndex;
        }

        /// <summary>
        ///     Calculate colour that equates to a bitmap colour
        /// </summary>
        /// <param name="granularity"></param>
        /// <param name="colourLevel"></param>
        /// <param name="pixel"></param>
        /// <returns></returns>
        private Color CalculateStylizedColor(int[] granularity, ref int[] colourLevel, Color pixel)
        {
            var gifRLevel = getGifLevel(pixel.R, granularity[0]);
            var gifGLevel = getGifLevel(pixel.G, granularity[1]);
            var gifBLevel = getGifLevel(pixel.B, granularity[2]);
            // The caller receives the per-channel levels through colourLevel as well as the
            // returned colour.
            colourLevel[0] = gifRLevel;
            colourLevel[1] = gifGLevel;
            colourLevel[2] = gifBLevel;

            var diff = new int[3];
            // Each level is spread back over 0 to 255 by a step of 255 / (levels − 1). With 4
            // levels the step is 85, so a pixel (200, 100, 0) gets levels (3, 1, 0) and becomes
            // (255, 85, 0). The top level times the step never exceeds 255, so FromArgb stays in
            // range.
            for (var i = 0; i < 3; i++) diff[i] = 255 / (granularity[i] - 1);

            var R = diff[0] * gifRLevel;
            var G = diff[1] * gifGLevel;
            var B = diff[2] * gifBLevel;

            return Color.FromArgb(R, G, B);
        }

        /// <summary>
        /// colourIndex is indexed as [m, n, channel], with three channels. For example, if channel
        /// 0 at (m, n) equals channel 0 at (m − 1, n), the result is false whatever the other
        /// channels hold.
        /// </summary>
        private bool isOrphan_1(int m, int n, int[,,] colourIndex)
        {
            // does not have the colour number directly above or directly below or to the left or the right
            var isOrphan = true;
            // The loop stops at the first channel whose index matches any of the four direct
            // neighbours, as isOrphan_2 does, so the result is true only when every channel
            // differs from all four neighbours. The caller must keep m and n at least one cell
            // away from every edge or the lookup goes out of range.
            for (var s = 0; s < 3; s++)
                if (colourIndex[m, n, s] == colourIndex[m - 1, n, s] || colourIndex[m, n, s] == colourIndex[m + 1, n, s] ||
                    colourIndex[m, n, s] == colourIndex[m, n - 1, s] || colourIndex[m, n, s] == colourIndex[m, n + 1, s])
                {
                    isOrphan = false;
                    break;
                }
                else
                {
                    isOrphan = true;
                }

            return isOrphan;
        }

        /// <summary>
        /// Treats (m, n) with (m + 1, n) as a horizontal pair and (m, n) with (m, n + 1) as a
        /// vertical pair, and compares each pair against the cells one step beyond it on both
        /// sides. The result is true only if, for every channel, none of these eight comparisons
        /// match. The caller must keep m − 1, n − 1, m + 2 and n + 2 inside the array, and the
        /// diagonal cell (m + 1, n + 1) is never read.
        /// </summary>
        private bool isOrphan_2(int m, int n, int[,,] colourIndex)
        {
            // Is a filled square of 1 surrounded by a two square boundary
            var isOrphan = true;
            for (var s = 0; s < 3; s++)
            {
                // to the left
                if (colourIndex[m, n, s] == colourIndex[m - 1, n, s] || colourIndex[m + 1, n, s] == colourIndex[m - 1, n, s])
                {
                    // no colours across
                    isOrphan = false;
                    break;
                }

                // to the right
                if (colourIndex[m, n, s] == colourIndex[m + 2, n, s] || colourIndex[m + 1, n, s] == colourIndex[m + 2, n, s])
                {
                    // no colours across
                    isOrphan = false;
                    break;
                }

                // above
                if (colourIndex[m, n, s] == colourIndex[m, n - 1, s] || colourIndex[m, n + 1, s] == colourIndex[m, n - 1, s])
                {
                    // no colours across
                    isOrphan = false;
                    break;
                }

                // below
                if (colourIndex[m, n, s] == colourIndex[m, n + 2, s] || colourIndex[m, n + 1, s] == colourIndex[m, n + 2, s])
                {
                    // no colours across
                    isOrphan = false;
                    break;
                }
            }

            return isOrphan;
        }

        private void buttonResize_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the display control changes; the bitmap keeps its pixels. Non-numeric text
                // throws a FormatException, which is reported below, and since height is set
                // first, a bad width still leaves the new height applied.
                pictureBoxPallet.Height = Convert.ToInt32(textBoxImageHeight.Text.Trim());
                pictureBoxPallet.Width = Convert.ToInt32(textBoxImageWidth.Text.Trim());
                pictureBoxPallet.Invalidate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlike the load handler, this does not check that the directory exists; a bad
                // path surfaces as an exception from Save and is shown in the catch.
                var archiveDirectory = textBoxArchiveDirectory.Text.Trim();
                var filenameToSave = textBoxFilenameToSave.Text.Trim() + comboBoxFileTypeToSave.Text.Trim();
                var pathToSave = Path.Combine(archiveDirectory, filenameToSave);

                // With no image loaded, Image is null and the call throws, which the catch reports
                // as a message.
                pictureBoxPallet.Image!.Save(pathToSave, ImageFormat.Jpeg);
                // The extension text is matched exactly and with case, so ".JPG", ".jpeg" or an
                // unlisted type all end in the final JPEG branch.
                if (comboBoxFileTypeToSave.Text == ".jpg")
                    pictureBoxPallet.Image.Save(pathToSave, ImageFormat.Jpeg);
                else if (comboBoxFileTypeToSave.Text == ".png")
                    pictureBoxPallet.Image.Save(pathToSave, ImageFormat.Png);
                else if (comboBoxFileTypeToSave.Text == ".bmp")
                    pictureBoxPallet.Image.Save(pathToSave, ImageFormat.Bmp);
                else if (comboBoxFileTypeToSave.Text == ".tiff")
                    pictureBoxPallet.Image.Save(pathToSave, ImageFormat.Tiff);
                else if (comboBoxFileTypeToSave.Text == ".gif")
                    pictureBoxPallet.Image.Save(pathToSave, ImageFormat.Gif);
                else
                    pictureBoxPallet.Image.Save(pathToSave, ImageFormat.Jpeg);

                MessageBox.Show("File saved.");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The grid must have at least four columns; the first holds number and the next three hold
        /// the red, green and blue components, all stored as text.
        /// </summary>
        private void addRowToFoundFlexGrid(Color nextColour, int number)
        {
            var index = dataGridViewColoursFound.Rows.Add();
            var dgvr = dataGridViewColoursFound.Rows[index];

            dgvr.Cells[0].Value = number.ToString();
            dgvr.Cells[1].Value = nextColour.R.ToString();
            dgvr.Cells[2].Value = nextColour.G.ToString();
            dgvr.Cells[3].Value = nextColour.B.ToString();
        }
    }
}
