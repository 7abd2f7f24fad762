/*
 * Traces the outline of one uniformly coloured area of a 32-bit pixel buffer and derives
 * measurements from it. The getStart methods walk from a seed pixel to the area's edge and append
 * a boundary point. FindMyRegion then calls moveAlongEdge repeatedly. Each call walks one straight
 * run in the shared moveDirection, appends boundary and outer-neighbour points, and turns, until
 * the last boundary point equals m_Boundary[0]. establishRegionParameters then uses the closed
 * boundary to fill the bounding box, interior pixels, centroid, centroid distances and median.
 * Pointer methods read pixels through PixelsEqual, the Bitmap variants use GetPixel, and two
 * nested static classes smooth a point list or reduce it to corners.
 */
using System.Collections.Generic;
using System;
using System.Drawing;

namespace MyRegion
{
    /// <summary>
    /// A region is an area of an image where the colour is uniform.
    /// An image is split up into regions. Each region has a separate colour.
    /// This class MyRegion represents one of the regions in the image.
    /// Each region, fundamentally, has an outer boundary represented by a list of boundary points.
    /// Each region, also fundamentally, has some interior points represented by a list of interior points.
    /// Each region has also got a colour and a colour index.
    /// There are several derived attributes of the class,
    ///     such as the height, width, centroid (Centroid), Median, Mode, max distance from centroid and min distance from centroid,
    ///     the extremities of the region (maximum x, minimum x, maximum y, minimum y) and the radix index of the region.
    /// </summary>
    public class MyRegion
    {
        /// <summary>
        /// Creates the three point lists empty, since every other member only appends to them; a
        /// new instance also starts with moveDirection 0, the int default.
        /// </summary>
        public MyRegion()
        {
            m_Boundary = new List<Point>();
            m_OuterBoundary = new List<Point>();
            m_Interior = new List<Point>();
        }

        private bool PointInPolygon(Point point, List<Point> boundary)
        {
            // returns false if the point coincides with a vertex of the polygon.  Otherwise it returns whether the
            // vectors from the point to the closest vertex and to the vertex after it are in anti-clockwise order
            bool result = true;

            // Only vertices closer than 100 pixels (squared distance below 10000) can replace
            // index 0; if no vertex is that close, vertex 0 and its successor are used for the
            // orientation test.
            float smallestDistanceSquared = 10000.0f;

            // Find the closest vertex
            int indexOfClosestVertex = 0;

            int indexOfClosestVertexNext = 0;
            Point p1 = new Point(0, 0);
            Point p2 = new Point(0, 0);

            for (int k = 0; k < boundary.Count; k++)
            {
                // The squared distance is exactly zero only when the point sits on a vertex, which
                // makes the result false and ends the search early.
                float distanceSquared = (float)(Math.Pow(point.X - boundary[k].X, 2) + Math.Pow(point.Y - boundary[k].Y, 2));
                if (distanceSquared == 0)
                {
                    // point coincides with a vertex
                    indexOfClosestVertex = k;
                    result = false;
                    break;
                }

                if (distanceSquared < smallestDistanceSquared)
                {
                    indexOfClosestVertex = k;
                    smallestDistanceSquared = distanceSquared;
                }
            }

            if (result == true)
            {
                // Wraps so the last vertex pairs with the first. With an empty boundary the loop
                // never runs, and this modulo by zero throws DivideByZeroException.
                indexOfClosestVertexNext = (indexOfClosestVertex + 1) % boundary.Count;

                p1 = new Point(boundary[indexOfClosestVertex].X, boundary[indexOfClosestVertex].Y);
                p2 = new Point(boundary[indexOfClosestVertexNext].X, boundary[indexOfClosestVertexNext].Y);

                // Example: point (0,0), p1 (1,0), p2 (0,1) gives 1×1 − 0×0 = 1, so true; swapping
                // p1 and p2 gives −1 and false. A zero result, with the point collinear with both
                // vertices, counts as inside.
                if (myCross_product(point_sub(p1, point), point_sub(p2, point)) >= 0)
                {
                    result = true; // point is inside polygon
                }
                else
                {
                    result = false; // point is outside polygon
                }
            }

            return result;
        }

        // gets the highest and lowest x and y coordinate in a list of points
        public void getExtremities(List<Point> points, ref float maxX, ref float minX, ref float maxY, ref float minY)
        {
            // The incoming ref values are overwritten before the scan, so a caller's starting
            // values have no effect. With an empty list the minimums stay float.MaxValue and the
            // maximums float.MinValue.
            minX = float.MaxValue;
            minY = float.MaxValue;
            maxX = float.MinValue;
            maxY = float.MinValue;
            for (int i = 0; i < points.Count; i++)
            {
                if (points[i].X < minX) minX = points[i].X;
                if (points[i].X > maxX) maxX = points[i].X;
                if (points[i].Y < minY) minY = points[i].Y;
                if (points[i].Y > maxY) maxY = points[i].Y;
            }
        }

