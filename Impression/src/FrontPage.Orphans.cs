/*
 * Removes small isolated patches of colour, called orphans here, from the working bitmap. The
 * button handler reads orphan size, radix and criteria from the form, locks a 32-bit ARGB copy of
 * m_newBitmap and hands the raw buffer to Remove_orphans on a worker thread. Remove_orphans
 * chooses a pass by size and criteria. The size-1 same pass and both size-2 pointer passes rewrite
 * pixels in that buffer directly, testing blocks of radix by radix pixels against blocks one radix
 * away. Larger sizes only reassign the Colour of small regions in myBoundaries. After the awaited
 * run, the copy is unlocked and replaces m_newBitmap in the picture box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Impression
{
    public partial class FrontPage : Form
    {
        /// <summary>
        /// Fills two-cell orphans whose whole ring of surrounding cells shares one colour. Each
        /// pass visits every pixel position, stepping by 1 rather than by radix, so candidate
        /// blocks overlap. Reads and writes share one buffer, so a fill made earlier in a pass, or
        /// in an earlier pass, is seen by every later test. The passes run in a fixed order:
        /// horizontal pair, vertical pair, four L shapes, then the square. Each one samples only
        /// the cells around its shape, never the shape's other cells.
        /// </summary>
        private unsafe void Remove_orphans_2_same(nint scan0, int stride, int width, int height, int radix)
        {
            // Start of the locked pixel rows. The helpers below do no bounds checks, so every
            // coordinate must lie within 0..width-1 and 0..height-1; the loop limits of each pass
            // keep it there.
            byte* basePtr = (byte*)scan0;

            Color GetPixelFast(int x, int y)
            {
                // Each pixel is 4 bytes, and rows are stride bytes apart, which also skips any row
                // padding. Example: x 3, y 2 and stride 40 give byte offset 2*40 + 3*4 = 92.
                byte* pixel = basePtr + y * stride + x * 4;
                // Memory order is B, G, R, A, so the bytes are passed in reverse to build the ARGB
                // colour. Colours built by FromArgb compare equal only when all four channels,
                // alpha included, match.
                return Color.FromArgb(pixel[3], pixel[2], pixel[1], pixel[0]);
            }

            // Writes in the same B, G, R, A byte order the reader uses, so a colour read and
            // written back is unchanged.
            void SetPixelFast(int x, int y, Color color)
            {
                byte* pixel = basePtr + y * stride + x * 4;
                pixel[0] = color.B;
                pixel[1] = color.G;
                pixel[2] = color.R;
                pixel[3] = color.A;
            }

            // Horizontal pair
            for (int x = radix; x < width - 2 * radix; x++)
            {
                // x stops before width - 2*radix because the farthest read is x + 2*radix. With
                // width 10 and radix 2, x runs 2 to 5 and the right neighbour at x + 4 reaches
                // column 9. y keeps one radix from both edges for the reads above and below.
                for (int y = radix; y < height - radix; y++)
                {
                    Color current = GetPixelFast(x, y);
                    // The ring of six cells around the pair (current at x, partner at x + radix):
                    // one beyond each end, and one above and one below each cell. neighbours[0] is
                    // both part of the test and the fill colour.
                    Color[] neighbours = new Color[6];
                    neighbours[0] = GetPixelFast(x + 2 * radix, y);
                    neighbours[1] = GetPixelFast(x - radix, y);
                    neighbours[2] = GetPixelFast(x, y + radix);
                    neighbours[3] = GetPixelFast(x, y - radix);
                    neighbours[4] = GetPixelFast(x + radix, y + radix);
                    neighbours[5] = GetPixelFast(x + radix, y - radix);
                    bool allSame = true;
                    // Pairwise comparison with early exit. Because equality is transitive, this
                    // amounts to every entry matching neighbours[0] exactly.
                    for (int first = 0; first < 6; first++)
                    {
                        for (int second = first + 1; second < 6; second++)
                        {
                            if (neighbours[first] != neighbours[second])
                            {
                                allSame = false;
                                break;
                            }
                        }
                        if (!allSame)
                            break;
                    }
                    // A fill needs the ring to match exactly, and differentColor must report the
                    // current pixel apart from the ring. A current pixel that already matches is
                    // left alone. The partner cell's colour is never sampled, so both blocks are
                    // overwritten whatever it holds.
                    if (allSame && differentColor(current, neighbours[0]))
                    {
                        // Writes two radix-by-radix blocks starting at (x, y) and (x + radix, y).
                        // Example: radix 2 at (4, 3) fills columns 4 to 7 on rows 3 and 4.
                        for (int dx = 0; dx < radix; dx++)
                        {
                            for (int dy = 0; dy < radix; dy++)
                            {
                                SetPixelFast(x + dx, y + dy, neighbours[0]);
                                SetPixelFast(x + radix + dx, y + dy, neighbours[0]);
                            }
                        }
                    }
                }
            }

            // Vertical pair
            for (int x = radix; x < width - radix; x++)
            {
                // Mirror of the horizontal pass with the partner below. x needs only one radix of
                // margin on the right, while y stops before height - 2*radix because of the read
                // at y + 2*radix.
                for (int y = radix; y < height - 2 * radix; y++)
                {
                    Color current = GetPixelFast(x, y);
                    Color[] neighbours = new Color[6];
                    // Ring order here: below the partner, above current, right and left of
                    // current, then right of and below-left of the partner. neighbours[0], the
                    // cell below the pair, is the fill colour.
                    neighbours[0] = GetPixelFast(x, y + 2 * radix);
                    neighbours[1] = GetPixelFast(x, y - radix);
                    neighbours[2] = GetPixelFast(x + radix, y);
                    neighbours[3] = GetPixelFast(x - radix, y);
                    neighbours[4] = GetPixelFast(x + radix, y + radix);
                    neighbours[5] = GetPixelFast(x - radix, y + radix);
                    bool allSame = true;
                    for (int first = 0; first < 6; first++)
                    {
                        for (int second = first + 1; second < 6; second++)
                        {
                            if (neighbours[first] != neighbours[second])
                            {
                                allSame = false;
                                break;
                            }
                        }
                        if (!allSame)
                            break;
                    }
                    // Same rule as the horizontal pass. The blocks written are (x, y) and (x, y +
                    // radix).
                    if (allSame && differentColor(current, neighbours[0]))
                    {
                        for (int dx = 0; dx < radix; dx++)
                        {
                            for (int dy = 0; dy < radix; dy++)
                            {
                                SetPixelFast(x + dx, y + dy, neighbours[0]);
                                SetPixelFast(x + dx, y + radix + dy, neighbours[0]);
                            }
                        }
                    }
                }
            }

            // L shape: current, right and upper right
            for (int x = radix; x < width - 2 * radix; x++)
            {
                // The shape is current, its right cell and the cell above that right cell. y
                // starts at 2*radix because the ring reads y - 2*radix above the upper-right
                // block; with radix 3, y begins at 6 and that read lands on row 0.
                for (int y = 2 * radix; y < height - radix; y++)
                {
                    Color current = GetPixelFast(x, y);
                    // Seven ring cells: beyond the right cell, left of current, below and above
                    // current, below the right cell, above the upper-right cell, and right of the
                    // upper-right cell. The cell at (x, y - radix) is both above current and left
                    // of the upper-right cell, so it is sampled once.
                    Color[] neighbours = new Color[7];
                    neighbours[0] = GetPixelFast(x + 2 * radix, y);
                    neighbours[1] = GetPixelFast(x - radix, y);
                    neighbours[2] = GetPixelFast(x, y + radix);
                    neighbours[3] = GetPixelFast(x, y - radix);
                    neighbours[4] = GetPixelFast(x + radix, y + radix);
                    neighbours[5] = GetPixelFast(x + radix, y - 2 * radix);
                    neighbours[6] = GetPixelFast(x + 2 * radix, y - radix);
                    bool allSame = true;
                    for (int first = 0; first < 7; first++)
                    {
                        for (int second = first + 1; second < 7; second++)
                        {
                            if (neighbours[first] != neighbours[second])
                            {
                                allSame = false;
                                break;
                            }
                        }
                        if (!allSame)
                            break;
                    }
                    if (allSame && differentColor(current, neighbours[0]))
                    {
                        for (int dx = 0; dx < radix; dx++)
                        {
                            for (int dy = 0; dy < radix; dy++)
                            {
                                // Three blocks: current, right, and upper right at row y - radix.
                                SetPixelFast(x + dx, y + dy, neighbours[0]);
                                SetPixelFast(x + radix + dx, y + dy, neighbours[0]);
                                SetPixelFast(x + radix + dx, y - radix + dy, neighbours[0]);
                            }
                        }
                    }
                }
            }

            // L shape: current, right and above
            for (int x = radix; x < width - 2 * radix; x++)
            {
                // The shape is current, its right cell and the cell above current. y starts at
                // 2*radix for the read two cells above current.
                for (int y = 2 * radix; y < height - radix; y++)
                {
                    Color current = GetPixelFast(x, y);
                    Color[] neighbours = new Color[7];
                    // Ring cells: beyond the right cell, left of current, left of and right of the
                    // upper cell, below the right cell, below current, and above the upper cell.
                    neighbours[0] = GetPixelFast(x + 2 * radix, y);
                    neighbours[1] = GetPixelFast(x - radix, y);
                    neighbours[2] = GetPixelFast(x - radix, y - radix);
                    neighbours[3] = GetPixelFast(x + radix, y - radix);
                    neighbours[4] = GetPixelFast(x + radix, y + radix);
                    neighbours[5] = GetPixelFast(x, y + radix);
                    neighbours[6] = GetPixelFast(x, y - 2 * radix);
                    bool allSame = true;
                    for (int first = 0; first < 7; first++)
                    {
                        for (int second = first + 1; second < 7; second++)
                        {
                            if (neighbours[first] != neighbours[second])
                            {
                                allSame = false;
                                break;
                            }
                        }
                        if (!allSame)
                            break;
                    }
                    if (allSame && differentColor(current, neighbours[0]))
                    {
                        for (int dx = 0; dx < radix; dx++)
                        {
                            for (int dy = 0; dy < radix; dy++)
                            {
                                // Fills current, its right neighbour, and the block above current
                                // at row y - radix.
                                SetPixelFast(x + dx, y + dy, neighbours[0]);
                                SetPixelFast(x + radix + dx, y + dy, neighbours[0]);
                                SetPixelFast(x + dx, y - radix + dy, neighbours[0]);
                            }
                        }
                    }
                }
            }

            // L shape: current, right and below
            for (int x = radix; x < width - 2 * radix; x++)
            {
                // The shape is current, its right cell and the cell below current. The x and y
                // limits leave two radix of margin on the right and at the bottom, for the reads
                // at x + 2*radix and y + 2*radix.
                for (int y = radix; y < height - 2 * radix; y++)
                {
                    Color current = GetPixelFast(x, y);
                    Color[] neighbours = new Color[7];
                    // Ring cells: beyond the right cell, left of the lower cell, above the right
                    // cell, the cell diagonal below right (beside both the right and the lower
                    // cell), above current, left of current, and below the lower cell.
                    neighbours[0] = GetPixelFast(x + 2 * radix, y);
                    neighbours[1] = GetPixelFast(x - radix, y + radix);
                    neighbours[2] = GetPixelFast(x + radix, y - radix);
                    neighbours[3] = GetPixelFast(x + radix, y + radix);
                    neighbours[4] = GetPixelFast(x, y - radix);
                    neighbours[5] = GetPixelFast(x - radix, y);
                    neighbours[6] = GetPixelFast(x, y + 2 * radix);
                    bool allSame = true;
                    for (int first = 0; first < 7; first++)
                    {
                        for (int second = first + 1; second < 7; second++)
                        {
                            if (neighbours[first] != neighbours[second])
                            {
                                allSame = false;
                                break;
                            }
                        }
                        if (!allSame)
                            break;
                    }
                    if (allSame && differentColor(current, neighbours[0]))
                    {
                        for (int dx = 0; dx < radix; dx++)
                        {
                            for (int dy = 0; dy < radix; dy++)
                            {
                                // Fills current, right, and the block below current at row y +
                                // radix.
                                SetPixelFast(x + dx, y + dy, neighbours[0]);
                                SetPixelFast(x + radix + dx, y + dy, neighbours[0]);
                                SetPixelFast(x + dx, y + radix + dy, neighbours[0]);
                            }
                        }
                    }
                }
            }

            // L shape: current, right and lower right
            for (int x = radix; x < width - 2 * radix; x++)
            {
                // The shape is current, its right cell and the cell below that right cell, a
                // diagonal step down to the right.
                for (int y = radix; y < height - 2 * radix; y++)
                {
                    Color current = GetPixelFast(x, y);
                    Color[] neighbours = new Color[7];
                    // Ring cells: beyond the right cell, below current (also left of the
                    // lower-right cell), above current, right of the lower-right cell, above the
                    // right cell, left of current, and below the lower-right cell.
                    neighbours[0] = GetPixelFast(x + 2 * radix, y);
                    neighbours[1] = GetPixelFast(x, y + radix);
                    neighbours[2] = GetPixelFast(x, y - radix);
                    neighbours[3] = GetPixelFast(x + 2 * radix, y + radix);
                    neighbours[4] = GetPixelFast(x + radix, y - radix);
                    neighbours[5] = GetPixelFast(x - radix, y);
                    neighbours[6] = GetPixelFast(x + radix, y + 2 * radix);
                    bool allSame = true;
                    for (int first = 0; first < 7; first++)
                    {
                        for (int second = first + 1; second < 7; second++)
                        {
                            if (neighbours[first] != neighbours[second])
                            {
                                allSame = false;
                                break;
                            }
                        }
                        if (!allSame)
                            break;
                    }
                    if (allSame && differentColor(current, neighbours[0]))
                    {
                        for (int dx = 0; dx < radix; dx++)
                        {
                            for (int dy = 0; dy < radix; dy++)
                            {
                                // Fills current, right, and lower right at (x + radix, y + radix).
                                SetPixelFast(x + dx, y + dy, neighbours[0]);
                                SetPixelFast(x + radix + dx, y + dy, neighbours[0]);
                                SetPixelFast(x + radix + dx, y + radix + dy, neighbours[0]);
                            }
                        }
                    }
                }
            }

            // Square of four
            for (int x = radix; x < width - 2 * radix; x++)
            {
                // A two-by-two block of cells whose top-left cell is current. Both axes keep two
                // radix of margin at the far side.
                for (int y = radix; y < height - 2 * radix; y++)
                {
                    Color current = GetPixelFast(x, y);
                    Color[] neighbours = new Color[8];
                    // Eight ring cells, two on each side of the square: right of the top and
                    // bottom rows, left of both rows, above both columns and below both columns.
                    neighbours[0] = GetPixelFast(x + 2 * radix, y);
                    neighbours[1] = GetPixelFast(x - radix, y + radix);
                    neighbours[2] = GetPixelFast(x, y - radix);
                    neighbours[3] = GetPixelFast(x, y + 2 * radix);
                    neighbours[4] = GetPixelFast(x + radix, y - radix);
                    neighbours[5] = GetPixelFast(x - radix, y);
                    neighbours[6] = GetPixelFast(x + radix, y + 2 * radix);
                    neighbours[7] = GetPixelFast(x + 2 * radix, y + radix);
                    bool allSame = true;
                    for (int first = 0; first < 8; first++)
                    {
                        for (int second = first + 1; second < 8; second++)
                        {
                            if (neighbours[first] != neighbours[second])
                            {
                                allSame = false;
                                break;
                            }
                        }
                        if (!allSame)
                            break;
                    }
                    if (allSame && differentColor(current, neighbours[0]))
                    {
                        for (int dx = 0; dx < radix; dx++)
                        {
                            for (int dy = 0; dy < radix; dy++)
                            {
                                // Four blocks cover the whole square: current, right, lower right
                                // and below.
                                SetPixelFast(x + dx, y + dy, neighbours[0]);
                                SetPixelFast(x + radix + dx, y + dy, neighbours[0]);
                                SetPixelFast(x + radix + dx, y + radix + dy, neighbours[0]);
                                SetPixelFast(x + dx, y + radix + dy, neighbours[0]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same seven shapes, ring cells and order as the uniform-ring pass, but the test
        /// is reversed. A shape is filled when its current pixel exactly equals none of its ring
        /// cells, whether or not the ring cells agree with one another. The fill colour is
        /// neighbours[0] in every pass, so on a mixed ring that single cell sets the result.
        /// </summary>
        private unsafe void Remove_orphans_2_different(nint scan0, int stride, int width, int height, int radix)
        {
            byte* basePtr = (byte*)scan0;

            // Identical pointer helpers: 4 bytes per pixel in B, G, R, A order, rows stride bytes
            // apart, no bounds checks.
            Color GetPixelFast(int x, int y)
            {
                byte* pixel = basePtr + y * stride + x * 4;
                return Color.FromArgb(pixel[3], pixel[2], pixel[1], pixel[0]);
            }

            void SetPixelFast(int x, int y, Color color)
            {
                byte* pixel = basePtr + y * stride + x * 4;
                pixel[0] = color.B;
                pixel[1] = color.G;
                pixel[2] = color.R;
                pixel[3] = color.A;
            }

            // Horizontal pair
            for (int x = radix; x < width - 2 * radix; x++)
            {
                // Same bounds as the horizontal pass above: x < width - 2*radix for the read at x
                // + 2*radix, and one radix of margin vertically.
                for (int y = radix; y < height - radix; y++)
                {
                    Color current = GetPixelFast(x, y);
                    Color[] neighbours = new Color[6];
                    neighbours[0] = GetPixelFast(x + 2 * radix, y);
                    neighbours[1] = GetPixelFast(x - radix, y);
                    neighbours[2] = GetPixelFast(x, y + radix);
                    neighbours[3] = GetPixelFast(x, y - radix);
                    neighbours[4] = GetPixelFast(x + radix, y + radix);
                    neighbours[5] = GetPixelFast(x + radix, y - radix);
                    // Linear scan with exact ARGB equality. One ring cell equal to current is
                    // enough to keep the shape.
                    bool matchFound = false;
                    for (int index = 0; index < 6; index++)
                    {
                        if (neighbours[index] == current)
                        {
                            matchFound = true;
                            break;
                        }
                    }
                    // Example: current red, ring blue, green, blue, blue, blue, blue. No ring cell
                    // is red, so both blocks become neighbours[0], here blue. Had neighbours[0]
                    // been green, both blocks would turn green.
                    if (!matchFound)
                    {
                        for (int dx = 0; dx < radix; dx++)
                        {
                            for (int dy = 0; dy < radix; dy++)
                            {
                                SetPixelFast(x + dx, y + dy, neighbours[0]);
                                SetPixelFast(x + radix + dx, y + dy, neighbours[0]);
                            }
                        }
                    }
                }
            }

            // Vertical pair
            for (int x = radix; x < width - radix; x++)
            {
                // Vertical pair: y stops before height - 2*radix because of the read below the
                // partner.
                for (int y = radix; y < height - 2 * radix; y++)
                {
                    Color current = GetPixelFast(x, y);
                    Color[] neighbours = new Color[6];
                    // neighbours[0] is the cell below the partner, so a vertical fill takes the
                    // colour from beneath the pair.
                    neighbours[0] = GetPixelFast(x, y + 2 * radix);
                    neighbours[1] = GetPixelFast(x, y - radix);
                    neighbours[2] = GetPixelFast(x + radix, y);
                    neighbours[3] = GetPixelFast(x - radix, y);
                    neighbours[4] = GetPixelFast(x + radix, y + radix);
                    neighbours[5] = GetPixelFast(x - radix, y + radix);
                    bool matchFound = false;
                    for (int index = 0; index < 6; index++)
                    {
                        if (neighbours[index] == current)
                        {
                            matchFound = true;
                            break;
                        }
                    }
                    if (!matchFound)
                    {
                        for (int dx = 0; dx < radix; dx++)
                        {
                            for (int dy = 0; dy < radix; dy++)
                            {
                                SetPixelFast(x + dx, y + dy, neighbours[0]);
                                SetPixelFast(x + dx, y + radix + dy, neighbours[0]);
                            }
                        }
                    }
                }
            }

            // L shape: current, right and upper right
            for (int x = radix; x < width - 2 * radix; x++)
            {
                // Upper-right L: y starts at 2*radix for the read above the upper-right block.
                for (int y = 2 * radix; y < height - radix; y++)
                {
                    Color current = GetPixelFast(x, y);
                    Color[] neighbours = new Color[7];
                    neighbours[0] = GetPixelFast(x + 2 * radix, y);
                    neighbours[1] = GetPixelFast(x - radix, y);
                    neighbours[2] = GetPixelFast(x, y + radix);
                    neighbours[3] = GetPixelFast(x, y - radix);
                    neighbours[4] = GetPixelFast(x + radix, y + radix);
                    neighbours[5] = GetPixelFast(x + radix, y - 2 * radix);
                    neighbours[6] = GetPixelFast(x + 2 * radix, y - radix);
                    bool matchFound = false;
                    // The ring test covers all seven cells, including the two at distance 2*radix.
                    for (int index = 0; index < 7; index++)
                    {
                        if (neighbours[index] == current)
                        {
                            matchFound = true;
                            break;
                        }
                    }
                    if (!matchFound)
                    {
                        for (int dx = 0; dx < radix; dx++)
                        {
                            for (int dy = 0; dy < radix; dy++)
                            {
                                SetPixelFast(x + dx, y + dy, neighbours[0]);
                                SetPixelFast(x + radix + dx, y + dy, neighbours[0]);
                                SetPixelFast(x + radix + dx, y - radix + dy, neighbours[0]);
                            }
                        }
                    }
                }
            }

            // L shape: current, right and above
            for (int x = radix; x < width - 2 * radix; x++)
            {
                // Right-and-above L, with the same ring cells and limits as its uniform
                // counterpart.
                for (int y = 2 * radix; y < height - radix; y++)
                {
                    Color current = GetPixelFast(x, y);
                    Color[] neighbours = new Color[7];
                    neighbours[0] = GetPixelFast(x + 2 * radix, y);
                    neighbours[1] = GetPixelFast(x - radix, y);
                    neighbours[2] = GetPixelFast(x - radix, y - radix);
                    neighbours[3] = GetPixelFast(x + radix, y - radix);
                    neighbours[4] = GetPixelFast(x + radix, y + radix);
                    neighbours[5] = GetPixelFast(x, y + radix);
                    neighbours[6] = GetPixelFast(x, y - 2 * radix);
                    bool matchFound = false;
                    for (int index = 0; index < 7; index++)
                    {
                        if (neighbours[index] == current)
                        {
                            matchFound = true;
                            break;
                        }
                    }
                    if (!matchFound)
                    {
                        for (int dx = 0; dx < radix; dx++)
                        {
                            for (int dy = 0; dy < radix; dy++)
                            {
                                SetPixelFast(x + dx, y + dy, neighbours[0]);
                                SetPixelFast(x + radix + dx, y + dy, neighbours[0]);
                                SetPixelFast(x + dx, y - radix + dy, neighbours[0]);
                            }
                        }
                    }
                }
            }

            // L shape: current, right and below
            for (int x = radix; x < width - 2 * radix; x++)
            {
                // Right-and-below L. The fill colour is still taken from beyond the right cell,
                // not from below.
                for (int y = radix; y < height - 2 * radix; y++)
                {
                    Color current = GetPixelFast(x, y);
                    Color[] neighbours = new Color[7];
                    neighbours[0] = GetPixelFast(x + 2 * radix, y);
                    neighbours[1] = GetPixelFast(x - radix, y + radix);
                    neighbours[2] = GetPixelFast(x + radix, y - radix);
                    neighbours[3] = GetPixelFast(x + radix, y + radix);
                    neighbours[4] = GetPixelFast(x, y - radix);
                    neighbours[5] = GetPixelFast(x - radix, y);
                    neighbours[6] = GetPixelFast(x, y + 2 * radix);
                    bool matchFound = false;
                    for (int index = 0; index < 7; index++)
                    {
                        if (neighbours[index] == current)
                        {
                            matchFound = true;
                            break;
                        }
                    }
                    if (!matchFound)
                    {
                        for (int dx = 0; dx < radix; dx++)
                        {
                            for (int dy = 0; dy < radix; dy++)
                            {
                                SetPixelFast(x + dx, y + dy, neighbours[0]);
                                SetPixelFast(x + radix + dx, y + dy, neighbours[0]);
                                SetPixelFast(x + dx, y + radix + dy, neighbours[0]);
                            }
                        }
                    }
                }
            }

            // L shape: current, right and lower right
            for (int x = radix; x < width - 2 * radix; x++)
            {
                // Right-and-lower-right L. Its ring includes (x + 2*radix, y + radix), inside the
                // x limit of width - 2*radix.
                for (int y = radix; y < height - 2 * radix; y++)
                {
                    Color current = GetPixelFast(x, y);
                    Color[] neighbours = new Color[7];
                    neighbours[0] = GetPixelFast(x + 2 * radix, y);
                    neighbours[1] = GetPixelFast(x, y + radix);
                    neighbours[2] = GetPixelFast(x, y - radix);
                    neighbours[3] = GetPixelFast(x + 2 * radix, y + radix);
                    neighbours[4] = GetPixelFast(x + radix, y - radix);
                    neighbours[5] = GetPixelFast(x - radix, y);
                    neighbours[6] = GetPixelFast(x + radix, y + 2 * radix);
                    bool matchFound = false;
                    for (int index = 0; index < 7; index++)
                    {
                        if (neighbours[index] == current)
                        {
                            matchFound = true;
                            break;
                        }
                    }
                    if (!matchFound)
                    {
                        for (int dx = 0; dx < radix; dx++)
                        {
                            for (int dy = 0; dy < radix; dy++)
                            {
                                SetPixelFast(x + dx, y + dy, neighbours[0]);
                                SetPixelFast(x + radix + dx, y + dy, neighbours[0]);
                                SetPixelFast(x + radix + dx, y + radix + dy, neighbours[0]);
                            }
                        }
                    }
                }
            }

            // Square of four
            for (int x = radix; x < width - 2 * radix; x++)
            {
                // Square of four, tested against all eight ring cells.
                for (int y = radix; y < height - 2 * radix; y++)
                {
                    Color current = GetPixelFast(x, y);
                    Color[] neighbours = new Color[8];
                    neighbours[0] = GetPixelFast(x + 2 * radix, y);
                    neighbours[1] = GetPixelFast(x - radix, y + radix);
                    neighbours[2] = GetPixelFast(x, y - radix);
                    neighbours[3] = GetPixelFast(x, y + 2 * radix);
                    neighbours[4] = GetPixelFast(x + radix, y - radix);
                    neighbours[5] = GetPixelFast(x - radix, y);
                    neighbours[6] = GetPixelFast(x + radix, y + 2 * radix);
                    neighbours[7] = GetPixelFast(x + 2 * radix, y + radix);
                    bool matchFound = false;
                    for (int index = 0; index < 8; index++)
                    {
                        if (neighbours[index] == current)
                        {
                            matchFound = true;
                            break;
                        }
                    }
                    // Any match among the eight keeps the square. Otherwise all four blocks take
                    // the colour from the right of the top row.
                    if (!matchFound)
                    {
                        for (int dx = 0; dx < radix; dx++)
                        {
                            for (int dy = 0; dy < radix; dy++)
                            {
                                SetPixelFast(x + dx, y + dy, neighbours[0]);
                                SetPixelFast(x + radix + dx, y + dy, neighbours[0]);
                                SetPixelFast(x + radix + dx, y + radix + dy, neighbours[0]);
                                SetPixelFast(x + dx, y + radix + dy, neighbours[0]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles single-cell orphans. Interior cells are visited on a grid aligned to radix and
        /// replaced when their four edge neighbours agree. The four image edges are then scanned
        /// one pixel at a time against three neighbours, since the fourth would lie outside the
        /// image. The edge loops start and stop one radix from each end, so no corner block is ever
        /// tested.
        /// </summary>
        private unsafe void Remove_orphans_1_same(nint scan0, int stride, int width, int height, int radix)
        {
            byte* basePtr = (byte*)scan0;

            Color GetPixelFast(int x, int y)
            {
                byte* pixel = basePtr + y * stride + x * 4;
                return Color.FromArgb(pixel[3], pixel[2], pixel[1], pixel[0]);
            }

            void SetPixelFast(int x, int y, Color color)
            {
                byte* pixel = basePtr + y * stride + x * 4;
                pixel[0] = color.B;
                pixel[1] = color.G;
                pixel[2] = color.R;
                pixel[3] = color.A;
            }

            // Holds the fixed row or column for each of the edge passes that follow.
            int row, column;

            // Interior cells
            for (int x = radix; x < width - radix; x += radix)
            {
                // x and y advance by radix, so only cell origins at multiples of radix are tested.
                // With width 10 and radix 3, x takes 3 and 6; x = 9 is skipped because its right
                // read would need column 12.
                for (int y = radix; y < height - radix; y += radix)
                {
                    Color current = GetPixelFast(x, y);
                    // Right, left, below and above, each one radix away.
                    Color[] neighbours = new Color[4];
                    neighbours[0] = GetPixelFast(x + radix, y);
                    neighbours[1] = GetPixelFast(x - radix, y);
                    neighbours[2] = GetPixelFast(x, y + radix);
                    neighbours[3] = GetPixelFast(x, y - radix);
                    bool allSame = true;
                    for (int first = 0; first < 4; first++)
                    {
                        for (int second = first + 1; second < 4; second++)
                        {
                            if (neighbours[first] != neighbours[second])
                            {
                                allSame = false;
                                break;
                            }
                        }
                    }
                    // The neighbours must agree exactly, while the current pixel is judged by
                    // differentColor. The fill uses the right neighbour's colour.
                    if (allSame && differentColor(current, neighbours[0]))
                    {
                        for (int dx = 0; dx < radix; dx++)
                        {
                            for (int dy = 0; dy < radix; dy++)
                            {
                                SetPixelFast(x + dx, y + dy, neighbours[0]);
                            }
                        }
                    }
                }
            }

            // Top edge
            row = 0;
            // Steps one pixel at a time along row 0, not by radix, sampling left, right and below.
            // With width 10 and radix 3, x runs 3 to 6 and the last possible fill covers columns 6
            // to 8 on rows 0 to 2.
            for (int x = radix; x < width - radix; x++)
            {
                Color current = GetPixelFast(x, row);
                Color right = GetPixelFast(x + radix, row);
                Color left = GetPixelFast(x - radix, row);
                Color below = GetPixelFast(x, row + radix);
                // Each pair of the three neighbours is checked with differentColor instead of
                // exact equality, and the current pixel must differ from right, whose colour is
                // used for the fill.
                if (!differentColor(left, right) && !differentColor(left, below) && !differentColor(right, below) && differentColor(current, right))
                {
                    for (int dx = 0; dx < radix; dx++)
                    {
                        for (int dy = 0; dy < radix; dy++)
                        {
                            SetPixelFast(x + dx, row + dy, right);
                        }
                    }
                }
            }

            // Bottom edge
            row = height - 1;
            // Row height - 1 is sampled for the test, and the write below covers rows row - radix
            // + 1 to row. Example: height 100, radix 3 writes rows 97 to 99.
            for (int x = radix; x < width - radix; x++)
            {
                // Samples the bottom row against left, right and the pixel one radix above. That
                // read at height - 1 - radix needs height greater than radix.
                Color current = GetPixelFast(x, row);
                Color right = GetPixelFast(x + radix, row);
                Color above = GetPixelFast(x, row - radix);
                Color left = GetPixelFast(x - radix, row);
                if (!differentColor(left, right) && !differentColor(left, above) && !differentColor(right, above) && differentColor(current, right))
                {
                    for (int dx = 0; dx < radix; dx++)
                    {
                        for (int dy = 0; dy < radix; dy++)
                        {
                            SetPixelFast(x + dx, row - radix + 1 + dy, right);
                        }
                    }
                }
            }

            // Left edge
            column = 0;
            // Steps one pixel at a time down column 0. It tests right, below and above, and fills
            // columns 0 to radix - 1 on rows y to y + radix - 1 with right.
            for (int y = radix; y < height - radix; y++)
            {
                Color current = GetPixelFast(column, y);
                Color right = GetPixelFast(column + radix, y);
                Color below = GetPixelFast(column, y + radix);
                Color above = GetPixelFast(column, y - radix);
                if (!differentColor(below, right) && !differentColor(above, below) && !differentColor(right, above) && differentColor(current, right))
                {
                    for (int dx = 0; dx < radix; dx++)
                    {
                        for (int dy = 0; dy < radix; dy++)
                        {
                            SetPixelFast(column + dx, y + dy, right);
                        }
                    }
                }
            }

            // Right edge
            column = width - 1;
            // Column width - 1 is sampled; the block written covers columns width - radix to
            // width - 1.
            for (int y = radix; y < height - radix; y++)
            {
                // The left neighbour is read at width - 1 - radix; the left neighbour supplies
                // both the comparison and the fill colour.
                Color current = GetPixelFast(column, y);
                Color left = GetPixelFast(column - radix, y);
                Color below = GetPixelFast(column, y + radix);
                Color above = GetPixelFast(column, y - radix);
                if (!differentColor(below, left) && !differentColor(above, below) && !differentColor(left, above) && differentColor(current, left))
                {
                    for (int dx = 0; dx < radix; dx++)
                    {
                        for (int dy = 0; dy < radix; dy++)
                        {
                            SetPixelFast(column - radix + 1 + dx, y + dy, left);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A size-2 uniform-ring pass that works through Bitmap.GetPixel and SetPixel on
        /// m_newBitmap instead of a locked buffer, with only the two pair shapes. Unlike the
        /// pointer overload, it steps by radix, so only grid-aligned cells are tested. It also
        /// requires the partner to match current under differentColor before filling.
        /// </summary>
        private void Remove_orphans_2_same(int radix)
        {
            // Horizontal pair
            for (int x = radix; x < m_newBitmap.Width - 2 * radix; x += radix)
            {
                for (int y = radix; y < m_newBitmap.Height - radix; y += radix)
                {
                    Color current = m_newBitmap.GetPixel(x, y);
                    // The partner is the second cell of the pair. Here it must agree with current,
                    // so a pair of two different colours is never filled.
                    Color partner = m_newBitmap.GetPixel(x + radix, y);
                    Color[] neighbours = new Color[6];
                    neighbours[0] = m_newBitmap.GetPixel(x + 2 * radix, y);
                    neighbours[1] = m_newBitmap.GetPixel(x - radix, y);
                    neighbours[2] = m_newBitmap.GetPixel(x, y + radix);
                    neighbours[3] = m_newBitmap.GetPixel(x, y - radix);
                    neighbours[4] = m_newBitmap.GetPixel(x + radix, y + radix);
                    neighbours[5] = m_newBitmap.GetPixel(x + radix, y - radix);
                    bool allSame = true;
                    // Every pair of ring cells must be exactly equal. A mismatch ends only the
                    // inner loop, but allSame stays false.
                    for (int first = 0; first < neighbours.Length; first++)
                    {
                        for (int second = first + 1; second < neighbours.Length; second++)
                        {
                            if (neighbours[first] != neighbours[second])
                            {
                                allSame = false;
                                break;
                            }
                        }
                    }
                    // Fills when the ring is uniform, current and partner count as the same
                    // colour, and current differs from the ring. Example: current and partner both
                    // grey inside a ring of six white cells turn white.
                    if (allSame && !differentColor(current, partner) && differentColor(current, neighbours[0]))
                    {
                        for (int dx = 0; dx < radix; dx++)
                        {
                            for (int dy = 0; dy < radix; dy++)
                            {
                                m_newBitmap.SetPixel(x + dx, y + dy, neighbours[0]);
                                m_newBitmap.SetPixel(x + radix + dx, y + dy, neighbours[0]);
                            }
                        }
                    }
                }
            }

            // Vertical pair
            for (int x = radix; x < m_newBitmap.Width - radix; x += radix)
            {
                // y stops before height - 2*radix because the ring reads two cells below current.
                for (int y = radix; y < m_newBitmap.Height - 2 * radix; y += radix)
                {
                    Color current = m_newBitmap.GetPixel(x, y);
                    Color partner = m_newBitmap.GetPixel(x, y + radix);
                    Color[] neighbours = new Color[6];
                    // In this overload, neighbours[0] is the cell right of current, so vertical
                    // pairs are filled from the right side rather than from below.
                    neighbours[0] = m_newBitmap.GetPixel(x + radix, y);
                    neighbours[1] = m_newBitmap.GetPixel(x + radix, y + radix);
                    neighbours[2] = m_newBitmap.GetPixel(x - radix, y);
                    neighbours[3] = m_newBitmap.GetPixel(x - radix, y + radix);
                    neighbours[4] = m_newBitmap.GetPixel(x, y + 2 * radix);
                    neighbours[5] = m_newBitmap.GetPixel(x, y - radix);
                    bool allSame = true;
                    for (int first = 0; first < neighbours.Length; first++)
                    {
                        for (int second = first + 1; second < neighbours.Length; second++)
                        {
                            if (neighbours[first] != neighbours[second])
                            {
                                allSame = false;
                                break;
                            }
                        }
                    }
                    if (allSame && !differentColor(current, partner) && differentColor(current, neighbours[0]))
                    {
                        for (int dx = 0; dx < radix; dx++)
                        {
                            for (int dy = 0; dy < radix; dy++)
                            {
                                // Writes the current block and the partner block below it. Each
                                // SetPixel call goes through the Bitmap object, one pixel at a
                                // time.
                                m_newBitmap.SetPixel(x + dx, y + dy, neighbours[0]);
                                m_newBitmap.SetPixel(x + dx, y + radix + dy, neighbours[0]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Routes by size and criteria using case-sensitive string matches. For size 1, only the
        /// exact text "Different" selects the differing pass, and any other text runs the same
        /// pass. For size 2 the default flips: only "Same" selects the same pass, and other text
        /// such as "same" runs the differing one. Every other size, including 0 and negatives, goes
        /// to the boundary pass.
        /// </summary>
        private void Remove_orphans(nint scan0, int stride, int width, int height, int radix, int orphanSize, string orphanCriteria)
        {
            if (orphanSize == 1)
            {
                if (orphanCriteria == "Different")
                {
                    Remove_orphans_1_different(scan0, stride, width, height, radix);
                    return;
                }
                Remove_orphans_1_same(scan0, stride, width, height, radix);
                return;
            }
            if (orphanSize == 2)
            {
                if (orphanCriteria == "Same")
                {
                    Remove_orphans_2_same(scan0, stride, width, height, radix);
                    return;
                }
                Remove_orphans_2_different(scan0, stride, width, height, radix);
                return;
            }
            Remove_orphans_size_greater_than_two(scan0, stride, width, height, radix, orphanSize, orphanCriteria);
        }

        /// <summary>
        /// Runs on the UI thread. The pixel work is awaited on a worker thread, and the form is
        /// updated after the await returns.
        /// </summary>
        private async void buttonRemoveOrphans_Click(object sender, EventArgs e)
        {
            int orphanSize = 1;
            string orphanSizeText = comboBoxOrphanSize.Text.Trim();
            // int.TryParse sets orphanSize to 0 when the text is not a number. Such text therefore
            // yields size 0, which passes the size check below and is routed to the boundary pass.
            if (!string.IsNullOrWhiteSpace(orphanSizeText))
                int.TryParse(orphanSizeText, out orphanSize);

            int radix = 1;
            string radixText = textBoxRadix.Text.Trim();
            if (!string.IsNullOrWhiteSpace(radixText))
            {
                // Non-numeric text or a value below 1 falls back to 1. radix must be at least 1
                // because it is both the block size and the step of the interior grid loop.
                if (!int.TryParse(radixText, out radix) || radix < 1)
                    radix = 1;
            }

            // Any non-blank text is passed through unchanged; the dispatcher and the boundary pass
            // compare it with "Same" and "Different".
            string orphanCriteria = "Same";
            string orphanCriteriaText = comboBoxOrphanCriteria.Text.Trim();
            if (!string.IsNullOrWhiteSpace(orphanCriteriaText))
                orphanCriteria = orphanCriteriaText;

            // The first run works on a copy of m_bitmap, so the source image itself is never
            // edited here.
            if (m_newBitmap == null)
                m_newBitmap = new Bitmap(m_bitmap);

            // Sizes up to 2 need only the pixels. Larger sizes work on the regions in
            // myBoundaries, so they go ahead only when at least one region exists.
            if (orphanSize <= 2 || myBoundaries.Count != 0)
            {
                int width = m_newBitmap.Width;
                int height = m_newBitmap.Height;
                Rectangle rect = new Rectangle(0, 0, width, height);
                // A copy is locked, so the shown m_newBitmap can still be painted, and a second
                // run started meanwhile locks a copy of its own. Locking as Format32bppArgb
                // guarantees the 4-byte B, G, R, A layout that the pointer helpers assume,
                // whatever the bitmap's own format.
                Bitmap orphanBitmap = new Bitmap(m_newBitmap);
                BitmapData bmpData = orphanBitmap.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                try
                {
                    nint scan0 = bmpData.Scan0;
                    int stride = bmpData.Stride;
                    // scan0 and stride are read before the worker starts. The buffer stays locked,
                    // and its address valid, for the whole awaited run.
                    await Task.Run(() => Remove_orphans(scan0, stride, width, height, radix, orphanSize, orphanCriteria));
                }
                finally
                {
                    // In finally, so the lock is released even if a pass throws. With ReadWrite
                    // access, unlocking writes the edited bytes back into orphanBitmap.
                    orphanBitmap.UnlockBits(bmpData);
                }
                // The edited copy becomes the working bitmap and is shown.
                m_newBitmap = orphanBitmap;
                pictureBoxPallet.Image = m_newBitmap;
                pictureBoxPallet.Invalidate();
                MessageBox.Show("Orphans removed.");
            }
            else
            {
                MessageBox.Show("Regions must be deliniated if the orphan size is greater than 1.");
            }
        }

        /// <summary>
        /// Writes no pixels. It reads colours from the locked buffer and, for each small region,
        /// may change only that region's Colour in myBoundaries, so the bitmap copied back
        /// afterwards is unchanged. A region qualifies when its width and height, both measured in
        /// radix units, are at most orphanSize. It is then tested against its outer boundary using
        /// the chosen criteria.
        /// </summary>
        private unsafe void Remove_orphans_size_greater_than_two(nint scan0, int stride, int width, int height, int radix, int orphanSize, string orphanCriteria)
        {
            // Only a reader is defined, because this pass never writes to the buffer.
            byte* basePtr = (byte*)scan0;

            Color GetPixelFast(int x, int y)
            {
                byte* pixel = basePtr + y * stride + x * 4;
                return Color.FromArgb(pixel[3], pixel[2], pixel[1], pixel[0]);
            }

            for (int k = 0; k < myBoundaries.Count; k++)
            {
                // Sizes in radix units, truncated by the int cast. Example: a region 7 wide and 5
                // tall with radix 3 gives wide 2 and tall 1, so Math.Max is 2 and the region
                // qualifies for any orphanSize of 2 or more.
                int wide = (int)(myBoundaries[k].Width / radix);
                int tall = (int)(myBoundaries[k].Height / radix);
                if (Math.Max(wide, tall) <= orphanSize)
                {
                    Color ocolor = Color.White;
                    List<Point> outerBoundary = myBoundaries[k].OuterBoundary;
                    bool allsame = true;
                    // allsame starts true, and the loop sets it false at the first point that
                    // fails the chosen criterion.
                    for (int j = 0; j < outerBoundary.Count; j++)
                    {
                        if (orphanCriteria == "Same")
                        {
                            Color color1 = GetPixelFast(outerBoundary[j].X, outerBoundary[j].Y);
                            // Under "Same", every outer boundary point must have the colour of the
                            // first outer point. A mismatch clears allsame and stops the scan.
                            Color firstColour = GetPixelFast(outerBoundary[0].X, outerBoundary[0].Y);
                            if (color1 == firstColour)
                                continue;
                            allsame = false;
                            break;
                        }
                        else
                        {
                            Color color1 = GetPixelFast(outerBoundary[j].X, outerBoundary[j].Y);
                            // Under any other text, the region's own colour is read at its first
                            // Boundary point, and no outer point may share it. Example: a red
                            // region ringed by blue and green qualifies, but one outer red pixel
                            // rules it out.
                            Color regionColour = GetPixelFast(myBoundaries[k].Boundary[0].X, myBoundaries[k].Boundary[0].Y);
                            if (color1 == regionColour)
                            {
                                allsame = false;
                                break;
                            }
                        }
                    }
                    if (allsame)
                    {
                        // The new colour always comes from the first outer boundary point, even
                        // under the differing criterion, where outer points may vary.
                        ocolor = GetPixelFast(outerBoundary[0].X, outerBoundary[0].Y);
                        // The comparison skips the assignment when the region already has this
                        // colour; otherwise Colour takes the surrounding colour.
                        if (ocolor != myBoundaries[k].Colour)
                            myBoundaries[k].Colour = ocolor;
                    }
                }
            }
        }
    }
}
