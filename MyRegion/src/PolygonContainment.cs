/*
 * Decides whether an integer point lies inside or on a closed polygon whose last vertex joins back
 * to the first. ContainsPoint first tests every edge with IsPointOnSegment and returns early with
 * onBoundary set. Only if no edge holds the point does it run a winding-number count, using the
 * sign from IsLeft. Products are computed as long so that int coordinate differences cannot
 * overflow.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace MyRegion
{
    public static class PolygonContainment
    {
        public static bool ContainsPoint(List<Point> boundary, Point test, out bool onBoundary)
        {
            onBoundary = false;
            int n = boundary.Count;
            // Fewer than three vertices enclose no area, so the method returns false with
            // onBoundary false.
            if (n < 3) return false;

            // 1) Check boundary edges
            for (int i = 0; i < n; i++)
            {
                Point p1 = boundary[i];
                Point p2 = boundary[(i + 1) % n];

                if (IsPointOnSegment(p1, p2, test))
                {
                    onBoundary = true;
                    return true;
                }
            }

            // 2) Winding number test for interior point
            int winding = 0;

            for (int i = 0; i < n; i++)
            {
                var p1 = boundary[i];
                var p2 = boundary[(i + 1) % n];

                // Upward crossings with the point to the left add 1, and downward crossings with
                // it to the right subtract 1. For the square (0,0),(4,0),(4,4),(0,4) and the point
                // (2,2), edge (4,0)-(4,4) gives IsLeft 8, so winding is 1.
                if (p1.Y <= test.Y)
                {
                    if (p2.Y > test.Y)
                    {
                        if (IsLeft(p1, p2, test) > 0)
                            winding++;
                    }
                }
                else
                {
                    if (p2.Y <= test.Y)
                    {
                        if (IsLeft(p1, p2, test) < 0)
                            winding--;
                    }
                }
            }

            // Inside if winding != 0
            return winding != 0;
        }

        private static long IsLeft(Point a, Point b, Point test)
        {
            return ((long)(b.X - a.X) * (test.Y - a.Y)
                    - (long)(test.X - a.X) * (b.Y - a.Y));
        }

        // Check if 'test' is exactly on the segment [a,b] in integer space
        private static bool IsPointOnSegment(Point a, Point b, Point test)
        {
            long cross = (long)(b.X - a.X) * (test.Y - a.Y)
                       - (long)(b.Y - a.Y) * (test.X - a.X);
            // A non-zero cross product means the point is not collinear with the edge.
            if (cross != 0) return false;

            // Check bounding range
            if (test.X < Math.Min(a.X, b.X) || test.X > Math.Max(a.X, b.X))
                return false;
            // A collinear point can still lie on the line's extension beyond either end, so it
            // must also fall within the segment's coordinate span.
            if (test.Y < Math.Min(a.Y, b.Y) || test.Y > Math.Max(a.Y, b.Y))
                return false;

            return true;
        }
    }
}