        /// <summary>
        /// Must run after the boundary trace: it reads m_Boundary for the bounding box, then fills
        /// m_Interior and the statistics built from it. m_Interior is appended to and not cleared
        /// here, so a second call adds every interior pixel again and shifts the centroid,
        /// distances and median.
        /// </summary>
        public void establishRegionParameters()
        {
            // These starting values are replaced inside getExtremities, which resets its ref
            // arguments before scanning.
            float maxRegionX = -1.0f;
            float maxRegionY = -1.0f;
            float minRegionX = 100000.0f;
            float minRegionY = 100000.0f;
            getExtremities(m_Boundary, ref maxRegionX, ref minRegionX, ref maxRegionY, ref minRegionY);
            m_maxRegionX = maxRegionX;
            m_maxRegionY = maxRegionY;
            m_minRegionX = minRegionX;
            m_minRegionY = minRegionY;

            // The +1 counts pixels inclusively: a boundary spanning X 3 to 7 gives width 5, not 4.
            m_width = m_maxRegionX - m_minRegionX + 1.0f;
            m_height = m_maxRegionY - m_minRegionY + 1.0f;

            // we now have the outer boundary of the region.
            // The next step is to determine all of the interior points
            for (int i = (int)minRegionX; i <= (int)maxRegionX; i++)
            {
                for (int j = (int)minRegionY; j <= (int)maxRegionY; j++)
                {
                    Point pointToTest = new Point(i, j);

                    bool onBoundary;
                    // Every pixel of the bounding box is tested against the traced boundary; those
                    // PolygonContainment accepts become interior points, and onBoundary is not
                    // consulted. The work grows with the box's width × height.
                    if (PolygonContainment.ContainsPoint(Boundary,pointToTest, out onBoundary))
                    {
                        m_Interior.Add(pointToTest);
                    }
                }
            }

            // the centroid is the average of all of the interior points
            m_Centroid = new PointF(0, 0);
            for (int i = 0; i < m_Interior.Count; i++)
            {
                m_Centroid.X += m_Interior[i].X;
                m_Centroid.Y += m_Interior[i].Y;
            }

            // With no interior points this is 0/0 in float arithmetic, which yields NaN rather
            // than an exception.
            m_Centroid.X /= m_Interior.Count;
            m_Centroid.Y /= m_Interior.Count;

            // compute the minimum and maximum distance from the centroid
            m_maxDistanceFromCentroid = -1.0f;
            m_minDistanceFromCentroid = 100000.0f;
            // Distances are Euclidean, in pixels, from each interior pixel to the centroid. With
            // an empty interior both values keep their starting −1 and 100000.
            for (int i = 0; i < m_Interior.Count; i++)
            {
                float distance = (float)Math.Sqrt(Math.Pow(m_Interior[i].X - m_Centroid.X, 2) + Math.Pow(m_Interior[i].Y - m_Centroid.Y, 2));
                if (distance > m_maxDistanceFromCentroid) m_maxDistanceFromCentroid = distance;
                if (distance < m_minDistanceFromCentroid) m_minDistanceFromCentroid = distance;
            }

            // compute the median
            float[] xpositions = new float[m_Interior.Count];
            float[] ypositions = new float[m_Interior.Count];
            for (int i = 0; i < m_Interior.Count; i++)
            {
                xpositions[i] = m_Interior[i].X;
                ypositions[i] = m_Interior[i].Y;
            }
            // X and Y are sorted separately, so the median is a per-axis value and need not be an
            // interior pixel itself.
            Array.Sort(xpositions);
            Array.Sort(ypositions);

            // Index Length/2 picks the upper middle for even counts: sorted X values 2, 3, 5, 9
            // give index 2 and Median.X = 5. An empty interior indexes an empty array here and
            // throws IndexOutOfRangeException.
            m_Median.X = xpositions[xpositions.Length / 2];
            m_Median.Y = ypositions[ypositions.Length / 2];
        }

        /// <summary>
        /// Traces the boundary run by run. Each moveAlongEdge call walks one straight run from
        /// midRunStart in the current moveDirection and turns, and the next run starts from the
        /// last appended boundary point. Closure means more than four points with the last equal to
        /// m_Boundary[0], so the first point, usually placed by a getStart method, is the one the
        /// trace must return to.
        /// </summary>
        unsafe public void FindMyRegion(byte* basePtr, int stride, int width, int height, Point startPoint)
        {
            bool done;
            Point midRunStart = new Point(startPoint.X, startPoint.Y);
            done = false;

            // A cap of width × height calls bounds the loop when the trace never returns to its
            // first point. Exceeding it throws and leaves the boundary lists as filled so far.
            int iterCount = 0;                 // user-level safety cap
            int iterMax = width * height;     // default: width × height

            do
            {

                done = moveAlongEdge(basePtr, stride, width, height, midRunStart);

                if (!done)
                {
                    // If a run appended nothing, for example because it met the image end and only
                    // turned, the next run restarts from the same last point in the new direction.
                    // An empty m_Boundary here throws ArgumentOutOfRangeException.
                    midRunStart = m_Boundary[m_Boundary.Count - 1];
                }
                else
                {
                    // Runs only once, on the call that closes the boundary, so the statistics see
                    // the complete outline.
                    establishRegionParameters();
                }
                iterCount++;
                if (iterCount > iterMax)
                    throw new InvalidOperationException($"FindMyRegion failed to close after {iterCount} iterations, starting near ({startPoint.X},{startPoint.Y}) — likely 1-pixel-edge trace oscillation.");

            } while (!(done));

        }

        private float dot_product(Point point1, Point point2)
        {
            return (point1.X * point2.X + point1.Y * point2.Y);
        }

        /// <summary>
        /// Example: (1,0) and (0,1) give 1, and the reverse order gives −1; PointInPolygon uses the
        /// sign as its orientation test.
        /// </summary>
        private float myCross_product(Point point1, Point point2)
        {

            return (point1.X * point2.Y - point2.X * point1.Y); // myCross_product   Z-component of cross-product
        }

        /// <summary>
        /// Component-wise point1 − point2; PointInPolygon uses it to form vectors from the test
        /// point to two vertices.
        /// </summary>
        private Point point_sub(Point point1, Point point2)
        {
            return (new Point(point1.X - point2.X, point1.Y - point2.Y));
        }

        private Point point_add(Point point1, Point point2)
        {
            return (new Point(point1.X + point2.X, point1.Y + point2.Y));
        }

        /// <summary>
        /// Returns the live list, not a copy, so changes made by a caller show up in later
        /// computations.
        /// </summary>
        public List<Point> Interior  // property
        {
            get { return m_Interior; }
        }

        /// <summary>
        /// Live trace list, also read by establishRegionParameters through this property for
        /// interior testing.
        /// </summary>
        public List<Point> Boundary  // property
        {
            get { return m_Boundary; }
        }

        /// <summary>
        /// Filled during the trace with pixels on the right-hand side of each run plus the ahead
        /// pixel at corners. Entries repeat where consecutive steps add the same neighbour.
        /// </summary>
        public List<Point> OuterBoundary  // property
        {
            get { return m_OuterBoundary; }
        }

        public Color Colour  // property
        {
            get { return m_Colour; }
            set { m_Colour = value; }
        }

        public int ColourIndex  // property
        {
            get { return m_ColourIndex; }
            set { m_ColourIndex = value; }
        }

        /// <summary>
        /// Set by establishRegionParameters as the mean of the interior pixels; NaN on both axes
        /// when the interior is empty.
        /// </summary>
        public PointF Centroid  // property
        {
            get { return m_Centroid; }
            set { m_Centroid = value; }
        }

        public PointF Mode  // property
        {
            get { return m_Mode; }
            set { m_Mode = value; }
        }

        public PointF Median  // property
        {
            get { return m_Median; }
            set { m_Median = value; }
        }

        /// <summary>
        /// Inclusive pixel count between the boundary's extreme X values, stored as float.
        /// </summary>
        public float Width // property
        {
            get { return m_width; }
            set { m_width = value; }
        }

