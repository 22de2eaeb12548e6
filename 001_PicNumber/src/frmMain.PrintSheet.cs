/*
 * Builds a print-sheet bitmap that tiles one source image as labels in a fixed grid, with the grid
 * chosen by the layout code in ratio. Label sizes are fixed in inches and scaled by dpi. The gaps
 * are given in millimetres and converted to pixels. Each layout allocates a bitmap just large
 * enough for its grid, clears it to white and stretches the source into every cell. The caller
 * receives a new Bitmap, and the source itself is never altered.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PicNumber
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// ratio picks layouts 1 to 7, and any other value falls to the default copy; levelWidth
        /// and height are the horizontal and vertical gaps in millimetres, placed only between
        /// cells, so the sheet has no outer margin.
        /// </summary>
        private Bitmap GetBitmap(Image source, int ratio, int dpi, float levelWidth, float height)
        {
            // 水平和垂直间距（毫米换算为像素）
            int gapX = (int)Math.Round(levelWidth / 25.4f * dpi);
            // Millimetres become pixels through mm / 25.4 * dpi, rounded; for example, a 2 mm gap
            // at 300 dpi is 23.62, which rounds to 24 px.
            int gapY = (int)Math.Round(height / 25.4f * dpi);

            // 各种标签的宽度和高度（英寸 * DPI）
            int smallWidth = (int)Math.Round(0.98f * dpi);
            // At 300 dpi the small label is 0.98 × 1.38 inches, which is 294 × 414 px.
            int smallHeight = (int)Math.Round(1.38f * dpi);
            int bigWidth = (int)Math.Round(1.38f * dpi);
            // At 300 dpi the big label is 414 × 579 px, so it is as wide as the small label is
            // tall.
            int bigHeight = (int)Math.Round(1.93f * dpi);
            int midWidth = (int)Math.Round(1.3779528f * dpi);
            // These inch values equal 35 × 45 mm; at 300 dpi they give 413 × 531 px.
            int midHeight = (int)Math.Round(1.7716535f * dpi);

            // Every case, including default, assigns target, so the method does not return null.
            Bitmap target = null;
            switch (ratio)
            {
                // With 24 px gaps at 300 dpi, a 3×3 grid of small labels is 3*294+2*24 = 930 px
                // wide and 3*414+2*24 = 1290 px high.
                case 1:
                {
                    // 3行3列
                    target = new Bitmap(smallWidth * 3 + gapX * 2, smallHeight * 3 + gapY * 2);
                    // Setting the resolution to dpi makes each label print at its intended inch
                    // size rather than at the default bitmap DPI.
                    target.SetResolution(dpi, dpi);
                    using (Graphics g = Graphics.FromImage(target))
                    {
                        g.Clear(Color.White);
                        // Bicubic interpolation smooths the source when it is stretched or shrunk
                        // to the label cell.
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;

                        for (int i = 0; i < 3; i++)
                        {
                            for (int j = 0; j < 3; j++)
                            {
                                int x = j * (smallWidth + gapX);
                                // The cell pitch is the label size plus one gap, so cell (row i,
                                // column j) starts at j*(w+gapX), i*(h+gapY).
                                int y = i * (smallHeight + gapY);
                                g.DrawImage(source, x, y, smallWidth, smallHeight);
                            }
                        }
                    }
                    break;
                }
                // This layout uses two rows of four small labels; the height needs only one gapY,
                // between the two rows.
                case 2:
                {
                    // 2行4列
                    target = new Bitmap(smallWidth * 4 + gapX * 3, smallHeight * 2 + gapY);
                    target.SetResolution(dpi, dpi);
                    using (Graphics g = Graphics.FromImage(target))
                    {
                        g.Clear(Color.White);
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;

                        for (int i = 0; i < 2; i++)
                        {
                            for (int j = 0; j < 4; j++)
                            {
                                int x = j * (smallWidth + gapX);
                                int y = i * (smallHeight + gapY);
                                g.DrawImage(source, x, y, smallWidth, smallHeight);
                            }
                        }
                    }
                    break;
                }
                // This layout uses two rows of five small labels, laid out the same way as case 2
                // with one extra column.
                case 3:
                {
                    // 2行5列
                    target = new Bitmap(smallWidth * 5 + gapX * 4, smallHeight * 2 + gapY);
                    target.SetResolution(dpi, dpi);
                    using (Graphics g = Graphics.FromImage(target))
                    {
                        g.Clear(Color.White);
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;

                        for (int i = 0; i < 2; i++)
                        {
                            for (int j = 0; j < 5; j++)
                            {
                                int x = j * (smallWidth + gapX);
                                int y = i * (smallHeight + gapY);
                                g.DrawImage(source, x, y, smallWidth, smallHeight);
                            }
                        }
                    }
                    break;
                }
                // This layout is the same 2×4 grid as case 2 but uses the mid label size.
                case 4:
                {
                    // 2行4列
                    target = new Bitmap(midWidth * 4 + gapX * 3, midHeight * 2 + gapY);
                    target.SetResolution(dpi, dpi);
                    using (Graphics g = Graphics.FromImage(target))
                    {
                        g.Clear(Color.White);
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;

                        for (int i = 0; i < 2; i++)
                        {
                            for (int j = 0; j < 4; j++)
                            {
                                int x = j * (midWidth + gapX);
                                int y = i * (midHeight + gapY);
                                g.DrawImage(source, x, y, midWidth, midHeight);
                            }
                        }
                    }
                    break;
                }
                // This layout is a 2×2 grid of big labels, with one gap in each direction.
                case 5:
                {
                    // 2行2列
                    target = new Bitmap(bigWidth * 2 + gapX, bigHeight * 2 + gapY);
                    target.SetResolution(dpi, dpi);
                    using (Graphics g = Graphics.FromImage(target))
                    {
                        g.Clear(Color.White);
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;

                        for (int i = 0; i < 2; i++)
                        {
                            for (int j = 0; j < 2; j++)
                            {
                                int x = j * (bigWidth + gapX);
                                int y = i * (bigHeight + gapY);
                                g.DrawImage(source, x, y, bigWidth, bigHeight);
                            }
                        }
                    }
                    break;
                }
                case 6:
                {
                    // 左侧4个旋转的小标签，右侧2行1列的大标签
                    int rotatedWidth = smallHeight;
                    // A small label turned on its side swaps width and height, so each left-column
                    // cell is 414 × 294 px at 300 dpi.
                    int rotatedHeight = smallWidth;
                    int wmax = rotatedWidth + gapX + bigWidth;
                    // The sheet height is the taller of the two columns: at 300 dpi with 24 px
                    // gaps, max(4*294+3*24 = 1248, 2*579+24 = 1182) = 1248.
                    int hmax = Math.Max(rotatedHeight * 4 + gapY * 3, bigHeight * 2 + gapY);
                    target = new Bitmap(wmax, hmax);
                    target.SetResolution(dpi, dpi);
                    using (Graphics g = Graphics.FromImage(target))
                    {
                        g.Clear(Color.White);
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;

                        // Rotation works on a copy, so the caller's source image is left unturned
                        // for the right column and for later calls.
                        Bitmap rotated = new Bitmap(source);
                        // Rotate270FlipNone turns the image a quarter turn counter-clockwise,
                        // which swaps its dimensions to match the rotated cells.
                        rotated.RotateFlip(RotateFlipType.Rotate270FlipNone);
                        for (int i = 0; i < 4; i++)
                        {
                            int y = i * (rotatedHeight + gapY);
                            g.DrawImage(rotated, 0, y, rotatedWidth, rotatedHeight);
                        }
                        rotated.Dispose();

                        // The big labels start one rotated label width plus one gap from the left
                        // edge.
                        int right = rotatedWidth + gapX;
                        for (int i = 0; i < 2; i++)
                        {
                            int y = i * (bigHeight + gapY);
                            g.DrawImage(source, right, y, bigWidth, bigHeight);
                        }
                    }
                    break;
                }
                case 7:
                {
                    // 上方2行5列的小标签，下方2行3列的大标签
                    int wmax = Math.Max(smallWidth * 5 + gapX * 4, bigWidth * 3 + gapX * 2);
                    int hmax = smallHeight * 2 + bigHeight * 2 + gapY * 3;
                    target = new Bitmap(wmax, hmax);
                    target.SetResolution(dpi, dpi);
                    using (Graphics g = Graphics.FromImage(target))
                    {
                        g.Clear(Color.White);
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;

                        for (int i = 0; i < 2; i++)
                        {
                            for (int j = 0; j < 5; j++)
                            {
                                int x = j * (smallWidth + gapX);
                                int y = i * (smallHeight + gapY);
                                g.DrawImage(source, x, y, smallWidth, smallHeight);
                            }
                        }

                        int left = 0;
                        // Two gapY are used here: one between the two small rows and one
                        // separating the small block from the big block.
                        int top = smallHeight * 2 + gapY * 2;
                        for (int i = 0; i < 2; i++)
                        {
                            for (int j = 0; j < 3; j++)
                            {
                                int x = left + j * (bigWidth + gapX);
                                int y = top + i * (bigHeight + gapY);
                                g.DrawImage(source, x, y, bigWidth, bigHeight);
                            }
                        }
                    }
                    break;
                }
                default:
                {
                    // For an unrecognised ratio the result is an unscaled copy of the source,
                    // tagged only with the requested dpi.
                    target = new Bitmap(source);
                    target.SetResolution(dpi, dpi);
                    break;
                }
            }
            // Return new image
            return target;
        }
    }
}
