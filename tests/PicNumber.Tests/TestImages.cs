using System;
using System.IO;
using OpenCvSharp;

namespace PicNumber.Tests
{
    /// <summary>Generated pictures for tests, saved as PNG files in a temp folder.</summary>
    public static class TestImages
    {
        /// <summary>
        /// A face-like drawing on white (dark hair, skin-coloured face with eyes and mouth, shoulders),
        /// the face filling about x 0.35–0.65 and y 0.3–0.6 of the picture. Returns the file path
        /// (made once per size; don't change the file).
        /// </summary>
        public static string Portrait(int width = 600, int height = 800)
        {
            lock (portraits)
            {
                if (portraits.TryGetValue((width, height), out string made) && File.Exists(made))
                    return made;
            }
            using (var m = new Mat(height, width, MatType.CV_8UC3, Scalar.White))
            {
                int cx = width / 2, w = width, h = height;
                Cv2.Ellipse(m, new Point(cx, h * 95 / 100), new Size(w * 30 / 100, h * 25 / 100), 0, 180, 360, new Scalar(90, 60, 40), -1);
                Cv2.Ellipse(m, new Point(cx, h * 40 / 100), new Size(w * 17 / 100, h * 17 / 100), 0, 0, 360, new Scalar(40, 40, 50), -1);
                Cv2.Ellipse(m, new Point(cx, h * 45 / 100), new Size(w * 15 / 100, h * 15 / 100), 0, 0, 360, new Scalar(150, 180, 225), -1);
                Cv2.Circle(m, new Point(cx - w * 6 / 100, h * 42 / 100), Math.Max(2, w / 60), new Scalar(30, 30, 30), -1);
                Cv2.Circle(m, new Point(cx + w * 6 / 100, h * 42 / 100), Math.Max(2, w / 60), new Scalar(30, 30, 30), -1);
                Cv2.Ellipse(m, new Point(cx, h * 52 / 100), new Size(w * 5 / 100, h * 2 / 100), 0, 0, 180, new Scalar(80, 80, 190), -1);
                string path = Save(m, "portrait");
                lock (portraits) portraits[(width, height)] = path;
                return path;
            }
        }

        /// <summary>
        /// A chessboard of (cornersX+1)×(cornersY+1) squares seen by a virtual camera turned by
        /// (tiltX, tiltY) degrees, as a 3-channel picture. Returns the file path.
        /// </summary>
        public static string Chessboard(string folder, int index, double tiltX, double tiltY, int cornersX = 11, int cornersY = 8)
        {
            const int sq = 30, width = 640, height = 480;
            int bw = (cornersX + 3) * sq, bh = (cornersY + 3) * sq;
            using (var board = new Mat(bh, bw, MatType.CV_8UC1, Scalar.White))
            {
                for (int y = 0; y <= cornersY; y++)
                    for (int x = 0; x <= cornersX; x++)
                        if ((x + y) % 2 == 0)
                            board.Rectangle(new Rect((x + 1) * sq, (y + 1) * sq, sq, sq), Scalar.Black, -1);
                // Homography K·[r1 r2 t] of the board plane (board centred at the origin, 1 px = 1 unit).
                double ax = tiltX * Math.PI / 180, ay = tiltY * Math.PI / 180, f = 700, dist = 900;
                double[,] r = {
                    { Math.Cos(ay), Math.Sin(ay) * Math.Sin(ax), Math.Sin(ay) * Math.Cos(ax) },
                    { 0, Math.Cos(ax), -Math.Sin(ax) },
                    { -Math.Sin(ay), Math.Cos(ay) * Math.Sin(ax), Math.Cos(ay) * Math.Cos(ax) } };
                double[] t = { 0, 0, dist }, c = { width / 2.0, height / 2.0 };
                var hm = new double[3, 3];
                for (int j = 0; j < 3; j++)
                {
                    double m2 = j < 2 ? r[2, j] : t[2];
                    for (int i = 0; i < 2; i++)
                        hm[i, j] = f * (j < 2 ? r[i, j] : t[i]) + c[i] * m2;
                    hm[2, j] = m2;
                }
                using (var shift = Mat.FromArray(new double[,] { { 1, 0, -bw / 2.0 }, { 0, 1, -bh / 2.0 }, { 0, 0, 1 } }))
                using (var hmat = Mat.FromArray(hm))
                using (var full = hmat * shift)
                using (var warped = new Mat())
                using (var color = new Mat())
                {
                    Cv2.WarpPerspective(board, warped, full.ToMat(), new Size(width, height), InterpolationFlags.Linear, BorderTypes.Constant, new Scalar(200));
                    Cv2.CvtColor(warped, color, ColorConversionCodes.GRAY2BGR);
                    string path = Path.Combine(folder, "board" + index + ".png");
                    Cv2.ImWrite(path, color);
                    return path;
                }
            }
        }

        static readonly System.Collections.Generic.Dictionary<(int, int), string> portraits = new System.Collections.Generic.Dictionary<(int, int), string>();

        static string Save(Mat m, string name)
        {
            string path = Path.Combine(Path.GetTempPath(), name + "_" + Guid.NewGuid().ToString("N") + ".png");
            Cv2.ImWrite(path, m);
            return path;
        }
    }
}