        public float Height // property
        {
            get { return m_height; }
            set { m_height = value; }
        }

        public float MaxRegionX // property
        {
            get { return m_maxRegionX; }
            set { m_maxRegionX = value; }
        }

        public float MinRegionX // property
        {
            get { return m_minRegionX; }
            set { m_minRegionX = value; }
        }

        /// <summary>
        /// Largest Euclidean distance from an interior pixel to the centroid, or −1 when the
        /// interior is empty.
        /// </summary>
        public float MaxDistanceFromCentroid // property
        {
            get { return m_maxDistanceFromCentroid; }
            set { m_maxDistanceFromCentroid = value; }
        }

        public float MinRegionY // property
        {
            get { return m_minRegionY; }
            set { m_minRegionY = value; }
        }

        public float MaxRegionY // property
        {
            get { return m_maxRegionY; }
            set { m_maxRegionY = value; }
        }

        public float minDistanceFromCentroid // property
        {
            get { return m_minDistanceFromCentroid; }
            set { m_minDistanceFromCentroid = value; }
        }

        public int Radix  // property
        {
            get { return myRadix; }
            set { myRadix = value; }
        }

        public int StartDirectionForBoundary // property
        {
            get { return m_startDirectionForBoundary; }
            set { m_startDirectionForBoundary = value; }
        }


        /// <summary>
        /// Shared travel direction read by every run helper: 0 steps Y−1, 1 steps X+1, 2 steps X−1,
        /// 3 steps Y+1. Set it before FindMyRegion, since the first run uses whatever value is
        /// here.
        /// </summary>
        public int moveDirection // property
        {
            get { return m_moveDirection; }
            set { m_moveDirection = value; }
        }

        /// <summary>
        /// Clockwise turn with Y growing downward: 0→1→3→2→0, so Y−1 becomes X+1, X+1 becomes Y+1,
        /// and so on. Values outside 0–3 are left unchanged.
        /// </summary>
        private void updateMoveDirectionRight()
        {
            switch (moveDirection)
            {
                case 0: moveDirection = 1; break;
                case 1: moveDirection = 3; break;
                case 2: moveDirection = 0; break;
                case 3: moveDirection = 2; break;
            }
        }

        /// <summary>
        /// Reverse turn of updateMoveDirectionRight, 0→2→3→1→0, so Y−1 becomes X−1 and X−1 becomes
        /// Y+1. moveAlongEdge turns this way at every stop except the UpAndRight case.
        /// </summary>
        private void updateMoveDirection()
        {
            switch (moveDirection)
            {
                case 0: moveDirection = 2; break;
                case 1: moveDirection = 0; break;
                case 2: moveDirection = 3; break;
                case 3: moveDirection = 1; break;
            }
        }

