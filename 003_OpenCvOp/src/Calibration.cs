/*
 * Calibrates a camera from chessboard photos with OpenCV and uses the result to undistort images.
 * CheckChessboardPIc tests a single picture for an 11x8 inner-corner grid. MakeCalibrationPar
 * finds that grid in every file of a folder, pairs each with an identical flat world grid, runs
 * CalibrateCamera, and writes the camera matrix and distortion coefficients to two XML files.
 * ExcutCalibration reads those two files back, so it depends on an earlier successful
 * MakeCalibrationPar. CompareBytes compares two byte arrays element by element.
 */
using System;
using System.IO;
using OpenCvSharp;

namespace OpenCvOp
{
    public class Calibration
    {
        /// <summary>
        /// 检查棋盘标定图片
        /// </summary>
        /// <param name="picStr">图片路径</param>
        /// <param name="cornerText">角点数据</param>
        /// <returns></returns>
        public bool CheckChessboardPIc(string picStr, out string cornerText)
        {
            using Mat temMat = new Mat();
            using Mat tmpMat = new Mat(picStr, ImreadModes.AnyColor);
            // Counts inner corners per row and column, not squares, so the printed board must have
            // exactly this layout.
            Size m_boardSize = new Size(11, 8);

            // On success the detected corner coordinates are written into temMat, and Dump turns
            // them into text.
            bool found = Cv2.FindChessboardCornersSB(tmpMat, m_boardSize, temMat,
                ChessboardFlags.Exhaustive);
            if (found)
            {
                cornerText = temMat.Dump();
                return true;
            }
            // The out parameter must be assigned on every path, so a failed detection yields an
            // empty string.
            cornerText = string.Empty;
            return false;
        }

        /// <summary>
        /// 进行矫正，并保存数据
        /// </summary>
        /// <returns></returns>
        public bool MakeCalibrationPar(string path)
        {
            #region 读取图片

            string currentPath = "testPar";
            //图片张数
            int sum = 0;
            // When at least one image is read, the size of the first one overwrites this value.
            Size m_imageSize = new Size(1280, 720);
            Size m_boardSize = new Size(11, 8);
            int m_boardN = m_boardSize.Width * m_boardSize.Height;

            // Every file in the folder is loaded as an image. If the grid is missing in any one of
            // them, the whole method returns false.
            string[] filelist = Directory.GetFiles(path);
            //构建图像角点数组
            Mat[] imagePointMat1 = new Mat[filelist.Length];

            int k = 0;
            bool isBool = k < filelist.Length;
            while (isBool) //循环读取图片，对图片进行操作
            {
                using Mat m1 = new Mat(filelist[k], ImreadModes.AnyColor);
                if (sum == 0)
                {
                    m_imageSize.Width = m1.Cols;
                    m_imageSize.Height = m1.Rows;
                }
                Mat image1 = new Mat();
                // image1 is not disposed because it is stored in imagePointMat1 and passed to
                // CalibrateCamera later.
                bool found = Cv2.FindChessboardCornersSB(m1, m_boardSize, image1, ChessboardFlags.Exhaustive);
                if (!found)
                {
                    return false;
                }
                using Mat image_new = new Mat();
                Cv2.CvtColor(m1, image_new, ColorConversionCodes.RGB2GRAY);
                //将图像上的点添加到图像矫正的坐标系数组
                imagePointMat1[k] = image1;
                sum++;
                k++;
                isBool = k < filelist.Length;
            }

            #endregion

            #region 获取点

            // Sets the spacing of the world grid in arbitrary units. For example, the corner at
            // row i=2, column j=3 becomes (12, 8, 0).
            Size squareSize = new Size(4, 4);
            //构建空间角点数组
            Mat[] objectPointMat = new Mat[sum];
            //构建角点矩阵
            Mat cameraMatrix = new Mat(3, 3, MatType.CV_32FC1);

            //构建畸变系数矩阵
            Mat distCoefficients = new Mat(1, 5, MatType.CV_32FC1);

            // Each accepted image gets the same planar grid of 88 points. Columns vary fastest,
            // which matches the row-by-row order of the point list.
            for (int n = 0; n < sum; n++)
            {
                Mat realPointMat = new Mat();
                //获取角点
                for (int i = 0; i < m_boardSize.Height; i++)
                {
                    for (int j = 0; j < m_boardSize.Width; j++)
                    {
                        //生成实际角点坐标
                        Point3f realPoint = new Point3f();
                        realPoint.X = j * squareSize.Width;
                        realPoint.Y = i * squareSize.Height;
                        realPoint.Z = 0;
                        realPointMat.PushBack(realPoint); //写入世界坐标系
                    }
                }
                // 将空间上真实角点坐标添加到图像矫正所需要的三维空间坐标系
                objectPointMat[n] = realPointMat;
            }
            #endregion

            #region 矫正

            // Returns the RMS reprojection error in pixels. The per-view rotation and translation
            // vectors are discarded.
            double err = Cv2.CalibrateCamera(objectPointMat, imagePointMat1, m_imageSize, cameraMatrix,
                             distCoefficients, out var _, out var _);

            // Nothing is saved unless the RMS error is at most 0.2. An error of 0.15 passes, while
            // 0.3 returns false.
            if (err <= 0.2)//计算误差 如果误差小于等于0.2则认为，矫正的结果可以，就把矩阵写入指定文件
            {
                FileStorage fs = null;
                try
                {
                    // The prefix is concatenated without a separator, giving
                    // testParCameraCalibration.xml relative to the working directory.
                    fs = new FileStorage(currentPath + "CameraCalibration.xml", FileStorage.Modes.Write);
                    fs.Write("Camera_Matrix", cameraMatrix);
                    fs.Dispose();
                    fs = new FileStorage(currentPath + "DistCoeffs.xml", FileStorage.Modes.Write);
                    fs.Write("Distortion_Coefficients", distCoefficients);
                    fs.Release();
                }
                catch (Exception)
                {
                    // If a write throws, the storage that is still open is released before
                    // returning false.
                    fs?.Release();
                    return false;
                }
                return true;
            }
            else
            {
                return false;
            }

            #endregion
        }

