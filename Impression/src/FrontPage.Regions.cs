/*
 * Event handlers on the main form that work on a working copy of the loaded image and on region
 * lists shared between them. Draw All Boundaries locks m_newBitmap and traces colour regions on a
 * worker thread through raw pixel pointers. Each region goes into myBoundaries, its boundary
 * points into myBoundaryF and its interior into myInteriors, one entry per region and always in
 * step. The later handlers (Create New Regions, Display Using Regions, Add Colour Numbers, Remove
 * Narrow Boundaries) read or replace those lists, so Draw All Boundaries has to run first. Every
 * handler catches exceptions and shows the message. Finished images are put into pictureBoxPallet.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MyRegion;


namespace Impression
{
    public partial class FrontPage : Form
    {
        /// <summary>
        /// Replaces colours on the working bitmap. For each selected grid row it reads the RGB in
        /// cells 1 to 3 and scans every pixel with GetPixel, changing each exact match to the
        /// substitute colour. The work is width times height per selected colour.
        /// </summary>
        private void buttonSubstituteColours_Click(object sender, EventArgs e)
        {
            try
            {
                int[] selectedRows = null;
                // getNumberOfSelectedRecords returns a count and fills selectedRows through ref.
                // The loop below reads the first count entries of selectedRows as grid row
                // indices.
                int numberSelected = getNumberOfSelectedRecords(dataGridViewImageContours2, ref selectedRows);
                if (numberSelected > 0)
                {
                    int sr = 255;
                    int sg = 255;
                    int sb = 255;
                    // TryParse writes 0 when it fails, so a blank or non-numeric box is set back
                    // to the 255 above. Values outside 0 to 255 make FromArgb throw.
                    if (!Int32.TryParse(textBoxSubstituteColourR.Text.Trim(), out sr)) sr = 255;
                    if (!Int32.TryParse(textBoxSubstituteColourG.Text.Trim(), out sg)) sg = 255;
                    if (!Int32.TryParse(textBoxSubstituteColourB.Text.Trim(), out sb)) sb = 255;
                    Color substituteColour = Color.FromArgb(sr, sg, sb);
                    // The working bitmap is made as a new Bitmap from m_bitmap on first use. Later
                    // edits build up on m_newBitmap and leave m_bitmap as loaded.
                    if (m_newBitmap == null)
                    {
                        m_newBitmap = new Bitmap(m_bitmap);
                    }
                    for (int iSelected = 0; iSelected < numberSelected; iSelected++)
                    {
                        // Convert.ToInt32 turns a null cell into 0. Text that is not a number
                        // throws FormatException, which the catch below reports.
                        int r = Convert.ToInt32(dataGridViewImageContours2.Rows[selectedRows[iSelected]].Cells[1].Value);
                        int g = Convert.ToInt32(dataGridViewImageContours2.Rows[selectedRows[iSelected]].Cells[2].Value);
                        int b = Convert.ToInt32(dataGridViewImageContours2.Rows[selectedRows[iSelected]].Cells[3].Value);
                        Color boundaryColour = Color.FromArgb(r, g, b);
                        for (int i = 0; i < m_newBitmap.Width; i++)
                        {
                            for (int j = 0; j < m_newBitmap.Height; j++)
                            {
                                Color pixelColour = m_newBitmap.GetPixel(i, j);
                                // Only R, G and B are compared, so a matching pixel of any alpha
                                // is replaced. It becomes opaque, because FromArgb with three
                                // arguments sets alpha to 255.
                                if (pixelColour.R == r && pixelColour.G == g && pixelColour.B == b)
                                {
                                    m_newBitmap.SetPixel(i, j, substituteColour);
                                }
                            }
                        }

                    }
                    // The bitmap is set back on the picture box and invalidated so the control
                    // repaints with the changed pixels.
                    pictureBoxPallet.Image = m_newBitmap;
                    pictureBoxPallet.Invalidate();
                    MessageBox.Show("Colour substituted.");
                }
                else
                {
                    MessageBox.Show("At least one colour must be selected to change");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Draws the typed text onto m_newBitmap with the text box's own font and fore colour, so
        /// the text on the image looks as it does in the box. Nothing here creates m_newBitmap; if
        /// it is still null, Graphics.FromImage throws and the catch shows the message.
        /// </summary>
        private void buttonAddText_Click(object sender, EventArgs e)
        {
            try
            {
                string textToAdd = textBoxTextToAdd.Text.Trim();
                // A blank or non-numeric position box makes Convert.ToInt32 throw before anything
                // is drawn.
                int x = Convert.ToInt32(textBoxClickPosX.Text.Trim());
                int y = Convert.ToInt32(textBoxClickPosY.Text.Trim());
                using (Graphics g = Graphics.FromImage(m_newBitmap))
                {
                    using (Brush b = new SolidBrush(textBoxTextToAdd.ForeColor))
                    {
                        // The point is the top-left corner of the text's layout box, not its
                        // centre.
                        g.DrawString(textToAdd, textBoxTextToAdd.Font, b, new Point(x, y));
                    }

                }
                pictureBoxPallet.Image = m_newBitmap;
                pictureBoxPallet.Invalidate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void buttonGetRegionToManipulate_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Even-odd ray casting. Each edge whose end points straddle the horizontal line through
        /// test is intersected with that line, and the result flips when test lies left of the
        /// crossing. Example: square (0,0),(10,0),(10,10),(0,10) with test (5,5). Two edges cross
        /// y=5, at x=0 and x=10. Only 5 &lt; 10 holds, so there is one flip and the result is true.
        /// </summary>
        private static bool PointInPolygon(List<PointF> boundary, Point test)
        {
            // See https://stackoverflow.com/questions/4243042/c-sharp-point-in-polygon

            bool result = false;
            int bCount = boundary.Count;
            // j starts at the last vertex, so the first pass tests the closing edge from the last
            // point back to the first.
            int i, j = 0;
            for (i = 0, j = bCount - 1; i < bCount; j = i++)
            {
                // The division only runs after the straddle test has passed. The two Y values then
                // differ, so the denominator is never zero.
                if ((boundary[i].Y > test.Y) != (boundary[j].Y > test.Y) &&
                    (test.X < (boundary[j].X - boundary[i].X) * (test.Y - boundary[i].Y) / (boundary[j].Y - boundary[i].Y) + boundary[i].X))
                {
                    result = !result;
                }
            }
            return result;
        }

        /// <summary>
        /// Looks for the newest region whose outline contains imagePoint. Regions are searched from
        /// the end of the list, and the first hit sets iRegion to its index. If nothing contains
        /// the point, it returns false and leaves iRegion as the caller set it. onBoundary is
        /// filled but not read.
        /// </summary>
        private bool pointContainedIn(ref List<MyRegion.MyRegion> myBoundaries, Point imagePoint, ref int iRegion)
        {
            bool isInsideRegion = false;
            for (int i = myBoundaries.Count - 1; i >= 0; i--)
            {
                // An outline of fewer than three points encloses no area, so it is skipped.
                if (myBoundaries[i].Boundary.Count >= 3)
                {
                    bool onBoundary = false;
                    if (MyRegion.PolygonContainment.ContainsPoint(myBoundaries[i].Boundary, imagePoint, out onBoundary))
                    {
                        iRegion = i;
                        return true;
                    }
                }
            }
            return isInsideRegion;
        }

        /// <summary>
        /// Returns the 1-based position of the first grid row whose cells 1 to 3 equal the colour's
        /// R, G and B, or -1 when no row matches. Every row tested must have values in those cells,
        /// because the Value is turned to text before parsing.
        /// </summary>
        private int GetColourIndex(Color colour)
        {
            int colourIndex = -1;
            // The grid's last line is the empty new row, so the loop stops before it.
            for (int i = 0; i < dataGridViewImageContours2.RowCount - 1; i++)
            {
                int red = Convert.ToInt32(dataGridViewImageContours2.Rows[i].Cells[1].Value.ToString());
                int green = Convert.ToInt32(dataGridViewImageContours2.Rows[i].Cells[2].Value.ToString());
                int blue = Convert.ToInt32(dataGridViewImageContours2.Rows[i].Cells[3].Value.ToString());
                if (red == colour.R && green == colour.G && blue == colour.B)
                {
                    // The result is 1-based to match the numbers that Create Synthetic Colours
                    // writes into cell 0. Row 0 gives label 1.
                    colourIndex = i + 1;
                    break;
                }
            }
            return colourIndex;
        }

        /// <summary>
        /// Rebuilds every region from the working bitmap. It reads the bespoke colour and smoothing
        /// level on the UI thread, locks the pixels, runs ProcessRegions on the thread pool, then
        /// unlocks and shows the result. The picture box drops its image first so it does not paint
        /// the bitmap while it is locked and being written.
        /// </summary>
        private async void buttonDrawAllRegionBoundaries_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_newBitmap == null)
                {
                    m_newBitmap = new Bitmap(m_bitmap);
                }
                pictureBoxPallet.Image = null;
                // Fresh lists on each run keep regions from an earlier run out of the scan. The
                // other handlers then read these new lists.
                myBoundaries = new List<MyRegion.MyRegion>();
                myBoundaryF = new List<List<PointF>>();
                myInteriors = new List<List<Point>>();
                // All three bespoke colour boxes must hold numbers from 0 to 255. A blank box
                // throws here, whereas Add Colour Numbers falls back to black.
                Color colorToDraw = Color.FromArgb(Convert.ToInt32(textBoxBespokeColourR.Text.Trim()), Convert.ToInt32(textBoxBespokeColourG.Text.Trim()), Convert.ToInt32(textBoxBespokeColourB.Text.Trim()));
                // A blank smoothing box leaves the level at 0, which skips smoothing in
                // ProcessRegions.
                int smoothingLevel = 0;
                string sl = comboBoxSmoothingLevel.Text.Trim();
                if (!string.IsNullOrWhiteSpace(sl))
                {
                    smoothingLevel = Convert.ToInt32(sl);
                }
                bool useRegionColour = checkBoxUseRegionColour.Checked;
                int width = m_newBitmap.Width;
                int height = m_newBitmap.Height;

                Rectangle rect = new Rectangle(0, 0, width, height);
                // Locking as Format32bppArgb gives four bytes per pixel, in B, G, R, A order,
                // whatever the bitmap's own format. The pointer helpers in ProcessRegions rely on
                // that layout.
                BitmapData bmpData = m_newBitmap.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

                try
                {
                    // Scan0 and Stride are copied into locals so the worker lambda captures plain
                    // values rather than the BitmapData.
                    IntPtr scan0 = bmpData.Scan0;
                    int stride = bmpData.Stride;

                    // The await returns to the UI thread, so UnlockBits and the picture box
                    // updates below run there.
                    await Task.Run(() =>
                    {
                        ProcessRegions(scan0, stride, width, height, smoothingLevel, useRegionColour, colorToDraw);
                    });
                }
                finally
                {
                    // Unlocking in finally means the bitmap is released even if ProcessRegions
                    // throws. The exception then reaches the outer catch.
                    m_newBitmap.UnlockBits(bmpData);
                }

                pictureBoxPallet.Image = m_newBitmap;
                pictureBoxPallet.Invalidate();
                MessageBox.Show("All boundaries drawn.");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Runs on a worker thread and uses basePtr, which is only valid while the caller keeps the
        /// bitmap locked. It seeds a region at pixel (2,2), then visits every pixel column by
        /// column. A pixel starts a new traced region when no region contains it, or when the
        /// newest region that contains it has a different colour. Next it optionally smooths each
        /// region, and finally writes the boundary pixels back into the locked memory.
        /// </summary>
        unsafe private void ProcessRegions(IntPtr scan0, int stride, int width, int height, int smoothingLevel, bool useRegionColour, Color colorToDraw)
        {
            byte* basePtr = (byte*)scan0;

            // Fast pixel access function
            // For direct memory access
            Color GetPixelFast(int x, int y)
            {
                // Each row begins stride bytes after the last, and each pixel takes 4 bytes.
                // Example: with stride 400, pixel (3,2) is at byte 2*400 + 3*4 = 812.
                byte* pixel = basePtr + y * stride + x * 4; // Assuming Format32bppArgb
                return Color.FromArgb(pixel[3], pixel[2], pixel[1], pixel[0]); // BGRA -> ARGB
            }

            // Writes in the same B, G, R, A byte order that GetPixelFast reads. It does no range
            // check, so callers must keep x and y inside the image.
            void SetPixelFast(int x, int y, Color color)
            {
                byte* pixel = basePtr + y * stride + x * 4;
                pixel[0] = color.B;
                pixel[1] = color.G;
                pixel[2] = color.R;
                pixel[3] = color.A;
            }

            // The seed region takes its colour from pixel (2,2), so the image must be at least 3
            // by 3 pixels.
            var region = new MyRegion.MyRegion();
            Point start = new Point(2, 2);
            region.getStartRight(basePtr, stride, width, start);
            region.moveDirection = 0;
            region.Colour = GetPixelFast(2, 2);
            // FindMyRegion starts from Boundary[0], so getStartRight must leave at least one point
            // in Boundary.
            region.FindMyRegion(basePtr, stride, width, height, region.Boundary[0]);

            myBoundaries.Add(region);
            // Interior is a List, so myInteriors holds the same list object as the region. Later
            // in-place changes to one show in the other.
            myInteriors.Add(region.Interior);

            // The points are copied into a new PointF list. myBoundaryF therefore keeps the
            // outline as traced, even if Boundary is changed afterwards.
            List<PointF> boundaryF = new List<PointF>();
            for (int i = 0; i < myBoundaries[0].Boundary.Count; i++)
            {
                boundaryF.Add(myBoundaries[0].Boundary[i]);
            }
            myBoundaryF.Add(boundaryF);

            int step = 1; // To speed up processing, can change to 2 to only read every second pixel - might lead to orphaned singles being overlooked

            // Every pixel that no region found so far contains, or whose innermost containing
            // region has another colour, starts a new region. The regions are searched newest
            // first, and a region is only added after its trace completes, so myBoundaries grows
            // while this loop runs and an enclosed region is found after the one around it.
            for (int xx = 0; xx < width; xx += step)
            {
                for (int yy = 0; yy < height; yy += step)
                {
                    // Process each pixel in the region
                    start = new Point(xx, yy);
                    int iRegion = -1;
                    // The || stops after the first operand when no region contains the pixel, so
                    // myBoundaries[-1] is never read. Both colours come from Color.FromArgb, so !=
                    // compares all four channels, alpha included.
                    if (!pointContainedIn(ref myBoundaries, start, ref iRegion) || myBoundaries[iRegion].Colour != GetPixelFast(xx, yy))
                    {
                        region = new MyRegion.MyRegion();
                        region.Colour = GetPixelFast(xx, yy);
                        region.getStartRight(basePtr, stride, width, start);
                        region.moveDirection = 0;
                        region.FindMyRegion(basePtr, stride, width, height, region.Boundary[0]);
                        myBoundaries.Add(region);
                        myInteriors.Add(region.Interior);

                        // The newest region is at Count - 1, so this copies the outline that was
                        // just traced.
                        boundaryF = new List<PointF>();
                        for (int i = 0; i < myBoundaries[myBoundaries.Count - 1].Boundary.Count; i++)
                        {
                            boundaryF.Add(myBoundaries[myBoundaries.Count - 1].Boundary[i]);
                        }
                        myBoundaryF.Add(boundaryF);
                    }
                }
            }
            // The outlines are smoothed once every region is traced, so the scan above tests
            // each pixel against the outlines as traced.
            if (smoothingLevel != 0)
            {
                foreach (var traced in myBoundaries)
                {
                    // Each region is passed its own Boundary and Interior lists together with the
                    // chosen level.
                    traced.getAmmendedRegion(traced.Boundary, traced.Interior, smoothingLevel);
                }
            }
            // Plot all boundaries
            for (int iRegion = 0; iRegion < myBoundaries.Count; iRegion++)
            {
                for (int i = 0; i < myBoundaries[iRegion].Boundary.Count; i++)
                {
                    int x = myBoundaries[iRegion].Boundary[i].X;
                    int y = myBoundaries[iRegion].Boundary[i].Y;
                    // Outline points outside the image are skipped, because SetPixelFast writes
                    // without checking bounds.
                    if (x >= 0 && x < width && y >= 0 && y < height)
                    {
                        // When the box is checked, each outline is drawn in its own region's
                        // colour. Otherwise it uses the bespoke colour read in the click handler.
                        if (useRegionColour)
                        {
                            SetPixelFast(x, y, myBoundaries[iRegion].Colour);
                        }
                        else if (myBoundaries[iRegion].Boundary.Count >= 0)
                        {
                            SetPixelFast(x, y, colorToDraw);
                        }
                        else
                        {
                            SetPixelFast(x, y, myBoundaries[iRegion].Colour);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Returns the z part of the 2D cross product; its sign tells which side point2 lies on
        /// relative to point1. Example: (1,0) and (0,1) give 1*1 - 0*0 = 1. The product is worked
        /// out in int and then widened to float.
        /// </summary>
        private float myCross_product(Point point1, Point point2)
        {
            return (point1.X * point2.Y - point2.X * point1.Y);
        }

        /// <summary>
        /// Returns the component-wise difference. Example: (5,7) minus (2,3) is (3,4).
        /// </summary>
        private Point point_sub(Point point1, Point point2)
        {
            return new Point(point1.X - point2.X, point1.Y - point2.Y);
        }

        /// <summary>
        /// Decides containment from the nearest boundary vertex alone. It finds the vertex closest
        /// to point by squared distance and returns false if point equals a vertex. Otherwise it
        /// returns true when the cross product of the vectors from point to that vertex and to the
        /// next vertex is zero or positive. boundary must not be empty, since the next index is
        /// taken modulo its count.
        /// </summary>
        private bool PointInPolygon(Point point, List<Point> boundary)
        {
            bool pointIsInRegion = true;
            // The starting squared distance of 10000 means vertices 100 pixels or more away are
            // never chosen. If none is closer, iPoint stays 0.
            float dist = 10000.0F;
            int iPoint = 0;
            int nPoints = 0;
            Point pt1 = new Point();
            Point pt2 = new Point();
            for (int i = 0; i < boundary.Count; i++)
            {
                float d = (float)(Math.Pow(point.X - boundary[i].X, 2) + Math.Pow(point.Y - boundary[i].Y, 2));
                if (d == 0)
                {
                    iPoint = i;
                    pointIsInRegion = false;
                    break;
                }
                if (d < dist)
                {
                    iPoint = i;
                    dist = d;
                }
            }
            if (pointIsInRegion)
            {
                // The modulo wraps from the last vertex to the first. Example: point (0,0),
                // nearest (3,0), next (3,4) gives 3*4 - 3*0 = 12, which is 0 or more, so the point
                // counts as inside.
                nPoints = (iPoint + 1) % boundary.Count;
                pt1 = new Point(boundary[iPoint].X, boundary[iPoint].Y);
                pt2 = new Point(boundary[nPoints].X, boundary[nPoints].Y);
                if (myCross_product(point_sub(pt1, point), point_sub(pt2, point)) >= 0)
                {
                    pointIsInRegion = true;
                }
                else
                {
                    pointIsInRegion = false;
                }
            }
            return pointIsInRegion;
        }

        // Smooth Regions to remove spurious squiggels
        private float[,] BuildAndBlurMask(int iRegion, int noPasses, int avSize, int width, int height)
        {
            float[,] mask = new float[width, height];
            for (int i = 0; i < myInteriors[iRegion].Count; i++)
            {
                mask[myInteriors[iRegion][i].X, myInteriors[iRegion][i].Y] = 1.0F;
            }
            for (int i = 0; i < myBoundaries[iRegion].Boundary.Count; i++)
            {
                mask[myBoundaries[iRegion].Boundary[i].X, myBoundaries[iRegion].Boundary[i].Y] = 1.0F;
            }
            for (int iPass = 0; iPass < noPasses; iPass++) // Repeat to delete spurs
            {
                float[,] tempMask = new float[width, height];
                // Averaging works on non-overlapping avSize by avSize blocks. Each block gets its
                // own mean, so a 3x3 block with 3 set pixels becomes 0.333. The blocks reach the
                // right and bottom edges, where a partial block gets the mean of the pixels it
                // holds.
                for (int i = 0; i < width; i += avSize)
                {
                    // avSize must be at least 1, or i never advances. Example: width 7 and avSize
                    // 3 give blocks at 0, 3 and 6, of widths 3, 3 and 1.
                    int blockWidth = Math.Min(avSize, width - i);
                    for (int j = 0; j < height; j += avSize)
                    {
                        int blockHeight = Math.Min(avSize, height - j);
                        float av = 0.0F;
                        for (int k = 0; k < blockWidth; k++)
                        {
                            for (int l = 0; l < blockHeight; l++)
                            {
                                av += mask[i + k, j + l];
                            }
                        }

                        av = av / (blockWidth * blockHeight);
                        for (int k = 0; k < blockWidth; k++)
                        {
                            for (int l = 0; l < blockHeight; l++)
                            {
                                tempMask[i + k, j + l] = av;
                            }
                        }
                    }
                }
                // Each averaged block is copied back so the next pass reads this pass's result.
                // tempMask is made again each pass, so no values carry over.
                for (int i = 0; i < width; i++)
                {
                    for (int j = 0; j < height; j++)
                    {
                        mask[i, j] = tempMask[i, j];
                    }
                }
            }
            return mask;
        }

        /// <summary>
        /// Paints every region's interior points with that region's colour using SetPixel. Regions
        /// are painted in list order, so a later region overwrites an earlier one where they
        /// overlap. Only m_bitmap and myInteriors are checked against null.
        /// </summary>
        private void buttonDisplayUsingRegions_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_bitmap != null)
                {
                    if (myInteriors != null)
                    {
                        // tempList collects the points inside m_bitmap for one region. It then
                        // replaces that region's list contents in place, so any other holder of
                        // the same list sees the trimmed points. It is cleared again for the next
                        // region.
                        List<Point> tempList = new List<Point>();
                        // myBoundaries and myInteriors are filled together, one entry per region,
                        // so the same index works for both.
                        for (int i = 0; i < myBoundaries.Count; i++)
                        {
                            for (int j = 0; j < myInteriors[i].Count; j++) // Prevents spilling over the edges
                            {
                                int px = myInteriors[i][j].X;
                                int py = myInteriors[i][j].Y;
                                if (px >= 0 && py >= 0 && px < m_bitmap.Width && py < m_bitmap.Height)
                                {
                                    tempList.Add(myInteriors[i][j]);
                                }
                            }
                            myInteriors[i].Clear();
                            myInteriors[i].AddRange(tempList);
                            tempList.Clear();
                        }
                        for (int i = 0; i < myBoundaries.Count; i++) // Plot interiors underneath boundaries
                        {
                            for (int j = 0; j < myInteriors[i].Count; j++)
                            {
                                m_newBitmap.SetPixel(myInteriors[i][j].X, myInteriors[i][j].Y, myBoundaries[i].Colour);
                            }
                        }
                        pictureBoxPallet.Image = m_newBitmap;
                        pictureBoxPallet.Invalidate();
                        MessageBox.Show("All regions plotted");
                    }
                    else
                    {
                        MessageBox.Show("Regions to plot must first be created.");
                    }
                }
                else
                {
                    MessageBox.Show("The underlying image must first be loaded");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds each region's interior from its outline, without reading or writing pixels. For
        /// each region it takes the bounding box of the boundary and tests every integer point in
        /// it with ContainsPoint. It keeps the points that pass and then appends the boundary
        /// points themselves.
        /// </summary>
        unsafe private void CreateNewRegions(IntPtr scan0, int stride, int width, int height)
        {
            byte* basePtr = (byte*)scan0;
            List<List<Point>> interiors = new List<List<Point>>();
            for (int iRegion = 0; iRegion < myBoundaries.Count; iRegion++)
            {
                // Find extent of region
                float maxX = -1;
                // Example: boundary points (2,3), (8,3) and (8,9) give a box from x 2 to 8 and y 3
                // to 9, which is 49 points to test. A region with no boundary points keeps min
                // 100000 and max -1, so its interior stays empty.
                float maxY = -1;
                float minX = 100000.0F;
                float minY = 100000.0F;
                for (int i = 0; i < myBoundaries[iRegion].Boundary.Count; i++)
                {
                    float px = myBoundaries[iRegion].Boundary[i].X;
                    float py = myBoundaries[iRegion].Boundary[i].Y;
                    if (px < minX)
                    {
                        minX = px;
                    }
                    if (py < minY)
                    {
                        minY = py;
                    }
                    if (px > maxX)
                    {
                        maxX = px;
                    }
                    if (py > maxY)
                    {
                        maxY = py;
                    }
                }
                List<Point> interior = new List<Point>();
                for (int i = (int)minX; i <= (int)maxX; i++)
                {
                    for (int j = (int)minY; j <= (int)maxY; j++)
                    {
                        Point testPt = new Point(i, j);
                        bool onBoundary = false;
                        if (MyRegion.PolygonContainment.ContainsPoint(myBoundaries[iRegion].Boundary, testPt, out onBoundary))
                        {
                            interior.Add(testPt);
                        }
                    }
                }
                for (int j = 0; j < myBoundaries[iRegion].Boundary.Count; j++)
                {
                    interior.Add(myBoundaries[iRegion].Boundary[j]);
                }

                interiors.Add(interior);
                // myInteriors is replaced after every region with all the lists built so far. It
                // only holds one list per region once the loop finishes.
                myInteriors.Clear();
                myInteriors.AddRange(interiors);
            }
        }

        /// <summary>
        /// Replaces myInteriors with filled outlines through CreateNewRegions on a worker thread.
        /// Display Using Regions and Add Colour Numbers then use these new interiors. m_newBitmap
        /// must exist, since its size and a pixel lock are taken before the work starts.
        /// </summary>
        private async void buttonCreateNewRegionsFromCurvyBoundaries_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty list means Draw All Boundaries has not produced any regions yet.
                if (myBoundaries.Count > 0)
                {
                    int width = m_newBitmap.Width;
                    int height = m_newBitmap.Height;

                    Rectangle rect = new Rectangle(0, 0, width, height);
                    // The picture box lets go of its picture while the bitmap is locked, as in
                    // Draw All Boundaries, and shows it again once the bitmap is unlocked.
                    Image shownImage = pictureBoxPallet.Image;
                    pictureBoxPallet.Image = null;
                    BitmapData bmpData = m_newBitmap.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

                    try
                    {
                        IntPtr scan0 = bmpData.Scan0;
                        int stride = bmpData.Stride;

                        await Task.Run(() =>
                        {
                            CreateNewRegions(scan0, stride, width, height);
                        });
                    }
                    finally
                    {
                        m_newBitmap.UnlockBits(bmpData);
                        pictureBoxPallet.Image = shownImage;
                    }
                    MessageBox.Show("Curvy regions created.");
                }
                else
                {
                    MessageBox.Show("The regions must first be delineiated");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Writes a number at each region's median point: the 1-based grid row of the region's
        /// colour, or -1 if the colour is not in the grid. The text colour comes from the bespoke
        /// boxes, or black when any box is blank. The font starts at Arial 8 and is made smaller
        /// when the text does not fit the region.
        /// </summary>
        private void buttonAddColourNumbers_Click(object sender, EventArgs e)
        {
            try
            {

                Color textColour = Color.Black;
                if (string.IsNullOrEmpty(textBoxBespokeColourR.Text.Trim()) || 
                    string.IsNullOrEmpty(textBoxBespokeColourG.Text.Trim()) || 
                    string.IsNullOrEmpty(textBoxBespokeColourB.Text.Trim()))
                {
                    textColour = Color.FromArgb(0, 0, 0);
                }
                else
                {
                    textColour = Color.FromArgb(Convert.ToInt32(textBoxBespokeColourR.Text.Trim()), Convert.ToInt32(textBoxBespokeColourG.Text.Trim()), Convert.ToInt32(textBoxBespokeColourB.Text.Trim()));
                }

                if (myBoundaries.Count > 0)
                {
                    // As in GetColourIndex, the last row is taken to be the empty new row, so this
                    // asks for at least one colour row.
                    if (dataGridViewImageContours2.Rows.Count > 1) // Can also include black but not easily-differentiable colours like white in written labels
                    {

                        for (int iRegion = 0; iRegion < myBoundaries.Count; iRegion++)
                        {
                            // A region whose interior list is empty gets no number.
                            if (myInteriors[iRegion].Count != 0)
                            {
                                Color colourToNumerate = myBoundaries[iRegion].Colour;
                                int colourIndex = GetColourIndex(colourToNumerate);
                                string textToPlot = colourIndex.ToString().Trim();
                                float cX = myBoundaries[iRegion].Centroid.X;
                                float cY = myBoundaries[iRegion].Centroid.Y;
                                using (Graphics g = Graphics.FromImage(m_newBitmap))
                                {
                                    using (Brush b = new SolidBrush(textColour))
                                    {
                                        Font fo = new Font("Arial", 8);
                                        SizeF stringSize = g.MeasureString(textToPlot, fo);
                                        float wordWidth = stringSize.Width;
                                        float wordHeight = stringSize.Height;
                                        float minRegionDim = Math.Min(myBoundaries[iRegion].Width, myBoundaries[iRegion].Height);
                                        // The smaller side of the measured text is compared with
                                        // the smaller side of the region. Example: a region 30
                                        // wide and 6 high gives minRegionDim 6. Any font whose
                                        // smaller measured side is above 6 is swapped for the next
                                        // size down, from 8 to 6, then 5, then 4.
                                        if (Math.Min(wordWidth, wordHeight) > minRegionDim)
                                        {
                                            fo.Dispose();
                                            fo = new Font("Arial", 6);
                                            stringSize = g.MeasureString(textToPlot, fo);
                                            wordWidth = stringSize.Width;
                                            wordHeight = stringSize.Height;
                                            if (Math.Min(wordWidth, wordHeight) > minRegionDim)
                                            {
                                                fo.Dispose();
                                                fo = new Font("Arial", 5);
                                                stringSize = g.MeasureString(textToPlot, fo);
                                                wordWidth = stringSize.Width;
                                                wordHeight = stringSize.Height;
                                            }
                                            if (Math.Min(wordWidth, wordHeight) > minRegionDim)
                                            {
                                                fo.Dispose();
                                                fo = new Font("Arial", 4);
                                            }
                                        }

                                        // The label is centred on the region's median point.
                                        cX = myBoundaries[iRegion].Median.X;
                                        float medianY = myBoundaries[iRegion].Median.Y;
                                        float textX = cX - wordWidth / 2;
                                        float textY = medianY - wordHeight / 2;
                                        // The final font is measured again so the edge clamping
                                        // below uses the size actually drawn.
                                        stringSize = g.MeasureString(textToPlot, fo);
                                        // Keeps the text 1 pixel inside the right and bottom
                                        // edges. Example: bitmap width 100, textX 95 and text
                                        // width 10 give 105, which is at least 100, so textX
                                        // becomes 100 - 10 - 1 = 89.
                                        if (textX + stringSize.Width >= m_newBitmap.Width)
                                        {
                                            textX = m_newBitmap.Width - stringSize.Width - 1;
                                        }
                                        if (textY + stringSize.Height >= m_newBitmap.Height)
                                        {
                                            textY = m_newBitmap.Height - stringSize.Height - 1;
                                        }
                                        // These run last, so text larger than the image is pinned
                                        // to the left and top edges.
                                        textX = Math.Max(0, textX);
                                        textY = Math.Max(0, textY);
                                        // The casts to int drop any fractions, which moves the
                                        // text up and left by less than a pixel.
                                        g.DrawString(textToPlot, fo, b, new Point((int)textX, (int)textY));
                                        fo.Dispose();
                                    }
                                }
                            }
                        }
                        pictureBoxPallet.Image = m_newBitmap;
                        pictureBoxPallet.Invalidate();
                        MessageBox.Show("Numbers plotted.");
                    }
                    else
                    {
                        MessageBox.Show("Colours must be provided in the Flexgrid.");
                    }
                }
                else
                {
                    MessageBox.Show("The boundaries must first be numerated.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Redraws the chosen colour contours onto a fresh white image. At least two grid rows must
        /// be selected for the run to start, but the colours passed to Contour come from rows whose
        /// check cell 4 is true. AddContours runs on a worker thread while a label shows that work
        /// is in progress.
        /// </summary>
        private async void buttonBoundariesOnly2_Click(object sender, EventArgs e) // Alternate plot option
        {
            try
            {
                if (m_newBitmap != null)
                {
                    int[] selectedRows = null;
                    int numberSelected = getNumberOfSelectedRecords(dataGridViewImageContours2, ref selectedRows);
                    if (numberSelected > 1)
                    {
                        Color boundaryColour = new Color();
                        if (string.IsNullOrEmpty(textBoxBespokeColourR.Text.Trim()) ||
                            string.IsNullOrEmpty(textBoxBespokeColourG.Text.Trim()) ||
                            string.IsNullOrEmpty(textBoxBespokeColourB.Text.Trim()))
                        {
                            boundaryColour = Color.FromArgb(0, 0, 0);
                        }
                        else
                        {
                            boundaryColour = Color.FromArgb(Convert.ToInt32(textBoxBespokeColourR.Text.Trim()), Convert.ToInt32(textBoxBespokeColourG.Text.Trim()), Convert.ToInt32(textBoxBespokeColourB.Text.Trim()));
                        }

                        labelAddingBoundaries2.Visible = true;
                        // Find the indices of the selected colours
                        List<int> iContourIndices = new List<int>();
                        for (int i = 0; i < dataGridViewImageContours2.Rows.Count; i++)
                        {
                            // Convert.ToBoolean turns a null cell into false, so a row never
                            // checked is left out.
                            if (Convert.ToBoolean(dataGridViewImageContours2.Rows[i].Cells[4].Value))
                            {
                                iContourIndices.Add(i);
                            }
                        }
                        // The working bitmap is replaced with a blank white image the size of
                        // m_ColourIndex, so everything drawn earlier on it is discarded before the
                        // contours are added, and a resized image keeps its size.
                        m_newBitmap = new Bitmap(m_ColourIndex.GetLength(0), m_ColourIndex.GetLength(1));
                        // A new Bitmap starts with every pixel transparent black. This fills it
                        // with opaque white so the contours sit on a white background.
                        for (int i = 0; i < m_newBitmap.Width; i++)
                        {
                            for (int j = 0; j < m_newBitmap.Height; j++)
                            {
                                m_newBitmap.SetPixel(i, j, Color.White);
                            }
                        }
                        // The picture box drops its image while the worker thread draws into
                        // m_newBitmap.
                        pictureBoxPallet.Image = null;

                        Contour contour = new Contour(m_newBitmap.Width, m_newBitmap.Height, iContourIndices, m_ColourIndex, 0);
                        await Task.Run(() =>
                        {
                            // The bitmap is passed by ref, so AddContours can put a different
                            // bitmap in the field. The image shown below is whatever the field
                            // then holds.
                            AddContours(ref m_newBitmap, contour, boundaryColour);
                        });

                        // The stop flag is cleared here so the next run starts with it off.
                        if (m_stopCreation)
                        {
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
                    MessageBox.Show("An appropriate bitmap must first be created.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Clears the grid and fills it with numSteps + 1 colours spread evenly over 0 to 255
        /// cubed. Each spread value is split into red, green and blue by dividing by powers of 255.
        /// Each row gets a 1-based number in cell 0 and its channels in cells 1 to 3. The colours
        /// are also appended to m_colors, which is not cleared here, so repeated runs keep adding
        /// to it.
        /// </summary>
        private void buttonCreateSyntheticColours_Click(object sender, EventArgs e)
        {
            try
            {
                dataGridViewImageContours2.Rows.Clear();
                int red = 0;
                int green = 0;
                int blue = 0;
                int lim1 = 255;
                // With lim1 = 255, lim2 is 16581375, well within int range.
                int lim2 = lim1 * lim1 * lim1;
                int numSteps = 30;
                // Check textbox for total number of colours
                string c = textBoxNumberOfColours2.Text.Trim();
                if (!string.IsNullOrWhiteSpace(c))
                {
                    // The box holds the total number of colours, and the loop runs from 0 to
                    // numSteps inclusive, so numSteps is one less than the total. A value of 1
                    // makes numSteps 0; the divisor is then 1, so the one colour is black.
                    numSteps = Convert.ToInt32(c) - 1;
                }
                for (int i = 0; i <= numSteps; i++)
                {
                    // Example with numSteps 30 and i = 1: 16581375 / 30 truncates to 552712. The
                    // third branch then gives red 552712 / 65025 = 8 and remainder 32512. That
                    // splits into green 127 and blue 127. i = 30 gives exactly lim2, which is red
                    // 255 with green and blue 0, and i = 0 gives black.
                    int index = (int)(((double)i / Math.Max(numSteps, 1)) * lim2);
                    if (index <= lim1)
                    {
                        red = index;
                        green = 0;
                        blue = 0;
                    }
                    else if (index > lim1 && index <= lim1 * lim1)
                    {
                        // Here index is at most 65025, so the quotient j is at most 255.
                        int j = index / lim1;
                        int k = index % lim1;
                        red = j;
                        green = k;
                        blue = 0;
                    }
                    else if (index > lim1 * lim1)
                    {
                        // index never exceeds lim2, so red tops out at 255 and FromArgb stays in
                        // range.
                        int j = index / (lim1 * lim1);
                        int k = index % (lim1 * lim1);
                        red = j;
                        int l = k / lim1;
                        int m = k % lim1;
                        green = l;
                        blue = m;
                    }
                    int rowIndex = dataGridViewImageContours2.Rows.Add();
                    DataGridViewRow row = dataGridViewImageContours2.Rows[rowIndex];
                    row.Cells[0].Value = (i + 1).ToString();
                    row.Cells[1].Value = red.ToString();
                    row.Cells[2].Value = green.ToString();
                    row.Cells[3].Value = blue.ToString();
                    Color newColor = Color.FromArgb(red, green, blue);
                    m_colors.Add(newColor);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Returns the first other region whose outline contains every interior point of iRegion,
        /// or -1 when there is none. With an empty interior the inner loop never runs, so the first
        /// index other than iRegion is returned.
        /// </summary>
        private int isRegionContainedInAnother(int iRegion)
        {
            int containedInRegion = -1;
            for (int i = 0; i < myBoundaries.Count; i++)
            {
                bool onBoundary = false;
                if (i != iRegion)
                {
                    bool containedInTestRegion = true;
                    for (int j = 0; j < myInteriors[iRegion].Count; j++)
                    {
                        if (!MyRegion.PolygonContainment.ContainsPoint(myBoundaries[i].Boundary, myInteriors[iRegion][j], out onBoundary))
                        {
                            containedInTestRegion = false;
                            break;
                        }
                    }
                    if (containedInTestRegion)
                    {
                        containedInRegion = i;
                        break;
                    }
                }
            }
            return containedInRegion;
        }

        /// <summary>
        /// Finds the lowest-numbered region whose boundary holds exactly this point, iRegion's own
        /// boundary included, and sets jStart to the point's position in that boundary. When no
        /// boundary holds it, the result is iRegion and jStart stays -1.
        /// </summary>
        private int getRegionPointIsOnBoundary(Point point, int iRegion, ref int jStart)
        {
            int regionPointIsPartOf = 0;
            bool startPointFound = false;
            jStart = -1;
            for (int i = 0; i < myBoundaries.Count; i++)
            {
                for (int j = 0; j < myBoundaries[i].Boundary.Count; j++)
                {
                    if (point == myBoundaries[i].Boundary[j])
                    {
                        regionPointIsPartOf = i;
                        jStart = j;
                        startPointFound = true;
                        break;
                    }
                }
                if (startPointFound)
                {
                    break;
                }
            }
            if (!startPointFound)
            {
                regionPointIsPartOf = iRegion;
            }
            return regionPointIsPartOf;
        }

        /// <summary>
        /// Returns the value that occurs most often in values, and throws ArgumentException for
        /// null or empty input. Only a strictly higher count replaces the leader, so a tie goes to
        /// whichever tied value the dictionary yields first. Example: {3,1,3,2} gives 3.
        /// </summary>
        public static int MostCommonValue(int[] values)
        {
            if (values == null || values.Length == 0)
            {
                throw new ArgumentException("Array must contain at least one element.");
            }

            Dictionary<int, int> valueCounts = new Dictionary<int, int>();

            // Count occurrences of each value
            foreach (int value in values)
            {
                if (valueCounts.ContainsKey(value))
                {
                    valueCounts[value]++;
                }
                else
                {
                    valueCounts[value] = 1;
                }
            }

            // Determine the most common value
            int mostCommon = values[0];
            int maxCount = 0;

            foreach (var pair in valueCounts)
            {
                if (pair.Value > maxCount)
                {
                    maxCount = pair.Value;
                    mostCommon = pair.Key;
                }
            }
            return mostCommon;
        }

        /// <summary>
        /// Chooses the region that most of iRegion's OuterBoundary points lie on, by majority vote
        /// over getRegionPointIsOnBoundary. A point found on no boundary votes for iRegion itself.
        /// jStart is set to the boundary position stored for the winning region. An empty
        /// OuterBoundary makes MostCommonValue throw.
        /// </summary>
        private int getNeighbouringRegion(int iRegion, ref int jStart)
        {
            // Which neighbouring region is the new interior part of using majority voting
            int neighbouringRegion = iRegion;
            int[] regionPointIsPartOfOuter = new int[myBoundaries[iRegion].OuterBoundary.Count];
            int indexOnBoundary = -1;
            int[] boundaryPointIsPartOfOuter = new int[myBoundaries.Count];
            int[] jStart2 = new int[myBoundaries[iRegion].OuterBoundary.Count];
            for (int i = 0; i < regionPointIsPartOfOuter.Length; i++)
            {
                regionPointIsPartOfOuter[i] = 0;
                jStart2[i] = 0;
            }
            for (int i = 0; i < boundaryPointIsPartOfOuter.Length; i++)
            {
                boundaryPointIsPartOfOuter[i] = 0;
            }
            for (int j = 0; j < myBoundaries[iRegion].OuterBoundary.Count; j++)
            // Find region every boundary point is on
            {
                Point testPt = new Point(myBoundaries[iRegion].OuterBoundary[j].X, myBoundaries[iRegion].OuterBoundary[j].Y);

                regionPointIsPartOfOuter[j] = getRegionPointIsOnBoundary(testPt, iRegion, ref indexOnBoundary);
                // Indexed by region number, each entry keeps the boundary position from the latest
                // outer point that matched that region. A point found on no boundary stores -1
                // under iRegion.
                boundaryPointIsPartOfOuter[regionPointIsPartOfOuter[j]] = indexOnBoundary;
            }
            neighbouringRegion = MostCommonValue(regionPointIsPartOfOuter);
            jStart = boundaryPointIsPartOfOuter[neighbouringRegion];
            return neighbouringRegion;
        }

        /// <summary>
        /// Recolours small or thin regions with the colour of the region most of their outer
        /// boundary lies on. Only the Colour property changes; m_newBitmap's pixels are not
        /// repainted here. Regions are handled in index order, so an orphan may take a colour
        /// already reassigned earlier in the same loop.
        /// </summary>
        private void RemoveNarrowBoundaries(int radix, int orphanSize)
        {

            using (Graphics g = Graphics.FromImage(m_newBitmap))
            {
                string testString = "22";
                using Font fo = new Font("Arial", 5);
                SizeF stringSize = g.MeasureString(testString, fo);
                float minLengthNumbersCanBePlotted = Math.Min(stringSize.Width, stringSize.Height);
            }
            for (int iRegion = 0; iRegion < myBoundaries.Count; iRegion++)
            {
                // Work out whether the region is an 'orphan'
                int regionWidth = (int)(myBoundaries[iRegion].Width / radix);
                // Example with radix 5 and orphanSize 1: a region 9 by 9 scales to 1 by 1, and its
                // larger side 1 is at most 1. A region 12 by 40 scales to 2 by 8, and its smaller
                // side is at most 2. Both count as orphans.
                int regionHeight = (int)(myBoundaries[iRegion].Height / radix);
                if (Math.Max(regionWidth, regionHeight) <= orphanSize ||
                    Math.Min(regionWidth, regionHeight) <= 2)
                {
                    Color colour = myBoundaries[iRegion].Colour;
                    int jStart = -1;
                    // When the vote picks iRegion itself, the colour below is unchanged.
                    int containingRegion = getNeighbouringRegion(iRegion, ref jStart);
                    colour = myBoundaries[containingRegion].Colour;
                    myBoundaries[iRegion].Colour = colour;
                }
            }
        }

        private async void buttonRemoveNarrowBoundaries_Click(object sender, EventArgs e)
        {
            try
            {

                // Get the value in the combobox
                int orphanSize = 1;
                // A blank box keeps orphanSize at 1. Text that is not a number throws, and the
                // catch reports it.
                string orphanSizeStr = comboBoxOrphanSize.Text.Trim();
                if (!string.IsNullOrWhiteSpace(orphanSizeStr))
                {
                    orphanSize = Convert.ToInt32(orphanSizeStr);
                }

                // Get the value in the textbox
                int radix = 5;
                // A blank radix box keeps the divisor at 5.
                string radixStr = textBoxRadix.Text.Trim();
                if (!string.IsNullOrWhiteSpace(radixStr))
                {
                    radix = Convert.ToInt32(radixStr);
                }

                if (myBoundaries.Count > 0)
                {
                    // RemoveNarrowBoundaries runs off the UI thread and opens a Graphics on
                    // m_newBitmap, so the picture box lets go of that bitmap until it is done.
                    pictureBoxPallet.Image = null;
                    // Only region colours change here. Display Using Regions, which paints
                    // interiors with myBoundaries colours, shows the result on the image.
                    await Task.Run(() =>
                    {
                        RemoveNarrowBoundaries(radix, orphanSize);
                    });
                    pictureBoxPallet.Image = m_newBitmap;
                    pictureBoxPallet.Invalidate();
                    MessageBox.Show("Narrow Boundaries removed.");
                }
                else
                {
                    MessageBox.Show("The regions must first be de-lineated.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