        /// <summary>
        /// Checks whether the neighbour on the run's right-hand side lies outside the image: X+1
        /// for direction 0, Y+1 for 1, Y−1 for 2, X−1 for 3. That coordinate stays fixed along a
        /// run, so the answer does not depend on i. Any value other than 0–2 is handled as 3.
        /// </summary>
        private bool BeyondEdge(int width, int height, int moveDirection, Point startPoint, int i)
        {
            bool result = false;

            if (moveDirection == 0)
            {
                if ((startPoint.X + 1) >= width)
                {
                    result = true;
                }
            }
            else if (moveDirection == 1)
            {
                if ((startPoint.Y + 1) >= height)
                {
                    result = true;
                }
            }
            else if (moveDirection == 2)
            {
                if ((startPoint.Y - 1) < 0)
                {
                    result = true;
                }
            }
            else
            {
                if ((startPoint.X - 1) < 0)
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// True when the next step, i+1 pixels from startPoint along the run, would leave the
        /// image. Example: direction 0 from (4,2) with i = 2 tests 2−2−1 = −1 &lt; 0, so the run
        /// ends at Y 0.
        /// </summary>
        private bool ReachedTop(int width, int height, int moveDirection, Point startPoint, int i)
        {
            bool result = false;

            if (moveDirection == 0)
            {
                if ((startPoint.Y - i - 1) < 0)
                {
                    result = true;
                }
            }
            else if (moveDirection == 1)
            {
                if ((startPoint.X + i + 1) >= width)
                {
                    result = true;
                }
            }
            else if (moveDirection == 2)
            {
                if ((startPoint.X - i - 1) < 0)
                {
                    result = true;
                }
            }
            else
            {
                if ((startPoint.Y + i + 1) >= height)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Compares the pixel one step ahead with its own right-hand neighbour; equal colours mean
        /// the area continues sideways beyond the run at that point, which moveAlongEdge treats as
        /// a turning place.
        /// </summary>
        unsafe private bool isSameColourBranch(byte* basePtr, int stride, Point startPoint, int i)
        {
            bool result = false;

            if (moveDirection == 0)
            {
                if (PixelsEqual(basePtr, stride, startPoint.X, startPoint.Y - i - 1, startPoint.X + 1, startPoint.Y - i - 1))
                {
                    result = true;
                }
            }
            else if (moveDirection == 2)
            {
                if (PixelsEqual(basePtr, stride, startPoint.X - i - 1, startPoint.Y, startPoint.X - i - 1, startPoint.Y - 1))
                {
                    result = true;
                }
            }
            else if (moveDirection == 1)
            {
                if (PixelsEqual(basePtr, stride, startPoint.X + i + 1, startPoint.Y, startPoint.X + i + 1, startPoint.Y + 1))
                {
                    result = true;
                }
            }
            else if (moveDirection == 3)
            {
                if (PixelsEqual(basePtr, stride, startPoint.X, startPoint.Y + i + 1, startPoint.X - 1, startPoint.Y + i + 1))
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Bitmap.GetPixel form of isSameColourBranch, comparing Color values instead of raw bytes;
        /// moveAlongEdge calls the pointer forms.
        /// </summary>
        private bool isSameColourBranch2(ref Bitmap bitmap, Point startPoint, int i)
        {
            bool result = false;

            if (moveDirection == 0)
            {
                if (bitmap.GetPixel(startPoint.X, startPoint.Y - i - 1) == bitmap.GetPixel(startPoint.X + 1, startPoint.Y - i - 1))
                {
                    result = true;
                }
            }
            else if (moveDirection == 2)
            {
                if (bitmap.GetPixel(startPoint.X - i - 1, startPoint.Y) == bitmap.GetPixel(startPoint.X - i - 1, startPoint.Y - 1))
                {
                    result = true;
                }
            }
            else if (moveDirection == 1)
            {
                if (bitmap.GetPixel(startPoint.X + i + 1, startPoint.Y) == bitmap.GetPixel(startPoint.X + i + 1, startPoint.Y + 1))
                {
                    result = true;
                }
            }
            else if (moveDirection == 3)
            {
                if (bitmap.GetPixel(startPoint.X, startPoint.Y + i + 1) == bitmap.GetPixel(startPoint.X - 1, startPoint.Y + i + 1))
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// True when the current pixel, i along the run, differs in any byte from the next one
        /// ahead. This is the same comparison as isPointAheadDifferent, used by moveAlongEdge when
        /// the right-hand neighbour is outside the image.
        /// </summary>
        unsafe private bool isJunctureOfTwoEdges(byte* basePtr, int stride, Point startPoint, int i)
        {
            bool result = false;

            if (moveDirection == 0)
            {

                if (!PixelsEqual(basePtr, stride, startPoint.X, startPoint.Y - i, startPoint.X, startPoint.Y - i - 1))
                {
                    result = true;
                }
            }
            else if (moveDirection == 2)
            {
                if (!PixelsEqual(basePtr, stride, startPoint.X - i, startPoint.Y, startPoint.X - i - 1, startPoint.Y))
                {
                    result = true;
                }

            }
            else if (moveDirection == 1)
            {
                if (!PixelsEqual(basePtr, stride, startPoint.X + i, startPoint.Y, startPoint.X + i + 1, startPoint.Y))
                {
                    result = true;
                }
            }
            else if (moveDirection == 3)
            {
                if (!PixelsEqual(basePtr, stride, startPoint.X, startPoint.Y + i, startPoint.X, startPoint.Y + i + 1))
                {
                    result = true;
                }
            }

            return result;
        }


        /// <summary>
        /// GetPixel form of isJunctureOfTwoEdges, with the same offsets per direction.
        /// </summary>
        private bool isJunctureOfTwoEdges2(ref Bitmap bitmap, Point startPoint, int i)
        {
            bool result = false;

            if (moveDirection == 0)
            {

                if (bitmap.GetPixel(startPoint.X, startPoint.Y - i) != bitmap.GetPixel(startPoint.X, startPoint.Y - i - 1))
                {
                    result = true;
                }
            }
            else if (moveDirection == 2)
            {
                if (bitmap.GetPixel(startPoint.X - i, startPoint.Y) != bitmap.GetPixel(startPoint.X - i - 1, startPoint.Y))
                {
                    result = true;
                }

            }
            else if (moveDirection == 1)
            {
                if (bitmap.GetPixel(startPoint.X + i, startPoint.Y) != bitmap.GetPixel(startPoint.X + i + 1, startPoint.Y))
                {
                    result = true;
                }
            }
            else if (moveDirection == 3)
            {
                if (bitmap.GetPixel(startPoint.X, startPoint.Y + i) != bitmap.GetPixel(startPoint.X, startPoint.Y + i + 1))
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Compares the current pixel with the diagonal pixel ahead and to the right; for direction
        /// 0 that is (X, Y−i) against (X+1, Y−i−1). In moveAlongEdge, equality moves the trace onto
        /// the ahead pixel and turns it right.
        /// </summary>
        unsafe private bool UpAndRight(byte* basePtr, int stride, Point startPoint, int i)
        {
            bool result = false;

            if (moveDirection == 0)
            {
                if (PixelsEqual(basePtr, stride, startPoint.X, startPoint.Y - i, startPoint.X + 1, startPoint.Y - i - 1))
                {
                    result = true;
                }
            }
            else if (moveDirection == 1)
            {
                if (PixelsEqual(basePtr, stride, startPoint.X + i, startPoint.Y, startPoint.X + i + 1, startPoint.Y + 1))
                {
                    result = true;
                }
            }
            else if (moveDirection == 2)
            {
                if (PixelsEqual(basePtr, stride, startPoint.X - i, startPoint.Y, startPoint.X - i - 1, startPoint.Y - 1))
                {
                    result = true;
                }
            }
            else if (moveDirection == 3)
            {
                if (PixelsEqual(basePtr, stride, startPoint.X, startPoint.Y + i, startPoint.X - 1, startPoint.Y + i + 1))
                {
                    result = true;
                }
            }
            return result;

        }

        /// <summary>
        /// GetPixel form of UpAndRight, with the same offsets per direction.
        /// </summary>
        private bool UpAndRight2(ref Bitmap bitmap, Point startPoint, int i)
        {
            bool result = false;

            if (moveDirection == 0)
            {
                if (bitmap.GetPixel(startPoint.X, startPoint.Y - i) == bitmap.GetPixel(startPoint.X + 1, startPoint.Y - i - 1))
                {
                    result = true;
                }
            }
            else if (moveDirection == 1)
            {
                if (bitmap.GetPixel(startPoint.X + i, startPoint.Y) == bitmap.GetPixel(startPoint.X + i + 1, startPoint.Y + 1))
                {
                    result = true;
                }
            }
            else if (moveDirection == 2)
            {
                if (bitmap.GetPixel(startPoint.X - i, startPoint.Y) == bitmap.GetPixel(startPoint.X - i - 1, startPoint.Y - 1))
                {
                    result = true;
                }
            }
            else if (moveDirection == 3)
            {
                if (bitmap.GetPixel(startPoint.X, startPoint.Y + i) == bitmap.GetPixel(startPoint.X - 1, startPoint.Y + i + 1))
                {
                    result = true;
                }
            }
            return result; ;
        }

        /// <summary>
        /// Appends the pixel one step ahead, i+1 pixels from startPoint along moveDirection, to
        /// m_Boundary. A direction outside 0–3 appends (0,0).
        /// </summary>
        private void AddNextPoint(Point startPoint, int i)
        {
            Point nextPoint = new Point(0, 0);
            if (moveDirection == 0)
            {
                nextPoint = new Point(startPoint.X, startPoint.Y - i - 1);
            }
            else if (moveDirection == 1)
            {
                nextPoint = new Point(startPoint.X + i + 1, startPoint.Y);
            }
            else if (moveDirection == 2)
            {
                nextPoint = new Point(startPoint.X - i - 1, startPoint.Y);
            }
            else if (moveDirection == 3)
            {
                nextPoint = new Point(startPoint.X, startPoint.Y + i + 1);
            }
            m_Boundary.Add(nextPoint);
        }

        /// <summary>
        /// Appends the right-hand neighbour of the ahead pixel to m_OuterBoundary only while
        /// doNotAdd stays true, which happens when that side column or row is inside the image. For
        /// example, direction 0 at X = width−1 adds nothing.
        /// </summary>
        private void AddOuterBoundaryNextPoint(Point startPoint, int width, int height, int i)
        {
            Point nextPoint = new Point(0, 0);
            bool doNotAdd = true;

            if (moveDirection == 0)
            {
                if (startPoint.X >= width - 1)
                {
                    doNotAdd = false;
                }

                nextPoint = new Point(startPoint.X + 1, startPoint.Y - i - 1);
            }
            else if (moveDirection == 1)
            {
                if (startPoint.Y >= height - 1)
                {
                    doNotAdd = false;
                }

                nextPoint = new Point(startPoint.X + i + 1, startPoint.Y + 1);
            }
            else if (moveDirection == 2)
            {
                if (startPoint.Y <= 0)
                {
                    doNotAdd = false;
                }

                nextPoint = new Point(startPoint.X - i - 1, startPoint.Y - 1);
            }
            else if (moveDirection == 3)
            {
                if (startPoint.X <= 0)
                {
                    doNotAdd = false;
                }
                nextPoint = new Point(startPoint.X - 1, startPoint.Y + i + 1);
            }

            if (doNotAdd)
            {
                m_OuterBoundary.Add(nextPoint);
            }
        }

        /// <summary>
        /// Appends the ahead pixel itself, the position AddNextPoint uses, to m_OuterBoundary with
        /// no image-edge check.
        /// </summary>
        private void AddOuterBoundaryNextAgainPoint(Point startPoint, int width, int height, int i)
        {
            Point nextPoint = new Point(0, 0);

            if (moveDirection == 0)
            {
                nextPoint = new Point(startPoint.X, startPoint.Y - i - 1);
            }
            else if (moveDirection == 1)
            {
                nextPoint = new Point(startPoint.X + i + 1, startPoint.Y);
            }
            else if (moveDirection == 2)
            {
                nextPoint = new Point(startPoint.X - i - 1, startPoint.Y);
            }
            else if (moveDirection == 3)
            {
                nextPoint = new Point(startPoint.X, startPoint.Y + i + 1);
            }
            m_OuterBoundary.Add(nextPoint);
        }

        /// <summary>
        /// Appends the current pixel, i steps from startPoint along moveDirection, to m_Boundary;
        /// with i = 0 this is startPoint itself.
        /// </summary>
        private void AddCurrentPoint(Point startPoint, int i)
        {
            Point currentPoint = new Point(0, 0);
            if (moveDirection == 0)
            {
                currentPoint = new Point(startPoint.X, startPoint.Y - i);
            }
            else if (moveDirection == 1)
            {
                currentPoint = new Point(startPoint.X + i, startPoint.Y);
            }
            else if (moveDirection == 2)
            {
                currentPoint = new Point(startPoint.X - i, startPoint.Y);
            }
            else if (moveDirection == 3)
            {
                currentPoint = new Point(startPoint.X, startPoint.Y + i);
            }
             m_Boundary.Add(currentPoint);
        }

        /// <summary>
        /// Appends the right-hand neighbour of the current pixel to m_OuterBoundary, with the same
        /// in-image check as AddOuterBoundaryNextPoint.
        /// </summary>
        private void AddOuterBoundaryCurrentPoint(Point startPoint, int width, int height, int i)
        {
            Point currentPoint = new Point(0, 0);
            bool doNotAdd = true;
            if (moveDirection == 0)
            {
                if (startPoint.X >= width - 1)
                {
                    doNotAdd = false;
                }

                currentPoint = new Point(startPoint.X + 1, startPoint.Y - i);
            }
            else if (moveDirection == 1)
            {
                if (startPoint.Y >= height - 1)
                {
                    doNotAdd = false;
                }
                currentPoint = new Point(startPoint.X + i, startPoint.Y + 1);
            }
            else if (moveDirection == 2)
            {
                if (startPoint.Y <= 0)
                {
                    doNotAdd = false;
                }
                currentPoint = new Point(startPoint.X - i, startPoint.Y - 1);
            }
            else if (moveDirection == 3)
            {
                if (startPoint.X <= 0)
                {
                    doNotAdd = false;
                }
                currentPoint = new Point(startPoint.X - 1, startPoint.Y + i);
            }

            if (doNotAdd)
            {
                m_OuterBoundary.Add(currentPoint);
            }
        }


        /// <summary>
        /// True when every 4-connected neighbour that exists inside the image differs from the
        /// pixel. Corners test two neighbours, edge pixels three and inner pixels four, so no
        /// address outside the image is read.
        /// </summary>
        unsafe private bool IsIsolatedPoint(byte* basePtr, int stride, int width, int height, Point startPoint)
        {
            bool result = false;

            if (startPoint.X == 0)
            {
                if (startPoint.Y == 0)
                {
                    if (!PixelsEqual(basePtr, stride, startPoint.X, startPoint.Y, startPoint.X + 1, startPoint.Y) && !PixelsEqual(basePtr, stride, startPoint.X, startPoint.Y, startPoint.X, startPoint.Y + 1))
                    {
                        result = true;
                    }
                }
                else if (startPoint.Y == height - 1)
                {
                    if (!PixelsEqual(basePtr, stride, startPoint.X, startPoint.Y, startPoint.X + 1, startPoint.Y) && !PixelsEqual(basePtr, stride, startPoint.X, startPoint.Y, startPoint.X, startPoint.Y - 1))
                    {
                        result = true;
                    }
                }
                else
                {
                    if (!PixelsEqual(basePtr, stride, startPoint.X, startPoint.Y, startPoint.X + 1, startPoint.Y) && !PixelsEqual(basePtr, stride, startPoint.X, startPoint.Y, startPoint.X, startPoint.Y + 1) && !PixelsEqual(basePtr, stride, startPoint.X, startPoint.Y, startPoint.X, startPoint.Y - 1))
                    {
                        result = true;
                    }
                }
            }
            else if (startPoint.X == width - 1)
            {
                if (startPoint.Y == 0)
                {
                    if (!PixelsEqual(basePtr, stride, startPoint.X, startPoint.Y, startPoint.X - 1, startPoint.Y) && !PixelsEqual(basePtr, stride, startPoint.X, startPoint.Y, startPoint.X, startPoint.Y + 1))
                    {
                        result = true;
                    }
                }
                else if (startPoint.Y == height - 1)
                {
                    if (!PixelsEqual(basePtr, stride, startPoint.X, startPoint.Y, startPoint.X - 1, startPoint.Y) && !PixelsEqual(basePtr, stride, startPoint.X, startPoint.Y, startPoint.X, startPoint.Y - 1))
                    {
                        result = true;
                    }
                }
                else
                {
                    if (!PixelsEqual(basePtr, stride, startPoint.X, startPoint.Y, startPoint.X - 1, startPoint.Y) && !PixelsEqual(basePtr, stride, startPoint.X, startPoint.Y, startPoint.X, startPoint.Y + 1) && !PixelsEqual(basePtr, stride, startPoint.X, startPoint.Y, startPoint.X, startPoint.Y - 1))
                    {
                        result = true;
                    }
                }
            }
            else if (startPoint.Y == 0)
            {
                if (!PixelsEqual(basePtr, stride, startPoint.X, startPoint.Y, startPoint.X + 1, startPoint.Y) && !PixelsEqual(basePtr, stride, startPoint.X, startPoint.Y, startPoint.X, startPoint.Y + 1) && !PixelsEqual(basePtr, stride, startPoint.X, startPoint.Y, startPoint.X - 1, startPoint.Y))
                {
                    result = true;
                }
            }
            else if (startPoint.Y == height - 1)
            {
                if (!PixelsEqual(basePtr, stride, startPoint.X, startPoint.Y, startPoint.X + 1, startPoint.Y) && !PixelsEqual(basePtr, stride, startPoint.X, startPoint.Y, startPoint.X - 1, startPoint.Y) && !PixelsEqual(basePtr, stride, startPoint.X, startPoint.Y, startPoint.X, startPoint.Y - 1))
                {
                    result = true;
                }
            }
            else
            {
                if (!PixelsEqual(basePtr, stride, startPoint.X, startPoint.Y, startPoint.X + 1, startPoint.Y) && !PixelsEqual(basePtr, stride, startPoint.X, startPoint.Y, startPoint.X, startPoint.Y + 1) && !PixelsEqual(basePtr, stride, startPoint.X, startPoint.Y, startPoint.X - 1, startPoint.Y) && !PixelsEqual(basePtr, stride, startPoint.X, startPoint.Y, startPoint.X, startPoint.Y - 1))
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Byte-wise comparison of the current pixel, i along the run, with the next one; true
        /// means the colour changes right after the current pixel.
        /// </summary>
        unsafe private bool isPointAheadDifferent(byte* basePtr, int stride, Point startPoint, int i)
        {
            bool result = false;
            if (moveDirection == 0)
            {
                if (!PixelsEqual(basePtr, stride, startPoint.X, startPoint.Y - i, startPoint.X, startPoint.Y - i - 1))
                {
                    result = true;
                }
            }
            else if (moveDirection == 1)
            {
                if (!PixelsEqual(basePtr, stride, startPoint.X + i, startPoint.Y, startPoint.X + i + 1, startPoint.Y))
                {
                    result = true;
                }
            }
            else if (moveDirection == 2)
            {
                if (!PixelsEqual(basePtr, stride, startPoint.X - i, startPoint.Y, startPoint.X - i - 1, startPoint.Y))
                {
                    result = true;
                }
            }
            else if (moveDirection == 3)
            {
                if (!PixelsEqual(basePtr, stride, startPoint.X, startPoint.Y + i, startPoint.X, startPoint.Y + i + 1))
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Walks one straight run from startPoint in moveDirection, with i as the offset, and
        /// returns after the first stop; true only if the boundary has closed. Each step checks in
        /// order: the image end ahead, whether the right-hand neighbour exists, a colour change
        /// ahead, and whether the area widens to the right ahead. m_Boundary receives traced pixels
        /// and m_OuterBoundary their right-hand neighbours. Every stop changes moveDirection for
        /// the next run.
        /// </summary>
        unsafe private bool moveAlongEdge(byte* basePtr, int stride, int width, int height, Point startPoint)
        {
            bool done = false;
            bool result = false;
            int i = 0;
            do
            {
                // The next step would leave the image, so the run ends here and turns without
                // appending a point.
                if (ReachedTop(width, height, moveDirection, startPoint, i))
                {
                    done = true;

                    updateMoveDirection();
                }

                else if (!BeyondEdge(width, height, moveDirection, startPoint, i))
                {
                    // Colour change ahead. Example: direction 0 from (5,10), column 5 matching up
                    // to Y 7, column 6 different. i = 0..2 append (5,9), (5,8), (5,7); at i = 3,
                    // (5,6) differs. (5,7) is appended again, outer gets (6,7) again, (6,6) and
                    // (5,6), and direction becomes 2.
                    if (isPointAheadDifferent(basePtr, stride, startPoint, i))
                    {
                        AddCurrentPoint(startPoint, i);
                        AddOuterBoundaryCurrentPoint(startPoint, width, height, i);
                        AddOuterBoundaryNextPoint(startPoint, width, height, i);
                        AddOuterBoundaryNextAgainPoint(startPoint, width, height, i);
                        updateMoveDirection();
                        done = true;
                    }
                    else if (isSameColourBranch(basePtr, stride, startPoint, i))
                    {
                        if (UpAndRight(basePtr, stride, startPoint, i)) // If above and to the right of the current point is a pixel of the same colour
                        {
                                // Steps onto the ahead pixel and turns clockwise, so the next run
                                // starts from there in the new direction.
                                AddNextPoint(startPoint, i);
                                AddOuterBoundaryCurrentPoint(startPoint, width, height, i);
                            updateMoveDirectionRight();
                            done = true;
                        }
                        else
                        {
                            AddCurrentPoint(startPoint, i);
                            AddOuterBoundaryCurrentPoint(startPoint, width, height, i);
                            AddOuterBoundaryNextPoint(startPoint, width, height, i);
                            AddOuterBoundaryNextAgainPoint(startPoint, width, height, i);
                            updateMoveDirection();
                            done = true;
                        }
                    }
                    else
                    {
                        // No change ahead and none to the right: extend the run by one pixel and
                        // continue with the next offset.
                        AddNextPoint(startPoint, i);
                        AddOuterBoundaryNextPoint(startPoint, width, height, i);
                        done = false;
                        i++;
                    }
                }
                else if (isJunctureOfTwoEdges(basePtr, stride, startPoint, i))
                {
                    // The right-hand side is outside the image and the colour changes ahead, so
                    // the run stops and turns without appending.
                    done = true;
                    updateMoveDirection();
                }
                else
                {
                    // Running along the image edge with the same colour ahead extends the run; the
                    // outer point is skipped by its in-image check.
                    AddNextPoint(startPoint, i);
                    AddOuterBoundaryNextPoint(startPoint,width,height,i);
                    done = false;
                    i++;
                }
                // Closure test after each step: more than four points and the last equal to the
                // first. Once set, result stays true even if the run continues, and FindMyRegion
                // stops after this call returns.
                if (m_Boundary.Count > 4)
                {
                    if (m_Boundary[0] == m_Boundary[m_Boundary.Count - 1])
                    {
                        result = true;
                    }
                }

            }
            while (!(done));
            return result;
        }

        /// <summary>
        /// Replaces boundary in place with a smoothed version. Every 12th point is kept, starting
        /// at index 0 and stopping before the final 12, then sampled by Catmull-Rom at 8 points per
        /// segment and truncated to pixels. Example: 50 points keep indices 0, 12, 24, 36, and the
        /// smoother returns 1 + 8 + 2 = 11 points. A boundary of 12 points or fewer comes out
        /// empty.
        /// </summary>
        public void getAmmendedRegion(List<Point> boundary, List<Point> interior, int smoothingLevel)
        {
            int pt2ptTolerance = 12;
            List<Point> boundaryResampled;
            boundaryResampled = new List<Point>();

            for (int i = 0; i < boundary.Count - pt2ptTolerance; i += pt2ptTolerance)
            {
                    boundaryResampled.Add(boundary[i]);
            }

            var boundaryf = CurveSmoothing.SmoothClosedCurve(boundaryResampled, 8);
            boundary.Clear();
            // The (int) cast truncates toward zero, so 4.9 becomes 4.
            boundary.AddRange(boundaryf.ConvertAll(p => new Point((int)p.X, (int)p.Y)));
        }

        // Assumption is that boundary already contains a startPoint

        public void getStartRight2(ref Bitmap bitmap, Point startPoint)
        {
            // Walks right using Bitmap.GetPixel until the next pixel differs or the image ends,
            // and appends the last matching pixel to m_Boundary. On a colour change it also
            // records the first differing pixel in m_OuterBoundary. Example: start (2,5), X 2–4
            // equal, X 5 different, appends (4,5) and outer (5,5).
            bool done = false;
            int i = 0;
            do
            {
                if ((startPoint.X + i + 1) >= bitmap.Width)
                {
                    m_Boundary.Add(new Point(startPoint.X + i, startPoint.Y));
                    done = true;
                }
                else if (bitmap.GetPixel(startPoint.X + i, startPoint.Y) != bitmap.GetPixel(startPoint.X + i + 1, startPoint.Y))
                {
                    m_Boundary.Add(new Point(startPoint.X + i, startPoint.Y));
                    m_OuterBoundary.Add(new Point(startPoint.X + i + 1, startPoint.Y));
                    done = true;
                }
                else
                {
                    done = false;
                    i++;
                }

            } while (!(done));
        }

        /// <summary>
        /// Pointer form of the rightward walk, with the same stop rules and boundary point but
        /// nothing added to m_OuterBoundary. Only the pixel to the right is range-checked, so
        /// startPoint must lie inside the buffer.
        /// </summary>
        unsafe public void getStartRight(byte* basePtr, int stride, int width, Point startPoint)
        {
            bool done = false;
            int i = 0;
            do
            {
                if ((startPoint.X + i + 1) >= width)
                {
                    m_Boundary.Add(new Point(startPoint.X + i, startPoint.Y));
                    done = true;
                }
                else if (!PixelsEqual(basePtr, stride, startPoint.X + i, startPoint.Y, startPoint.X + i + 1, startPoint.Y))
                {
                    m_Boundary.Add(new Point(startPoint.X + i, startPoint.Y));
                    done = true;
                }
                else
                {
                    done = false;
                    i++;
                }
            } while (!(done));
        }

        // Helper: compare the 32-bit pixels at (x1,y1) and (x2,y2)
        unsafe static bool PixelsEqual(byte* basePtr, int stride,
                                       int x1, int y1, int x2, int y2)
        {
            // Each pixel is 4 bytes and each row stride bytes, so (x,y) sits at y×stride + x×4;
            // with stride 400, (3,2) is byte 812. There is no bounds check, so callers keep both
            // coordinates in the image. All four bytes must match, including the fourth channel.
            byte* p1 = basePtr + y1 * stride + x1 * 4;
            byte* p2 = basePtr + y2 * stride + x2 * 4;
            return
                p1[0] == p2[0] &&
                p1[1] == p2[1] &&
                p1[2] == p2[2] &&
                p1[3] == p2[3];
        }

        /// <summary>
        /// Same walk leftward (incDec −1): stops at X 0 or at the first colour change and appends
        /// the last matching pixel to m_Boundary only.
        /// </summary>
        public void getStartLeft(ref Bitmap bitmap, Point startPoint)
        {
            bool done = false;
            int i = 0;
            int incDec = -1;
            do
            {
                if ((startPoint.X + incDec * (i + 1)) < 0)
                {
                    m_Boundary.Add(new Point(startPoint.X + incDec * i, startPoint.Y));
                    done = true;
                }
                else if (bitmap.GetPixel(startPoint.X + incDec * i, startPoint.Y) != bitmap.GetPixel(startPoint.X + incDec * (i + 1), startPoint.Y))
                {
                    m_Boundary.Add(new Point(startPoint.X + incDec * i, startPoint.Y));

                    done = true;
                }
                else
                {
                    done = false;
                    i++;
                }

            } while (!(done));
        }

        /// <summary>
        /// Same walk toward Y 0, appending the last pixel that matches its predecessor's colour, or
        /// the top-row pixel.
        /// </summary>
        public void getStartUp(ref Bitmap bitmap, Point startPoint)
        {
            bool done = false;
            int i = 0;
            int incDec = -1;
            do
            {
                if ((startPoint.Y + incDec * (i + 1)) < 0)
                {
                    m_Boundary.Add(new Point(startPoint.X, startPoint.Y + incDec * (i)));
                    done = true;
                }
                else if (bitmap.GetPixel(startPoint.X, startPoint.Y + incDec * i) != bitmap.GetPixel(startPoint.X, startPoint.Y + incDec * (i + 1)))
                {
                    m_Boundary.Add(new Point(startPoint.X, startPoint.Y + incDec * i));
                    done = true;
                }
                else
                {
                    done = false;
                    i++;
                }

            } while (!(done));
        }

        /// <summary>
        /// Same walk toward increasing Y, stopping at the last row or at the first colour change.
        /// </summary>
        public void getStartDown(ref Bitmap bitmap, Point startPoint)
        {
            bool done = false;
            int i = 0;
            do
            {
                if ((startPoint.Y + i + 1) >= bitmap.Height)
                {
                    m_Boundary.Add(new Point(startPoint.X, startPoint.Y + i));
                    done = true;
                }
                else if (bitmap.GetPixel(startPoint.X, startPoint.Y + i) != bitmap.GetPixel(startPoint.X, startPoint.Y + i + 1))
                {
                    m_Boundary.Add(new Point(startPoint.X, startPoint.Y + i));
                    done = true;
                }
                else
                {
                    done = false;
                    i++;
                }
            } while (!(done));
        }

        /// <summary>
        /// Uniform Catmull-Rom sampling: the span from points[i] to points[i+1] uses points[i−1]
        /// and points[i+2] as control points.
        /// </summary>
        public static class CurveSmoothing
        {
            // Entry point: closed curve
            public static List<PointF> SmoothClosedCurve(List<Point> points, int pointsPerSegment = 8)
            {
                // Fewer than three points are returned unchanged, converted to PointF.
                int n = points.Count;
                if (n < 3)
                    return points.ConvertAll(p => new PointF(p.X, p.Y));

                List<PointF> result = new List<PointF>();
                // The first point and the last two are copied as they are. Each span in between
                // adds pointsPerSegment samples, so n ≥ 3 points give 1 + (n − 3) ×
                // pointsPerSegment + 2 results. Index n−1 is not joined back to index 0.
                result.Add(points[0]);

                for (int i = 1; i < n - 2; ++i)
                {
                    PointF p0 = points[(i - 1)];
                    PointF p1 = points[(i)];
                    PointF p2 = points[(i + 1)];
                    PointF p3 = points[(i + 2)];

                    for (int j = 0; j < pointsPerSegment; ++j)
                    {
                        // t stays below 1, so each span's end point is produced as the next span's
                        // t = 0 sample.
                        float t = (float)j / pointsPerSegment;
                        result.Add(CatmullRomPoint(p0, p1, p2, p3, t));
                    }
                }
                result.Add(points[n-2]);
                result.Add(points[n-1]);
                return result;
            }

            private static PointF CatmullRomPoint(PointF p0, PointF p1, PointF p2, PointF p3, float t)
            {
                float t2 = t * t;
                float t3 = t2 * t;

                // At t = 0 this gives p1 and at t = 1 p2, with the tangent at p1 half of p2 − p0.
                // Example: X values 0, 10, 20, 30 at t = 0.5 give 0.5 × (20 + 10 + 0 + 0) = 15.
                float x = 0.5f * ((2 * p1.X) +
                                  (-p0.X + p2.X) * t +
                                  (2 * p0.X - 5 * p1.X + 4 * p2.X - p3.X) * t2 +
                                  (-p0.X + 3 * p1.X - 3 * p2.X + p3.X) * t3);

                float y = 0.5f * ((2 * p1.Y) +
                                  (-p0.Y + p2.Y) * t +
                                  (2 * p0.Y - 5 * p1.Y + 4 * p2.Y - p3.Y) * t2 +
                                  (-p0.Y + 3 * p1.Y - 3 * p2.Y + p3.Y) * t3);

                return new PointF(x, y);
            }
        }

        public static class RectilinearSimplification
        {
            /// <summary>
            /// Simplifies a list of points defining a rectilinear path using corner detection.
            /// </summary>
            /// <param name="points">Input (x, y) points from edge tracing</param>
            /// <returns>Simplified list of corner points</returns>
            public static List<Point> SimplifyToCorners(List<Point> points)
            {
                int n = points.Count;
                if (n < 3)
                    return new List<Point>(points); // too short to simplify

                List<Point> simplified = new List<Point>();
                simplified.Add(points[0]); // always keep start

                // Counter i makes every 12th middle point a keeper: j = 12, 24, … are added
                // whatever their direction.
                int pointSeparation = 12;
                int i = 0;

                for (int j = 1; j < n - 1; j++)
                {
                    Point prev = points[j - 1];
                    Point curr = points[j];
                    Point next = points[j + 1];

                    int dxIn = curr.X - prev.X;
                    int dyIn = curr.Y - prev.Y;
                    int dxOut = next.X - curr.X;
                    int dyOut = next.Y - curr.Y;

                    // keep one point every pointSeparation points along the path
                    i += 1;
                    if (i == pointSeparation)
                    {
                        simplified.Add(curr);
                        i = 0;
                    }

                    // A corner is a point whose incoming step differs from its outgoing step. i ==
                    // 0 means the separation rule just added this point, so the check avoids
                    // adding it twice. Example: (0,0), (1,0), (1,1) step (1,0) then (0,1), so
                    // (1,0) is kept.
                    if (!(dxIn == dxOut && dyIn == dyOut))
                    {
                        // corner - keep
                        if (i != 0)
                        {
                            simplified.Add(curr);
                        }
                    }
                }

                // Index n−1 is outside the loop range, so it is added only here and never
                // duplicated.
                simplified.Add(points[n - 1]); // always keep end
                return simplified;
            }
        }


        /// <summary>
        /// Traced pixels in trace order, which may begin with a point from a getStart method.
        /// Consecutive duplicates occur at run corners, and the trace counts as closed when the
        /// last entry equals the first.
        /// </summary>
        List<Point> m_Boundary;
        /// <summary>
        /// Right-hand neighbours of traced runs plus ahead pixels at corners; entries can repeat.
        /// </summary>
        List<Point> m_OuterBoundary;
        /// <summary>
        /// Bounding-box pixels accepted by PolygonContainment, appended by
        /// establishRegionParameters.
        /// </summary>
        List<Point> m_Interior;
        Color m_Colour;
        int m_ColourIndex;
        int myRadix;			// index in array offirstXdimension of the radix where the dot representing this region is placed

        PointF m_Centroid;
        PointF m_Median;
        PointF m_Mode;
        float m_maxDistanceFromCentroid;
        float m_minDistanceFromCentroid;
        float m_maxRegionX;
        float m_minRegionX;
        float m_maxRegionY;
        float m_minRegionY;
        /// <summary>
        /// Inclusive pixel extents, stored as float though built from integer coordinates.
        /// </summary>
        float m_width;
        float m_height;
        /// <summary>
        /// Direction code 0–3 that the run helpers read and the two turn helpers rewrite; see the
        /// moveDirection property.
        /// </summary>
        int m_moveDirection;
        int m_startDirectionForBoundary;
    }
}