        /// <summary>
        /// 执行坐标矫正
        /// </summary>
        /// <param name="inputMat">待矫正的图片</param>
        public Mat ExcutCalibration(Mat inputMat)
        {
            // Must equal the prefix used in MakeCalibrationPar, or the saved files will not be
            // found.
            string currentPath = "testPar";

            Mat temMat = new Mat();
            Mat cameraMatrix;
            Mat distCoefficients;
            FileStorage fs = null;
            try
            {
                fs = new FileStorage(currentPath + "CameraCalibration.xml", FileStorage.Modes.Read);
                // Reads the node that MakeCalibrationPar wrote under the same key.
                cameraMatrix = (Mat)fs["Camera_Matrix"];
                fs.Dispose();
                fs = new FileStorage(currentPath + "DistCoeffs.xml", FileStorage.Modes.Read);
                distCoefficients = (Mat)fs["Distortion_Coefficients"];
                fs.Release();
            }
            catch (Exception)
            {
                fs?.Release();
                return null;
            }

            //矫正
            Cv2.Undistort(inputMat, temMat, cameraMatrix, distCoefficients);

            // The caller receives a new Mat and is responsible for disposing it.
            return temMat;
        }

        /// <summary>
        /// 比较数据是否一致
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        bool CompareBytes(byte[] first, byte[] second)
        {
            bool bol = false;

            bol = true;

            // Arrays of different length are unequal. Two empty arrays compare as equal.
            if (first.Length != second.Length)
            {
                return false;
            }

            for (int i = 0; i < first.Length; i++)
            {
                // The loop stops at the first differing byte.
                if (first[i] != second[i])
                {
                    bol = false;
                    break;
                }
            }
            return bol;
        }

    }
}
