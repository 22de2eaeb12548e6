/*
 * Lets the user frame the cut by hand in picSplitArea. The image is drawn around viewCenter,
 * rotated by viewAngle and scaled by viewZoom, under a fixed frame centered in the box whose
 * aspect ratio comes from outPar. A left press inside the frame pans the image, and a press
 * outside rotates it. The wheel zooms the image when the pointer is inside the frame, or resizes
 * the frame when it is outside. Each change redraws through DrawFaceImage, then SetFaceImage asks
 * faceDetect for the cut and shows it in pbResult; only the mouse release requests a non-preview
 * cut and reports errors.
 */
using Common;
using OpenCvOp;
using System;
using System.Drawing;
using System.Windows.Forms;
using static Common.CommonHelper;

namespace PicNumber
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// 鼠标是否在取景框内
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        bool IsInFrame(Point e)
        {

            float halfWidth = picSplitArea.Width / 2f;
            float halfHeight = picSplitArea.Height / 2f;
            // The frame height follows the output aspect ratio; e.g. frameWidth 300 with an output
            // of 295×413 gives a height of 420.
            float heigH = frameWidth * outPar.outSizeH / outPar.outSizeW;
            return (e.X >= halfWidth - frameWidth / 2)
                && (e.X <= halfWidth + frameWidth / 2)
                && (e.Y >= halfHeight - heigH / 2)
                && (e.Y <= halfHeight + heigH / 2);
        }

        /// <summary>
        /// Returns the pointer's angle in radians around the box center, from Math.Atan2, with y
        /// pointing down as on screen.
        /// </summary>
        double GetMouseAngle(Point e)
        {

            float halfWidth = picSplitArea.Width / 2f;
            float halfHeight = picSplitArea.Height / 2f;
            return Math.Atan2(e.Y - halfHeight, e.X - halfWidth);
        }

        /// <summary>
        /// 缩放取景框
        /// </summary>
        /// <param name="inFrame"></param>
        /// <param name="factor"></param>
        void ZoomFrame(bool inFrame, double factor)
        {
            if (manualImage == null)
            {
                return;
            }

            // Inside the frame the image scale changes; outside, the frame width changes while the
            // scale stays, so the frame covers more or fewer source pixels.
            if (inFrame)
            {
                viewZoom = (float)(viewZoom * factor);
            }
            else
            {
                frameWidth = (float)(frameWidth * factor);
            }

            float maxWidth = MaxFrameWidth();
            if (frameWidth > maxWidth)
            {
                frameWidth = maxWidth;
            }
            // The frame width is held between 48 and MaxFrameWidth(); the minimum wins if the two
            // conflict.
            if (frameWidth < 48)
            {
                frameWidth = 48;
            }

            // The source width under the frame is kept between 2% and 8 times the image width, and
            // viewZoom is rederived so that frameWidth / viewZoom equals the clamped value; e.g.
            // frameWidth 200 and viewZoom 0.01 on a 1000-pixel image gives 20000, clamped to 8000,
            // so viewZoom becomes 0.025.
            float cutWidth = GetCutWidth();
            if (cutWidth > manualImage.Width * 8f)
            {
                cutWidth = manualImage.Width * 8f;
            }
            if (cutWidth < manualImage.Width * 0.02f)
            {
                cutWidth = manualImage.Width * 0.02f;
            }

            viewZoom = frameWidth / cutWidth;
        }

        /// <summary>
        /// 截取宽度（原图像素）= 取景框宽度 / 缩放
        /// </summary>
        float GetCutWidth()
        {
            return frameWidth / viewZoom;
        }

        /// <summary>
        /// 是否为手动取景模式（自动/手动开关未选中）
        /// </summary>
        bool IsManualMode()
        {
            // Manual framing is active when the auto/manual switch is unchecked; every mouse
            // handler except MouseUp checks this first.
            return !swAutoManual.Checked;
        }

        private void FocusTimer_Tick(object sender, EventArgs e)
        {
            // One tick per mouse entry, so the box takes focus once and typing elsewhere goes on.
            focusTimer.Stop();
            if (IsManualMode())
            {
                picSplitArea.Focus();
            }
        }



        void DrawFaceImage()
        {

            if (manualImage == null)
            {
                return;
            }

            int picWidth = picSplitArea.Width;
            int picHeight = picSplitArea.Height;

            if (picWidth < 2 || picHeight < 2)
            {
                return;
            }

            // The scene is rendered into a new bitmap the size of the box and assigned as its
            // image on each call.
            Bitmap canvas = new Bitmap(picWidth, picHeight);
            using (Graphics g = Graphics.FromImage(canvas))
            {
                g.Clear(picSplitArea.BackColor);
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic; //指定高质量、低速度呈现。

                g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;

                float halfWidth = picWidth / 2.0f;
                float halfHeight = picHeight / 2.0f;

                // A reduced preview is drawn when one exists; ratio converts original-image
                // coordinates into its pixels.
                Bitmap drawingImage = manualPreview != null ? manualPreview : manualImage;
                float ratio = manualPreview != null ? previewRatio : 1.0f;

                // Image points are first shifted so viewCenter is the origin, then scaled, rotated
                // and moved to the box center, so viewCenter lands at the center of both the box
                // and the frame. Multiplying by ratio and dividing the scale by it draws a preview
                // ratio times the original's size at the same on-screen size; e.g. ratio 0.25 and
                // viewZoom 0.5 give scale 2, so 250 preview pixels cover 500 screen pixels, as
                // 1000 original pixels would.
                g.TranslateTransform(halfWidth, halfHeight);
                g.RotateTransform(viewAngle);
                g.ScaleTransform(viewZoom / ratio, viewZoom / ratio);
                g.TranslateTransform(-viewCenter.X * ratio, -viewCenter.Y * ratio);

                g.DrawImage(drawingImage, 0, 0, drawingImage.Width, drawingImage.Height);
                // The reset lets the frame and the guide line be drawn in plain, unrotated box
                // coordinates.
                g.ResetTransform();
                float heigH = frameWidth * outPar.outSizeH / outPar.outSizeW;
                using (Pen pen = new Pen(Color.LightBlue, 2))
                {
                    g.DrawRectangle(pen, halfWidth - frameWidth / 2, halfHeight - heigH / 2, frameWidth, heigH);
                }
                using (Pen pen1 = new Pen(Color.LightBlue, 1.2f))
                {
                    pen1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    // A dashed vertical line marks the frame's center, inset 2 pixels at the top
                    // and bottom.
                    g.DrawLine(pen1, halfWidth, halfHeight - heigH / 2 + 2, halfWidth, halfHeight + heigH / 2 - 2);
                }
            }

            picSplitArea.Image = canvas;
        }

        /// <summary>
        /// 取照片识别的结果，放进pic
        /// </summary>
        /// <param name="isPreview">是否为拖动中的预览</param>
        private void SetFaceImage(bool isPreview)
        {
            if (manualImage == null)
                return;
            // An output size below 1 would give a zero or non-finite cut height, so no cut is
            // requested.
            if (outPar.outSizeW < 1 || outPar.outSizeH < 1)
                return;
            // WH is the unrotated cut in original-image pixels, centered on viewCenter; the angle
            // is passed separately.
            float width = GetCutWidth();
            float hidth = width * outPar.outSizeH / outPar.outSizeW;
            RectangleF WH = new RectangleF(viewCenter.X - width / 2, viewCenter.Y - hidth / 2, width, hidth);

            if (isPreview)
            {
                // For the preview, the bounding box of the rotated cut is padded by 8 pixels and
                // clipped to the image as initRect; e.g. a 100×140 cut at 30° gives about
                // 164.6×179.2.
                double ang = Math.Abs(viewAngle) * Math.PI / 180.0;

                float w = (float)(width * Math.Cos(ang) + hidth * Math.Sin(ang)) + 8;
                float wh = (float)(width * Math.Sin(ang) + hidth * Math.Cos(ang)) + 8;

                Rectangle cutR = new Rectangle(Point.Empty, manualImage.Size);
                Rectangle r2 = Rectangle.Round(new RectangleF(viewCenter.X - w / 2, viewCenter.Y - wh / 2, w, wh));
                Rectangle initRect = Rectangle.Intersect(cutR, r2);

                this.lastImgResult = faceDetect.GetImgByManualPar(manualImage, WH, viewAngle, outPar, true, initRect);
            }
            else
            {
                this.lastImgResult = faceDetect.GetImgByManualPar(manualImage, WH, viewAngle, outPar, false);
            }

            // Success is a cut image. Errors are shown only on release, not while dragging.
            if (lastImgResult.CutResultImg != null)
            {
                this.pbResult.Image = lastImgResult.CutResultImg;
                return;
            }

            // On failure the result box is cleared, and the status message appears only for the
            // non-preview cut.
            this.pbResult.Image = null;
            if (!isPreview)
            {
                ShowStatus(lastImgResult.resultInfor);
            }
        }


        private void picCut_MouseMove(object sender, MouseEventArgs e)
        {
            if (!IsManualMode() || !isDragging)
            {
                return;
            }

            // Rotation adds half of the change in pointer angle around the box center, converted
            // to degrees.
            if (isRotating)
            {
                double angle = GetMouseAngle(e.Location);

                // The difference is wrapped into [-π, π] so that crossing the ±π boundary does not
                // count as a full turn; e.g. going from 3.1 to -3.1 gives -6.2, wrapped to about
                // +0.083.
                double angdistance = angle - lastMouseAngle;
                while (angdistance > Math.PI)
                {
                    angdistance -= Math.PI * 2;
                }
                while (angdistance < -Math.PI)
                {
                    angdistance += Math.PI * 2;
                }
                viewAngle += (float)(angdistance * 180 / Math.PI * 0.5);
                lastMouseAngle = angle;
            }
            else
            {
                int dx = e.X - lastMousePoint.X;
                int dy = e.Y - lastMousePoint.Y;
                // This value is in radians. The screen delta is rotated back by viewAngle and
                // divided by viewZoom to get a distance in image pixels, then halved.
                var rotation_angle_degrees = viewAngle * Math.PI / 180;

                float rotatedx = (float)((dx * Math.Cos(rotation_angle_degrees) + dy * Math.Sin(rotation_angle_degrees)) / viewZoom * 0.5);
                float rotatedy = (float)((-dx * Math.Sin(rotation_angle_degrees) + dy * Math.Cos(rotation_angle_degrees)) / viewZoom * 0.5);

                // Subtracting moves the image in the drag direction as seen on screen.
                viewCenter = new PointF(viewCenter.X - rotatedx, viewCenter.Y - rotatedy);
                lastMousePoint = e.Location;
            }

            wheelTimer.Stop();
            DrawFaceImage();
            SetFaceImage(true);
        }

        private void picCut_MouseDown(object sender, MouseEventArgs e)
        {
            if (!IsManualMode())
            {
                return;
            }

            // Focus is taken on any button press in manual mode, before the left-button check.
            picSplitArea.Focus();

            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            isDragging = true;
            // Where the press starts decides the whole drag: inside the frame it pans and outside
            // it rotates, and the cursor shows which.
            isRotating = !IsInFrame(e.Location);
            lastMousePoint = e.Location;
            if (isRotating)
            {
                lastMouseAngle = GetMouseAngle(e.Location);
                picSplitArea.Cursor = Cursors.Hand;
            }
            else
            {
                picSplitArea.Cursor = Cursors.SizeAll;
            }
        }

        private void picCut_MouseUp(object sender, MouseEventArgs e)
        {
            if (!isDragging)
            {
                return;
            }

            // MouseUp checks only isDragging, not the mode, so any started drag ends with a
            // non-preview cut that reports errors.
            isDragging = false;
            picSplitArea.Cursor = Cursors.Default;
            DrawFaceImage();
            SetFaceImage(false);
        }

        private void picCut_MouseWheel(object sender, MouseEventArgs e)
        {
            if (!IsManualMode())
            {
                return;
            }

            // One notch up (Delta 120) scales by 1.02 and one notch down by 1/1.02; larger deltas
            // compound.
            double factor = Math.Pow(1.02, e.Delta / 120.0);

            ZoomFrame(IsInFrame(e.Location), factor);

            DrawFaceImage();
            SetFaceImage(true);

            // Restarting the timer means it ticks only after the wheel has been idle for its
            // interval.
            wheelTimer.Stop();
            wheelTimer.Start();
        }
    }
}
