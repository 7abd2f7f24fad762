/*
 * Three Image Editor tab handlers: one gives every pixel of the derived bitmap a region label from
 * blurred boundary masks, one paints each pixel with its label's colour, and one copies a single
 * pixel's RGB into text boxes. The calculate handler must run before the display handler, because
 * display reads the smoothedRegions grid it fills. Labels are positions in myBoundaries, and all
 * three handlers work on m_newBitmap. Any exception ends the handler with its message shown in a
 * message box.
 */
using System;
using System.Windows.Forms;

namespace Impression
{
    public partial class FrontPage : Form
    {
        #region Image Editor tab

        /// <summary>
        /// Calculate smoothed fields
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCalculateRegionFields_Click_1(object sender, EventArgs e)
        {
            try
            {
                if (myBoundaries.Count > 0)
                {
                    // A blank box keeps the default of 2 iterations; text that is not a whole
                    // number throws, and the catch below reports it.
                    int numberOfIterations = 2;
                    string tmpNumberOfIterations = textBoxNumberOfIterations1.Text.Trim();
                    if (!string.IsNullOrWhiteSpace(tmpNumberOfIterations))
                    {
                        numberOfIterations = Convert.ToInt32(tmpNumberOfIterations);
                    }

                    // A blank box keeps the default cell size of 4, parsed the same way as the
                    // iteration count.
                    int averageCellSize = 4;
                    string tmpAverageCellSize = textBoxAverageCellSize1.Text.Trim();
                    if (!string.IsNullOrWhiteSpace(tmpAverageCellSize))
                    {
                        averageCellSize = Convert.ToInt32(tmpAverageCellSize);
                    }


                    var width = m_newBitmap.Width;
                    var height = m_newBitmap.Height;
                    // blendedRegions holds the highest mask value seen so far at each pixel, and
                    // smoothedRegions the boundary index that gave it; both are sized to the
                    // bitmap and indexed [x, y].
                    float[,] blendedRegions = new float[width, height];
                    // A new int array starts at zero, so any pixel never taken by the test below
                    // keeps label 0.
                    smoothedRegions = new int[width, height];
                    for (int x = 0; x < width; x++)
                    {
                        for (int y = 0; y < height; y++)
                        {
                            blendedRegions[x, y] = float.MinValue; // those pixels that have no values get minimal value
                        }
                    }

                    for (int myb = 0; myb < myBoundaries.Count; myb++)
                    {
                        // Every boundary builds its mask, so one or two boundaries are also
                        // fields of their own.
                        if (myBoundaries.Count > 0)
                        {
                            // One mask grid per boundary, built with the chosen iteration count
                            // and cell size.
                            var bf = BuildAndBlurMask(myb, numberOfIterations, averageCellSize, m_newBitmap.Width, m_newBitmap.Height);

                            for (int x = 0; x < width; x++)
                            {
                                for (int y = 0; y < height; y++)
                                {
                                    // Example: if boundaries 0, 1 and 2 give 0.8, 0.5 and 0.9 at a
                                    // pixel, 0 takes it first, 1 leaves it, and 2 takes it, so the
                                    // label ends as 2.
                                    if (bf[x, y] >= blendedRegions[x, y])
                                    {
                                        blendedRegions[x, y] = bf[x, y];
                                        // Pixel goes to the boundary whose blurred mask value is
                                        // highest here; on a tie the later boundary index takes
                                        // the pixel, the order in which Display Using Regions
                                        // paints, so an enclosed region wins over its encloser.
                                        smoothedRegions[x, y] = myb; 
                                    }
                                }
                            }
                        }
                    }

                    // Only the label grid is updated here; the bitmap is left unchanged until the
                    // display button is used.
                    MessageBox.Show("Smoothed regions calculated.");
                }
                else
                {
                    MessageBox.Show("De-lineated regions must first be created.");
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Display smoothed fields
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonFieldsDisplay_1_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_newBitmap != null)
                {
                    if (myBoundaries != null)
                    {
                        if (smoothedRegions != null)
                        {
                            for (int x = 0; x < m_newBitmap.Width; x++)
                            {
                                for (int y = 0; y < m_newBitmap.Height; y++)
                                {
                                    // Labels index myBoundaries directly, so the list must still
                                    // hold at least as many boundaries as when labels were
                                    // calculated. SetPixel overwrites the derived bitmap in place.
                                    m_newBitmap.SetPixel(x, y, myBoundaries[smoothedRegions[x, y]].Colour);
                                }
                            }

                            // Setting the image and invalidating makes the picture box repaint
                            // with the recoloured pixels.
                            pictureBoxImageEditor.Image = m_newBitmap;
                            pictureBoxImageEditor.Invalidate();
                            MessageBox.Show("Smoothed regions plotted");
                        }
                        else
                        { MessageBox.Show("Smoothed regions must first be created."); }
                    }
                    else
                    { MessageBox.Show("De-liniated regions must first be created."); }
                }
                else
                { MessageBox.Show("A derived bitmap must be created first."); }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// To assist with debugging
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDisplayColour_Click(object sender, EventArgs e)
        {
            try
            {
                // Non-numeric text, coordinates outside the bitmap or a missing bitmap all throw
                // and end up in the message box.
                int clickPosX = Convert.ToInt32(textBoxClickPosX.Text.Trim());
                int clickPosY = Convert.ToInt32(textBoxClickPosY.Text.Trim());

                var col = m_newBitmap.GetPixel(clickPosX, clickPosY);

                // Colours are read from the derived bitmap, so after the display button runs they
                // are the region colours painted there.
                textBoxBespokeColourR.Text = col.R.ToString();
                textBoxBespokeColourG.Text = col.G.ToString();
                textBoxBespokeColourB.Text = col.B.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
    }
}
