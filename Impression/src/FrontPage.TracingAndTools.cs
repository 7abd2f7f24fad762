/*
 * Finds same-coloured regions in a bitmap, builds and reshapes their outlines, and handles the
 * form's drawing, rotation, reduction, upscaling and palette-colouring actions. A flood fill from
 * a start pixel collects the matching 4-connected pixels. Their outline is traced into an ordered
 * loop of pixel-corner points, which ChaikinSmooth, Simplify and the two Bézier path builders can
 * reshape into a closed GraphicsPath. Mouse handlers convert pointer positions to bitmap pixels
 * through PictureToImageCoordinates and then draw, fill or sample in m_newBitmap, the working
 * image that the reduce, upscale and colouring steps replace and that rotation clears. m_bitmap
 * holds the source those steps read, and rotation turns it in place. Palette work rests on
 * getNearestColourFromPalette and on parallel arrays of palette colours, output colours and
 * selection flags.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace Impression
{
    public partial class FrontPage : Form
    {
        /// <summary>
        /// Collects the 4-connected pixels whose four bytes all equal those of the start pixel,
        /// then outlines them. Each pixel side that borders a non-region pixel or the image edge
        /// becomes a unit edge between integer corner points, and TraceEdges chains those edges
        /// into an ordered corner loop. The start point must lie inside the bitmap, because its
        /// bytes are read before any bounds test.
        /// </summary>
        private static Region FindRegion2(Bitmap bitmap, Point start)
        {
            int width = bitmap.Width;
            int height = bitmap.Height;

            Rectangle rect = new Rectangle(0, 0, width, height);
            // Locking as Format32bppArgb gives four bytes per pixel whatever the bitmap's stored
            // format, and the x * 4 offsets depend on that. The lock is read-only and is released
            // in the finally block even if the fill throws.
            System.Drawing.Imaging.BitmapData data = bitmap.LockBits(
                rect,
                System.Drawing.Imaging.ImageLockMode.ReadOnly,
                System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            unsafe
            {
                try
                {
                    byte* ptr = (byte*)data.Scan0;
                    // Stride is the byte length of one row and can exceed width * 4. Buffer
                    // offsets therefore use stride, while the visited array, which has no row
                    // padding, uses width.
                    int stride = data.Stride;

                    int startIndex = start.Y * stride + start.X * 4;
                    byte targetR = ptr[startIndex];
                    byte targetG = ptr[startIndex + 1];
                    byte targetB = ptr[startIndex + 2];
                    byte targetA = ptr[startIndex + 3];

                    bool[] visited = new bool[width * height];
                    Queue<Point> queue = new Queue<Point>();
                    List<Point> pixels = new List<Point>();

                    queue.Enqueue(start);
                    // Marking a pixel when it is queued rather than when it is dequeued keeps each
                    // pixel from entering the queue twice, so pixels ends up with no duplicates.
                    visited[start.Y * width + start.X] = true;

                    // The four offsets step right, left, down and up. Diagonal neighbours are
                    // never joined, so two same-coloured areas that touch only at a corner stay
                    // separate.
                    int[] dx = { 1, -1, 0, 0 };
                    int[] dy = { 0, 0, 1, -1 };

                    // BFS FLOOD FILL
                    while (queue.Count > 0)
                    {
                        Point p = queue.Dequeue();
                        pixels.Add(p);

                        for (int i = 0; i < 4; i++)
                        {
                            int nx = p.X + dx[i];
                            int ny = p.Y + dy[i];

                            if (nx < 0 || ny < 0 || nx >= width || ny >= height)
                                continue;

                            int index = ny * width + nx;
                            if (visited[index])
                                continue;

                            int ptrIndex = ny * stride + nx * 4;

                            byte r = ptr[ptrIndex];
                            byte g = ptr[ptrIndex + 1];
                            byte b = ptr[ptrIndex + 2];
                            byte a = ptr[ptrIndex + 3];

                            // A neighbour joins only on an exact match of all four bytes, alpha
                            // included, so a difference of one in any channel stops the fill
                            // there.
                            if (r == targetR &&
                                g == targetG &&
                                b == targetB &&
                                a == targetA)
                            {
                                visited[index] = true;
                                queue.Enqueue(new Point(nx, ny));
                            }
                        }
                    }

                    // The hash set makes each neighbour test constant time. Pixel (x, y) is
                    // treated as the unit square with corners (x, y) and (x + 1, y + 1). Only
                    // sides facing a pixel outside the set, including sides beyond the image
                    // border, produce an edge, so a side shared by two region pixels gives none.
                    HashSet<Point> pixelSet = new HashSet<Point>(pixels);
                    List<(Point A, Point B)> edges = new List<(Point, Point)>();

                    foreach (var p in pixels)
                    {
                        int x = p.X;
                        int y = p.Y;

                        // Top edge
                        if (!pixelSet.Contains(new Point(x, y - 1)))
                            edges.Add((new Point(x, y), new Point(x + 1, y)));

                        // Right edge
                        if (!pixelSet.Contains(new Point(x + 1, y)))
                            edges.Add((new Point(x + 1, y), new Point(x + 1, y + 1)));

                        // Bottom edge
                        if (!pixelSet.Contains(new Point(x, y + 1)))
                            edges.Add((new Point(x + 1, y + 1), new Point(x, y + 1)));

                        // Left edge
                        if (!pixelSet.Contains(new Point(x - 1, y)))
                            edges.Add((new Point(x, y + 1), new Point(x, y)));
                    }

                    //  Trace the contour
                    List<Point> contour = TraceEdges(edges);

                    // The returned Region pairs the unordered pixel list with the ordered corner
                    // contour.
                    return new Region(pixels, contour);
                }
                finally
                {
                    bitmap.UnlockBits(data);
                }
            }
        }


        /// <summary>
        /// Chains edges into one ordered list of corner points by repeatedly finding an unused edge
        /// that has either end at the current point, so edge direction does not matter. It removes
        /// edges from the list it is given and stops when it returns to the first point or when
        /// nothing connects. Any other loops, such as hole outlines, stay unused in the list. Each
        /// step scans all remaining edges, so the cost grows with the square of the edge count.
        /// </summary>
        private static List<Point> TraceEdges(List<(Point A, Point B)> edges)
        {
            List<Point> contour = new List<Point>();
            if (edges.Count == 0)
                return contour;

            // Start with first edge
            var current = edges[0];
            // Removing the seed edge first stops the search at its end from matching it again
            // through its B point and walking straight back to its start.
            edges.RemoveAt(0);

            contour.Add(current.A);
            contour.Add(current.B);

            // For a single pixel at (2, 3), the seed gives (2, 3) and (3, 3), and the right and
            // bottom edges add (3, 4) and (2, 4). The left edge then leads back to (2, 3), which
            // ends the trace with four corners.
            Point searchPoint = current.B;

            while (edges.Count > 0)
            {
                int foundIndex = -1;

                // The first match in list order wins. Where two parts of the outline meet at one
                // corner, as with diagonally touching pixels, this choice decides which way the
                // trace turns.
                for (int i = 0; i < edges.Count; i++)
                {
                    if (edges[i].A == searchPoint)
                    {
                        searchPoint = edges[i].B;
                        foundIndex = i;
                        break;
                    }
                    else if (edges[i].B == searchPoint)
                    {
                        searchPoint = edges[i].A;
                        foundIndex = i;
                        break;
                    }
                }

                if (foundIndex == -1)
                    break; // no connecting edge found

                edges.RemoveAt(foundIndex);

                // Reaching contour[0] ends the loop without adding that point again, so the
                // closing point is implicit and the first corner appears once.
                if (searchPoint == contour[0])
                    break; // closed the contour

                contour.Add(searchPoint);
            }

            return contour;
        }

        /// <summary>
        /// Corner-cutting smoothing of a closed polygon. Each pass replaces every side A-B,
        /// including the wrap-around side from the last point to the first, with points one quarter
        /// and three quarters along it, so the point count doubles per pass. With 4 points and the
        /// default 2 iterations the result has 16 points. An empty list comes back empty, and the
        /// input list is only read.
        /// </summary>
        private static List<PointF> ChaikinSmooth(List<PointF> points, int iterations = 2)
        {
            List<PointF> smoothed = new List<PointF>(points);

            for (int iter = 0; iter < iterations; iter++)
            {
                List<PointF> newPoints = new List<PointF>();

                for (int i = 0; i < smoothed.Count; i++)
                {
                    PointF A = smoothed[i];
                    PointF B = smoothed[(i + 1) % smoothed.Count];

                    // Q = 0.75A + 0.25B, R = 0.25A + 0.75B
                    PointF Q = new PointF(0.75f * A.X + 0.25f * B.X, 0.75f * A.Y + 0.25f * B.Y);
                    // For A = (0, 0) and B = (4, 0), Q is (1, 0) and R is (3, 0), so the original
                    // corner points themselves are dropped.
                    PointF R = new PointF(0.25f * A.X + 0.75f * B.X, 0.25f * A.Y + 0.75f * B.Y);

                    newPoints.Add(Q);
                    newPoints.Add(R);
                }

                smoothed = newPoints;
            }

            return smoothed;
        }

        /// <summary>
        /// Builds a closed figure of n cubic Bézier segments, one from each point to the next with
        /// wrap-around. The control points follow the direction from the previous point to the
        /// next, scaled by smoothness. A value of 1/6 gives the same curve as CreateSmoothPath, and
        /// 0 gives straight sides. Fewer than three points yields an empty path.
        /// </summary>
        private static System.Drawing.Drawing2D.GraphicsPath CreateSmoothPath2(List<PointF> points, float smoothness = 0.25f)
        {
            var path = new System.Drawing.Drawing2D.GraphicsPath();
            if (points.Count < 3) return path;

            int n = points.Count;

            for (int i = 0; i < n; i++)
            {
                PointF p0 = points[(i - 1 + n) % n];
                PointF p1 = points[i];
                PointF p2 = points[(i + 1) % n];
                PointF p3 = points[(i + 2) % n];

                // For p0 = (0, 0), p1 = (4, 0), p2 = (4, 4) and the default 0.25, c1 = (4 + 4 *
                // 0.25, 0 + 4 * 0.25) = (5, 1), so the curve leaves p1 heading along the p0-to-p2
                // direction.
                PointF c1 = new PointF(
                    p1.X + (p2.X - p0.X) * smoothness,
                    p1.Y + (p2.Y - p0.Y) * smoothness);

                PointF c2 = new PointF(
                    p2.X - (p3.X - p1.X) * smoothness,
                    p2.Y - (p3.Y - p1.Y) * smoothness);

                // The zero-length line at the first point makes the figure start there. Every
                // later segment begins where the previous one ended, so the segments join into one
                // outline.
                if (i == 0)
                {
                    path.StartFigure();
                    path.AddLine(p1, p1);
                }

                path.AddBezier(p1, c1, c2, p2);
            }

            // CloseFigure joins the end of the last segment, which is points[0] by wrap-around,
            // back to the start.
            path.CloseFigure();
            return path;
        }


        // --- Contour from region ---
        private static List<PointF> GetContour(Region region)
        {
            // Rebuilds the same unit-square outline as FindRegion2 from a region's pixels, but in
            // float coordinates so the result can feed Simplify, ChaikinSmooth and the path
            // builders. The edge rules and the tracing match TraceEdges, with SamePoint used in
            // place of exact equality.
            var pixelSet = new HashSet<Point>(region.Pixels);
            var edges = new List<(PointF A, PointF B)>();

            foreach (var p in region.Pixels)
            {
                int x = p.X, y = p.Y;

                // Top
                if (!pixelSet.Contains(new Point(x, y - 1)))
                    edges.Add((new PointF(x, y), new PointF(x + 1, y)));

                // Right
                if (!pixelSet.Contains(new Point(x + 1, y)))
                    edges.Add((new PointF(x + 1, y), new PointF(x + 1, y + 1)));

                // Bottom
                if (!pixelSet.Contains(new Point(x, y + 1)))
                    edges.Add((new PointF(x + 1, y + 1), new PointF(x, y + 1)));

                // Left
                if (!pixelSet.Contains(new Point(x - 1, y)))
                    edges.Add((new PointF(x, y + 1), new PointF(x, y)));
            }

            // A region with no pixels gives no edges and therefore an empty contour.
            if (edges.Count == 0)
                return new List<PointF>();

            // trace contour like before
            var contour = new List<PointF>();
            // As in TraceEdges, the seed edge is taken out before the search so it cannot be
            // matched again from its own end, and only the first closed loop is followed.
            var current = edges[0];
            contour.Add(current.A);
            contour.Add(current.B);
            edges.RemoveAt(0);
            PointF searchPoint = current.B;

            while (edges.Count > 0)
            {
                int found = -1;
                for (int i = 0; i < edges.Count; i++)
                {
                    if (SamePoint(edges[i].A, searchPoint))
                    {
                        found = i;
                        searchPoint = edges[i].B;
                        break;
                    }
                    else if (SamePoint(edges[i].B, searchPoint))
                    {
                        found = i;
                        searchPoint = edges[i].A;
                        break;
                    }
                }

                if (found == -1) break;
                edges.RemoveAt(found);

                if (SamePoint(searchPoint, contour[0])) break;

                contour.Add(searchPoint);
            }

            return contour;
        }

        /// <summary>
        /// Treats points as equal when both coordinates differ by less than 0.01. The corners here
        /// are whole numbers stored as floats, so this matches exactly the corners that are equal.
        /// </summary>
        private static bool SamePoint(PointF a, PointF b)
        {
            return Math.Abs(a.X - b.X) < 0.01f && Math.Abs(a.Y - b.Y) < 0.01f;
        }

        /// <summary>
        /// Douglas-Peucker simplification: keeps the first and last points, then recursively keeps
        /// the point farthest from each chord while that distance exceeds tolerance, and returns
        /// the kept points in their original order. Lists of fewer than three points come back as
        /// the same list instance. For (0, 0), (1, 0.1), (2, 0) with tolerance 0.5, the middle
        /// point lies 0.1 from the chord and is dropped.
        /// </summary>
        private static List<PointF> Simplify(List<PointF> points, float tolerance)
        {
            if (points.Count < 3)
                return points;

            // keep is indexed like points and is shared by every recursive call; the calls only
            // ever set entries to true.
            bool[] keep = new bool[points.Count];
            keep[0] = true;               // always keep first
            keep[points.Count - 1] = true;  // always keep last

            SimplifyRecursive(points, 0, points.Count - 1, tolerance, keep);

            List<PointF> result = new List<PointF>();
            for (int i = 0; i < points.Count; i++)
                if (keep[i]) result.Add(points[i]);

            return result;
        }

        /// <summary>
        /// Works on the span from first to last, whose end points are already kept; a span with no
        /// interior points returns at once. The farthest point splits the span, and both halves
        /// recurse with that point as a shared end, so for a long curve the recursion depth can
        /// approach the point count.
        /// </summary>
        private static void SimplifyRecursive(List<PointF> points, int first, int last, float tolerance, bool[] keep)
        {
            if (last <= first + 1) return;

            float maxDist = 0;
            int index = -1;
            PointF A = points[first];
            PointF B = points[last];

            for (int i = first + 1; i < last; i++)
            {
                float dist = DistanceToLine(points[i], A, B);
                // Strict greater-than keeps the earliest of equally distant points.
                if (dist > maxDist)
                {
                    maxDist = dist;
                    index = i;
                }
            }

            // When no interior point is farther than tolerance, every interior point of the span
            // stays unkept and is dropped.
            if (maxDist > tolerance)
            {
                keep[index] = true;
                SimplifyRecursive(points, first, index, tolerance, keep);
                SimplifyRecursive(points, index, last, tolerance, keep);
            }
        }

        // Distance from point P to segment AB
        private static float DistanceToLine(PointF p, PointF a, PointF b)
        {
            // Projects p onto the line through a and b and clamps the projection parameter t to
            // 0..1, so points beyond either end measure to the nearer end point. For a = (0, 0)
            // and b = (2, 0), p = (1, 1) gives t = 0.5 and distance 1. p = (3, 1) gives t = 1.5,
            // clamped to 1, and a distance of about 1.414.
            float dx = b.X - a.X;
            float dy = b.Y - a.Y;

            // A zero-length segment would divide by zero below, so it falls back to the plain
            // distance to a.
            if (dx == 0 && dy == 0)
                return Distance(p, a);

            float t = ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / (dx * dx + dy * dy);
            t = Math.Max(0, Math.Min(1, t));

            float projX = a.X + t * dx;
            float projY = a.Y + t * dy;
            return Distance(p, new PointF(projX, projY));
        }

        private static float Distance(PointF a, PointF b)
        {
            float dx = a.X - b.X;
            float dy = a.Y - b.Y;
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// Builds the same closed chain of Bézier segments as CreateSmoothPath2 with the tangent
        /// factor fixed at 1/6, which makes each segment a Catmull-Rom spline piece through
        /// consecutive points. Fewer than three points gives an empty path.
        /// </summary>
        private static System.Drawing.Drawing2D.GraphicsPath CreateSmoothPath(List<PointF> points)
        {
            var path = new System.Drawing.Drawing2D.GraphicsPath();
            if (points.Count < 3)
                return path;

            int n = points.Count;

            // Start at the first point
            path.StartFigure();

            for (int i = 0; i < n; i++)
            {
                PointF p0 = points[(i - 1 + n) % n];
                PointF p1 = points[i];
                PointF p2 = points[(i + 1) % n];
                PointF p3 = points[(i + 2) % n];

                // Calculate control points for Bezier curve
                PointF cp1 = new PointF(
                    p1.X + (p2.X - p0.X) / 6,
                    p1.Y + (p2.Y - p0.Y) / 6);

                PointF cp2 = new PointF(
                    p2.X - (p3.X - p1.X) / 6,
                    p2.Y - (p3.Y - p1.Y) / 6);

                if (i == 0)
                    path.AddLine(p1, p1); // move to first point

                path.AddBezier(p1, cp1, cp2, p2);
            }

            path.CloseFigure(); // closes the contour

            return path;
        }

        /// <summary>
        /// Maps a point in the picture box's client area to a pixel position in its image. No image
        /// gives (-1, -1), and any size mode not handled below, such as CenterImage, returns the
        /// point unchanged. The result is not clamped, so points outside the drawn image can map to
        /// negative or out-of-range pixels.
        /// </summary>
        private static Point PictureToImageCoordinates(PictureBox pictureBox, Point mousePoint)
        {
            if (pictureBox.Image == null)
                return new Point(-1, -1);

            Image img = pictureBox.Image;
            // If the image fits without scaling
            if (pictureBox.SizeMode == PictureBoxSizeMode.Normal ||
                pictureBox.SizeMode == PictureBoxSizeMode.AutoSize)
            {
                return mousePoint; // direct map
            }

            // Multiplying before dividing keeps precision in integer arithmetic: in a 400-wide box
            // showing an 800-wide image, x = 150 maps to 150 * 800 / 400 = 300.
            if (pictureBox.SizeMode == PictureBoxSizeMode.StretchImage)
            {
                // Scale coordinates
                int imgX = mousePoint.X * img.Width / pictureBox.ClientSize.Width;
                int imgY = mousePoint.Y * img.Height / pictureBox.ClientSize.Height;
                return new Point(imgX, imgY);
            }

            if (pictureBox.SizeMode == PictureBoxSizeMode.Zoom)
            {
                // Zoom scales by the smaller of the two box-to-image ratios and centres the
                // result, so the margins must be removed before dividing by the ratio. For a 400 x
                // 300 box and an 800 x 400 image the ratio is 0.5. The image is drawn at 400 x 200
                // with offsets 0 and 50, and the mouse point (100, 150) maps to (200, 200).
                float ratio = Math.Min(
                    (float)pictureBox.ClientSize.Width / img.Width,
                    (float)pictureBox.ClientSize.Height / img.Height);

                int displayedWidth = (int)(img.Width * ratio);
                int displayedHeight = (int)(img.Height * ratio);

                int offsetX = (pictureBox.ClientSize.Width - displayedWidth) / 2;
                int offsetY = (pictureBox.ClientSize.Height - displayedHeight) / 2;

                int imgX = (int)((mousePoint.X - offsetX) / ratio);
                int imgY = (int)((mousePoint.Y - offsetY) / ratio);


                return new Point(imgX, imgY);
            }
            return mousePoint;
        }

        /// <summary>
        /// Performs the same 4-connected flood fill as FindRegion2 but matches only the first three
        /// bytes, so pixels that differ from the start only in the byte at offset 3, which holds
        /// alpha in this format, still join. Its contour is the set of region pixels with at least
        /// one 4-neighbour outside the region or the image. These pixels are listed in fill order
        /// rather than traced into a path.
        /// </summary>
        private static Region FindRegion(Bitmap bitmap, Point start)
        {
            int width = bitmap.Width;
            int height = bitmap.Height;

            Rectangle rect = new Rectangle(0, 0, width, height);
            System.Drawing.Imaging.BitmapData data = bitmap.LockBits(
                rect,
                System.Drawing.Imaging.ImageLockMode.ReadOnly,
                System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            unsafe
            {
                try
                {
                    byte* ptr = (byte*)data.Scan0;
                    int stride = data.Stride;

                    int startIndex = start.Y * stride + start.X * 4;
                    byte targetR = ptr[startIndex];
                    byte targetG = ptr[startIndex + 1];
                    byte targetB = ptr[startIndex + 2];
                    byte targetA = ptr[startIndex + 3];

                    bool[] visited = new bool[width * height];
                    Queue<Point> queue = new Queue<Point>();
                    List<Point> pixels = new List<Point>();

                    queue.Enqueue(start);
                    visited[start.Y * width + start.X] = true;

                    int[] dx = { 1, -1, 0, 0 };
                    int[] dy = { 0, 0, 1, -1 };

                    // BFS FLOOD FILL
                    while (queue.Count > 0)
                    {
                        Point p = queue.Dequeue();
                        pixels.Add(p);

                        for (int i = 0; i < 4; i++)
                        {
                            int nx = p.X + dx[i];
                            int ny = p.Y + dy[i];

                            if (nx < 0 || ny < 0 || nx >= width || ny >= height)
                                continue;

                            int index = ny * width + nx;
                            if (visited[index])
                                continue;

                            int ptrIndex = ny * stride + nx * 4;

                            byte r = ptr[ptrIndex];
                            byte g = ptr[ptrIndex + 1];
                            byte b = ptr[ptrIndex + 2];
                            byte a = ptr[ptrIndex + 3];

                            if (r == targetR && g == targetG && b == targetB)
                            {
                                visited[index] = true;
                                queue.Enqueue(new Point(nx, ny));
                            }
                        }
                    }

                    // find contour
                    HashSet<Point> pixelSet = new HashSet<Point>(pixels);
                    List<Point> contour = new List<Point>();
                    foreach (Point p in pixels)
                    {
                        bool isBoundary = false;

                        for (int i = 0; i < 4; i++) // 4-neighbors
                        {
                            int nx = p.X + dx[i];
                            int ny = p.Y + dy[i];
                            // The image border counts as outside, so a region that touches the
                            // edge has its edge pixels in the contour.
                            if (nx < 0 || ny < 0 || nx >= width || ny >= height || !pixelSet.Contains(new Point(nx, ny)))
                            {
                                isBoundary = true;
                                break;
                            }
                        }

                        if (isBoundary)
                            contour.Add(p);
                    }

                    return new Region(pixels, contour);
                }
                finally
                {
                    bitmap.UnlockBits(data);
                }
            }
        }

        /// <summary>
        /// While isDrawing is set, each move draws a line from lastPoint to the new position into
        /// m_newBitmap and records the position in m_closedCurve, so the stroke and the later fill
        /// share image coordinates. m_newBitmap and lastPoint must be set when drawing starts. Any
        /// exception, such as one from a null bitmap, is shown in a message box.
        /// </summary>
        private void pictureBoxPallet_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (isDrawing)
                {
                    // e.Location is converted to bitmap coordinates, which differ from it
                    // whenever the picture is shown scaled.
                    Point imagePoint = PictureToImageCoordinates(pictureBoxPallet, e.Location);
                    // The Graphics is disposed after each segment, so nothing holds the bitmap
                    // open between mouse events.
                    using (Graphics g = Graphics.FromImage(m_newBitmap))
                    {
                        g.DrawLine(m_drawingPen, lastPoint, imagePoint);

                        m_closedCurve.Add(imagePoint);
                    }

                    // update picturebox
                    pictureBoxPallet.Invalidate();

                    // Advancing lastPoint makes the next move continue the stroke from here.
                    lastPoint = imagePoint;
                }
            }
            catch (Exception sException)
            {
                MessageBox.Show(sException.Message);
            }
        }

        /// <summary>
        /// Releasing the left button ends a stroke and fills the recorded points as a closed
        /// cardinal spline with m_drawingBrush, so the shape closes even if the stroke did not
        /// return to its start. Other buttons, and releases outside a stroke, do nothing.
        /// </summary>
        private void pictureBoxPallet_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    if (isDrawing == true)
                    {
                        isDrawing = false;

                        // Fill closed curve
                        using (Graphics g = Graphics.FromImage(m_newBitmap))
                        {
                            // m_closedCurve is read in full here; nothing in this handler empties
                            // it.
                            PointF[] points = new PointF[m_closedCurve.Count];
                            for (int i = 0; i < m_closedCurve.Count; i++)
                                points[i] = new PointF(m_closedCurve[i].X, m_closedCurve[i].Y);

                            g.FillClosedCurve(m_drawingBrush, points);
                        }

                        // update picturebox
                        pictureBoxPallet.Invalidate();
                    }
                }
            }
            catch (Exception sException)
            {
                MessageBox.Show(sException.Message);
            }
        }

        /// <summary>
        /// Returns the index of the palette entry with the least Euclidean RGB distance to pixel,
        /// ignoring alpha. On ties the earlier entry wins because the test is strict, and an empty
        /// palette gives 0. The starting minimum of 196608 is above the largest possible distance,
        /// about 441.7, so a first entry is always taken. For pixel (10, 10, 10) and a palette of
        /// black then white, the distances are about 17.3 and 425.2, so 0 is returned.
        /// </summary>
        private int getNearestColourFromPalette(Color pixel, Color[] colourPalette)
        {
            double dist_min = 256.0 * 256.0 * 3;
            int closestColour = 0;

            for (int n = 0; n < colourPalette.Length; n++)
            {
                double corr = System.Math.Sqrt(
                        (colourPalette[n].R - pixel.R) * (colourPalette[n].R - pixel.R) +
                        (colourPalette[n].G - pixel.G) * (colourPalette[n].G - pixel.G) +
                        (colourPalette[n].B - pixel.B) * (colourPalette[n].B - pixel.B));
                if (corr < dist_min)
                {
                    closestColour = n;
                    dist_min = corr;
                }
            }

            return closestColour;
        }

        /// <summary>
        /// Classifies every pixel of frame against colourPalette and writes the result into
        /// newFrame and ColourIndex, which must both cover frame's size. colourPalette,
        /// colourPaletteReference and coloursSelected are indexed in parallel: matching uses the
        /// first, the output colour comes from the second, and a 1 in the third marks that index as
        /// selected. Pixels whose nearest entry is unselected become white with index 0.
        /// </summary>
        private void CreateSelectedColoursImage(
           Bitmap frame,
           Color[] colourPalette,
           Color[] colourPaletteReference,
           int[] coloursSelected,
           ref int[,] ColourIndex,
           ref Bitmap newFrame,
           int contourType)
        {
            for (int i = 0; i < frame.Width; i++)
            {
                for (int j = 0; j < frame.Height; j++)
                {
                    // GetPixel and SetPixel are called once per pixel, and each call searches the
                    // whole palette, so the time grows with width times height times palette
                    // length.
                    int closestIndex = getNearestColourFromPalette(frame.GetPixel(i, j), colourPalette);
                    Color closestClr = colourPaletteReference[closestIndex];
                    if (coloursSelected[closestIndex] == 1)
                    {
                        ColourIndex[i, j] = closestIndex;

                        // Under contourType 2, selected pixels are also written white, but their
                        // palette index is still recorded in ColourIndex.
                        if (contourType == 2)
                        {
                            // set white
                            newFrame.SetPixel(i, j, Color.White);
                        }
                        else
                        {
                            newFrame.SetPixel(i, j, closestClr);
                        }
                    }
                    else
                    {
                        ColourIndex[i, j] = 0;
                        // makes white
                        newFrame.SetPixel(i, j, Color.White);
                    }
                }
            }
        }
        /// <summary>
        /// The frame argument is not used. This always works from m_bitmap into m_newBitmap.
        /// </summary>
        private void CreateColouredFrame(
            Bitmap frame,
            Color[] colourPalette,
            Color[] colourPaletteReference,
            int[] coloursSelected,
            Color boundaryColour,
            Contour contour)
        {
            // Passing m_newBitmap by ref lets the callee replace the form's working bitmap with
            // the new copy.
            CreateColouredFrame(
                m_bitmap,
                ref m_newBitmap,
                colourPalette,
                colourPaletteReference,
                coloursSelected,
                boundaryColour,
                contour);
        }

        /// <summary>
        /// Replaces newFrame with a full copy of frame and colours it by palette selection. It then
        /// passes the resulting per-pixel index grid to contour.Update and, for contour types 1 and
        /// 2, hands newFrame to AddContours with boundaryColour. A null frame leaves newFrame as it
        /// was. The index grid must be complete before Update and AddContours run, which is why
        /// they follow CreateSelectedColoursImage.
        /// </summary>
        private void CreateColouredFrame(
            Bitmap frame,
            ref Bitmap newFrame,
            Color[] colourPalette,
            Color[] colourPaletteReference,
            int[] coloursSelected,
            Color boundaryColour,
            Contour contour)
        {
            if (frame != null)
            {
                // Copying frame first gives newFrame the right size for the SetPixel calls; every
                // pixel is then overwritten.
                newFrame = new Bitmap(frame);

                int[,] ColourIndex = new int[frame.Width, frame.Height];

                CreateSelectedColoursImage(
                    frame,
                    colourPalette,
                    colourPaletteReference,
                    coloursSelected,
                    ref ColourIndex,
                    ref newFrame,
                    contour.contourType);

                contour.Update(ColourIndex);

                if ((contour.contourType == 1) || (contour.contourType == 2))
                {
                    AddContours(ref newFrame, contour, boundaryColour);
                }
            }
        }


        /// <summary>
        /// Chooses the encoder from frameFileFormat by exact, case-sensitive comparison that
        /// includes a leading dot. Anything else, such as .jpeg or .PNG, is saved as JPEG. The
        /// format is not taken from pathString, so a file's extension and its contents can differ.
        /// </summary>
        private void CreateFileOnDisk(ref Bitmap newBitmap, string pathString, string frameFileFormat)
        {
            if (frameFileFormat == ".jpg")
            {
                newBitmap.Save(pathString, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            else if (frameFileFormat == ".png")
            {
                newBitmap.Save(pathString, System.Drawing.Imaging.ImageFormat.Png);
            }
            else if (frameFileFormat == ".bmp")
            {
                newBitmap.Save(pathString, System.Drawing.Imaging.ImageFormat.Bmp);
            }
            else if (frameFileFormat == ".tiff")
            {
                newBitmap.Save(pathString, System.Drawing.Imaging.ImageFormat.Tiff);
            }
            else if (frameFileFormat == ".gif")
            {
                newBitmap.Save(pathString, System.Drawing.Imaging.ImageFormat.Gif);
            }
            else
            {
                newBitmap.Save(pathString, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
        }

        /// <summary>
        /// Maps the option text to the contour type read by CreateColouredFrame: 0 for no
        /// boundaries, 1 for areas with boundaries and 2 for boundaries only. Unrecognised text,
        /// including text in a different case, gives 0.
        /// </summary>
        private void getContourType(
            string strContour,
            ref int contourType)
        {
            if (strContour == "WithoutBoundaries")
            {
                contourType = 0;
            }
            else if (strContour == "WithBoundaries")
            {
                contourType = 1;
            }
            else if (strContour == "OnlyBoundaries")
            {
                contourType = 2;
            }
            else
            {
                contourType = 0;
            }
        }

        /// <summary>
        /// Rotates m_bitmap in place according to the combo box text and records the choice in
        /// m_rotateImage as 1 for 90 degrees left, 2 for right and 3 for 180, or 0 when the text
        /// matches none. The picture box is reset and the message is shown even when nothing was
        /// rotated.
        /// </summary>
        private void buttonRotateImage_Click(object sender, System.EventArgs e)
        {
            try
            {
                m_rotateImage = 0;
                if (comboBoxRotationType.Text.Trim() == "Left90")
                {
                    // ROTATE 90 DEGREES LEFT
                    m_rotateImage = 1;
                    // Rotate270FlipNone turns the image 270 degrees clockwise, which is 90 degrees
                    // to the left.
                    m_bitmap.RotateFlip(
                        System.Drawing.RotateFlipType.Rotate270FlipNone);
                }
                if (comboBoxRotationType.Text.Trim() == "Right90")
                {
                    // ROTATE 90 DEGREES RIGHT
                    m_rotateImage = 2;
                    m_bitmap.RotateFlip(
                        System.Drawing.RotateFlipType.Rotate90FlipNone);
                }
                if (comboBoxRotationType.Text.Trim() == "180")
                {
                    // ROTATE 180 DEGREES
                    m_rotateImage = 3;
                    m_bitmap.RotateFlip(
                        System.Drawing.RotateFlipType.Rotate180FlipNone);
                }
                // show updated image at 1:1, and let the jobs after it start afresh from the
                // turned picture rather than an older working copy
                pictureBoxPallet.Image = m_bitmap;
                // The box is resized to the bitmap because a quarter turn swaps its width and
                // height.
                pictureBoxPallet.Width = m_bitmap.Width;
                pictureBoxPallet.Height = m_bitmap.Height;
                m_newBitmap = null;
                pictureBoxPallet.Invalidate();

                MessageBox.Show("Rotation done.");
            }
            catch (Exception sException)
            {
                MessageBox.Show(sException.Message);
            }
        }

        /// <summary>
        /// A left double-click reads the colour under the pointer from the working bitmap into the
        /// three bespoke colour boxes. It first creates m_newBitmap as a copy of m_bitmap when none
        /// exists, and shows it. A point outside the bitmap makes GetPixel throw, and the message
        /// box shows the error.
        /// </summary>
        private void pictureBoxPallet_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    if (m_newBitmap == null)
                        m_newBitmap = new Bitmap(m_bitmap);

                    pictureBoxPallet.Image = m_newBitmap;

                    // The mouse position is converted to the pixel position, which differs from
                    // it while the picture is scaled.
                    Point imagePoint = PictureToImageCoordinates(pictureBoxPallet, e.Location);
                    textBoxBespokeColourR.Text = m_newBitmap.GetPixel(imagePoint.X, imagePoint.Y).R.ToString();
                    textBoxBespokeColourG.Text = m_newBitmap.GetPixel(imagePoint.X, imagePoint.Y).G.ToString();
                    textBoxBespokeColourB.Text = m_newBitmap.GetPixel(imagePoint.X, imagePoint.Y).B.ToString();
                }
            }
            catch (Exception sException)
            {
                MessageBox.Show(sException.Message);
            }
        }


        /// <summary>
        /// Averages the scale x scale block of frame whose top-left pixel is (scale * i, scale *
        /// j), so (i, j) is a pixel of the reduced image; the block must lie inside frame. Integer
        /// division truncates: reds of 10, 11, 12 and 13 in a 2 x 2 block sum to 46 and give 11.
        /// Alpha is not carried over, so the result is opaque.
        /// </summary>
        private Color getNewReducedColour(Bitmap frame, int i, int j, int scale)
        {
            int R = 0, G = 0, B = 0;

            for (int n = 0; n < scale; n++)
            {
                for (int m = 0; m < scale; m++)
                {
                    R += frame.GetPixel(scale * i + n, scale * j + m).R;
                    G += frame.GetPixel(scale * i + n, scale * j + m).G;
                    B += frame.GetPixel(scale * i + n, scale * j + m).B;
                }
            }

            R /= scale * scale;
            G /= scale * scale;
            B /= scale * scale;

            return Color.FromArgb(R, G, B);
        }

        /// <summary>
        /// This is the same block average as getNewReducedColour, then snapped to the nearest
        /// colour in colours.
        /// </summary>
        private Color getNewReducedColourSetColour(
            Bitmap frame,
            int i,
            int j,
            int scale,
            Color[] colours)
        {
            int R = 0, G = 0, B = 0;

            for (int n = 0; n < scale; n++)
            {
                for (int m = 0; m < scale; m++)
                {
                    R += frame.GetPixel(scale * i + n, scale * j + m).R;
                    G += frame.GetPixel(scale * i + n, scale * j + m).G;
                    B += frame.GetPixel(scale * i + n, scale * j + m).B;
                }
            }

            R /= scale * scale;
            G /= scale * scale;
            B /= scale * scale;

            Color clr = Color.FromArgb(R, G, B);

            // colours must not be empty: the nearest-index search returns 0 for an empty list, and
            // the lookup below would then fail.
            int closestIndex = getNearestColourFromPalette(clr, colours);

            return colours[closestIndex];
        }

        /// <summary>
        /// Copies pixel (i, j) of m_bitmap, not of a parameter, into the scale x scale block of
        /// newBitmap that starts at (scale * i, scale * j), enlarging that one pixel by
        /// nearest-neighbour. newBitmap must be at least scale times m_bitmap's size in each
        /// direction. Alpha is dropped.
        /// </summary>
        private void getNewUpscaledColour(int i, int j, int scale, ref Bitmap newBitmap)
        {
            int G = 0;
            int B = 0;

            for (int n = 0; n < scale; n++)
            {
                for (int m = 0; m < scale; m++)
                {
                    byte R = m_bitmap.GetPixel(i, j).R;
                    G = m_bitmap.GetPixel(i, j).G;
                    B = m_bitmap.GetPixel(i, j).B;

                    Color clr = Color.FromArgb(R, G, B);

                    newBitmap.SetPixel(scale * i + n, scale * j + m, clr);
                }
            }
        }

        /// <summary>
        /// The scale is read from the combo box text when a reduce or upscale button is clicked, so
        /// nothing needs to happen when the selection changes.
        /// </summary>
        private void comboBoxReductionscale_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Takes the per-channel midpoint with truncation; for example, reds of 10 and 13 give 11.
        /// Alpha is not carried over, so the result is opaque.
        /// </summary>
        private Color ColorInterpolation(Color colour1, Color colour2)
        {
            int tmpR = (colour1.R + colour2.R) / 2;
            int tmpG = (colour1.G + colour2.G) / 2;
            int tmpB = (colour1.B + colour2.B) / 2;

            return Color.FromArgb(tmpR, tmpG, tmpB);
        }

        /// <summary>
        /// Takes a four-way per-channel average including alpha, truncated; alphas of 255, 0, 0 and
        /// 0 give 63.
        /// </summary>
        private Color ColorInterpolation2(
            Color colour1,
            Color colour2,
            Color colour3,
            Color colour4)
        {
            int tmpA = (colour1.A + colour2.A + colour3.A + colour4.A) / 4;
            int tmpR = (colour1.R + colour2.R + colour3.R + colour4.R) / 4;
            int tmpG = (colour1.G + colour2.G + colour3.G + colour4.G) / 4;
            int tmpB = (colour1.B + colour2.B + colour3.B + colour4.B) / 4;

            return Color.FromArgb(tmpA, tmpR, tmpG, tmpB);
        }

        /// <summary>
        /// Upscales m_bitmap into m_newBitmap using the scale from the combo box, or 1 when its
        /// text is empty, and shows the result at full size. Text that is not a whole number makes
        /// Convert.ToInt32 throw, which ends in the message box. findColoursInVideo fills colours,
        /// and its result picks the variant: true calls UpscaleFrame without the list, false calls
        /// UpscaleFrameSetColour with it.
        /// </summary>
        private void buttonUpscaleImage_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (m_bitmap != null)
                {
                    string tmpString = comboBoxReductionscale.Text.Trim();
                    int scale = 1;
                    if (!string.IsNullOrEmpty(tmpString))
                    {
                        scale = System.Convert.ToInt32(comboBoxReductionscale.Text.Trim());
                    }

                    List<Color> colours = new List<Color>();
                    // extract colours from the image
                    bool restrictColours = findColoursInVideo(ref m_bitmap, ref colours);

                    if (restrictColours == true)
                    {
                        UpscaleFrame(m_bitmap, ref m_newBitmap, scale);
                    }
                    else
                    {
                        UpscaleFrameSetColour(m_bitmap, ref m_newBitmap, scale, colours);
                    }

                    // show updated image
                    pictureBoxPallet.Image = m_newBitmap;
                    pictureBoxPallet.Width = m_newBitmap.Width;
                    pictureBoxPallet.Height = m_newBitmap.Height;
                    pictureBoxPallet.Invalidate();

                    MessageBox.Show("Upscale done.");
                }
                else
                {
                    MessageBox.Show("A file must be supplied.");
                }
            }
            catch (Exception sException)
            {
                MessageBox.Show(sException.Message);
            }
        }

        /// <summary>
        /// Follows the same flow as the upscale handler but goes through ReduceFrame or
        /// ReduceFrameSetColour. The scale is parsed before the null check, so bad text is reported
        /// even when no image is loaded.
        /// </summary>
        private void buttonReduceImage_Click(object sender, System.EventArgs e)
        {
            try
            {
                string tmpString = comboBoxReductionscale.Text.Trim();
                int scale = 1;
                if (!string.IsNullOrEmpty(tmpString))
                {
                    scale = System.Convert.ToInt32(comboBoxReductionscale.Text.Trim());
                }

                if (m_bitmap != null)
                {
                    List<Color> colours = new List<Color>();
                    // extract colours from the image
                    bool restrictColours = findColoursInVideo(ref m_bitmap, ref colours);

                    if (restrictColours == true)
                    {
                        ReduceFrame(m_bitmap, ref m_newBitmap, scale);
                    }
                    else
                    {
                        ReduceFrameSetColour(m_bitmap, ref m_newBitmap, scale, colours);
                    }

                    // show updated image
                    pictureBoxPallet.Image = m_newBitmap;
                    pictureBoxPallet.Width = m_newBitmap.Width;
                    pictureBoxPallet.Height = m_newBitmap.Height;
                    pictureBoxPallet.Invalidate();

                    MessageBox.Show("Reduction done.");
                }
                else
                {
                    MessageBox.Show("A file must be supplied.");
                }
            }
            catch (Exception sException)
            {
                MessageBox.Show(sException.Message);
            }
        }

        /// <summary>
        /// The scale is an exponent: the reduction factor is 2 to the power scale, so scale 0
        /// copies, 1 halves and 3 divides by 8, turning 640 x 480 into 80 x 60. Integer division
        /// drops any right or bottom strip narrower than the factor, such as the last column of a
        /// 641-wide image at factor 2, which keeps every averaged block inside the input. A factor
        /// larger than the image gives a zero size, for which the Bitmap constructor throws.
        /// </summary>
        private void ReduceFrame(Bitmap inputFrame, ref Bitmap reducedFrame, int scale)
        {
            int scaleFactor = (int)System.Math.Pow(2, scale);

            int reducedWidth = inputFrame.Width / scaleFactor;
            int reducedHeight = inputFrame.Height / scaleFactor;

            reducedFrame = new Bitmap(reducedWidth, reducedHeight);

            for (int i = 0; i < reducedWidth; i++)
            {
                for (int j = 0; j < reducedHeight; j++)
                {
                    Color clr = getNewReducedColour(inputFrame, i, j, scaleFactor);

                    reducedFrame.SetPixel(i, j, clr);
                }
            }
        }
    }
}
