/*
 * Reads and checks a code from a D8 device, and prepares a loaded picture for manual framing by
 * finding a face, choosing a starting crop rectangle, and setting the on-screen frame width and
 * zoom. VerifyD8Code runs a chain of checks and returns a text at the first one that fails.
 * FastResetImg calls ClearImg first, then picks which bitmap becomes manualImage, builds a preview
 * of at most 1200 px, and uses MaxFrameWidth to size frameWidth and viewZoom before drawing. The
 * state these methods share is manualImage, manualPreview, previewRatio, frameWidth, viewCenter,
 * viewZoom and the manual cache held by faceDetect.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Models;
using OpenCvOp;

namespace PicNumber
{
    public partial class frmMain : Form
    {
        #region 条码获取
        /// <summary>
        /// 获取条码中的切片代码
        /// </summary>
        /// <returns>切片代码</returns>
        string VerifyD8Code()
        {
            // Every early return below leaves regCode empty; it is set only when all checks
            // pass.
            string returnstr = string.Empty;
            string barcode = string.Empty;
            string readValue = null;
            string decodeStr = null;
            DateTime limitDate;

            regCode = string.Empty;

            #region D8读取条码操作
            // FindD8 fills returnstr, and every later device call reuses it, so this call must
            // come first.
            int errcount = d8Ord.FindD8(0, Gf4GgtGwgj, ref returnstr);

            if (errcount != 0)
            {
                return "Error: " + errcount.ToString();
            }

            // RunFunc turns returnstr into the barcode text, and on failure the message adds
            // d8Ord's text for that code.
            errcount = new Common.CRun().RunFunc(returnstr, ref barcode);
            if (errcount != 0)
            {
                return "Error: " + errcount.ToString() + d8Ord.GetErrStrByCode(errcount);
            }
            #endregion

            barcode = G1AnvVAgH(barcode);
            // The code needs the "01" prefix plus at least 32 more characters, so Substring(2, 32)
            // keeps positions 2 to 33 and drops any tail.
            if (!barcode.StartsWith("01") || barcode.Length < 34)
            {
                return "BarCodeFail";
            }
            barcode = barcode.Substring(2, 32);

            //读取D8片的芯片ID
            if (d8Ord.GetChipID(ref readValue, returnstr) != 0)
            {
                return "ReadChipFail";
            }
            if (readValue != barcode)
            {
                return "ChipNotMatch";
            }

            // An empty return means the check passed, and the call may rewrite barcode through
            // ref, so barcode is reused below.
            readValue = K8VBoTsTA(returnstr, ref barcode);
            if (readValue != string.Empty)
            {
                return "CheckFail:" + readValue;
            }

            barcode = barcode.Trim();
            barcode = barcode.TrimEnd(new char[] { '\uF8F5' });
            try
            {
                // If Replace throws, the exception text is returned instead of a decoded string.
                decodeStr = barcode.Replace(UwjGIEUVlk, string.Empty);
            }
            catch (Exception vEx)
            {
                return "barfail:" + vEx.ToString();
            }

            // The decoded text must be exactly 47 characters, with positions 30 to 37 all zero.
            if (decodeStr.Length != 47 || decodeStr.Substring(30, 8) != "00000000")
            {
                return "发现不是绿标我不要!";
            }

            // Positions 6 to 9, 10 to 11 and 12 to 13 are joined with dashes into year-month-day.
            string dateStr = decodeStr.Substring(6, 4) +
                "-" + decodeStr.Substring(10, 2) +
                "-" + decodeStr.Substring(12, 2);
            if (!DateTime.TryParse(dateStr, out limitDate))
            {
                return "DateFail";
            }
            // The parsed date has no time, so it is midnight, and the check fails from the start
            // of that day onward.
            if (DateTime.Now > limitDate)
            {
                return "DateFail";
            }

            //获取在线生产日期
            if (d8Ord.GetProduceDate(ref readValue, returnstr) != 0)
            {
                return "OnLineDataFail";
            }
            // The device's production date must equal the 16 characters at positions 14 to 29.
            if (readValue != decodeStr.Substring(14, 16))
            {
                return "ProduceDateFail";
            }

            // regCode is set only here, and the returned 30 characters are positions 0 to 29.
            regCode = returnstr;
            return decodeStr.Substring(0, 30);
        }
        #endregion

        /// <summary>
        /// Frame width is the smaller of 80% of the box width and 80% of the box height turned into
        /// a width by the output aspect, with a floor of 48; a 500x400 box with a 3:4 output gives
        /// min(400, 240) = 240.
        /// </summary>
        float MaxFrameWidth()
        {
            float width = Math.Max(10, picSplitArea.ClientSize.Width);
            float height = Math.Max(10, picSplitArea.ClientSize.Height);
            float per = Math.Min(width * 0.8f,
                height * 0.8f * outPar.outSizeW / outPar.outSizeH);
            return Math.Max(48f, per);
        }

        void ClampFrameWidth()
        {

            if (manualImage == null)
            {
                return;
            }

            // This only ever shrinks frameWidth, and it skips boxes under 10 px in either
            // direction.
            if (picSplitArea.ClientSize.Width < 10 || picSplitArea.ClientSize.Height < 10)
            {
                return;
            }

            float per = MaxFrameWidth();
            if (frameWidth > per)
            {
                frameWidth = per;
            }
        }

        void FastResetImg(Bitmap img)
        {
            // Disposes the previous images first, so manualImage is null inside the try and the
            // catch falls back to img.
            ClearImg();
            // A new picture starts with no rotation and no drag in progress.
            viewAngle = 0f;
            isDragging = false;
            picSplitArea.Cursor = Cursors.Default;

            if (img == null)
            {
                ShowStatus("Picture is null.");
                return;
            }

            bool hasRect = false;
            Rectangle faceRect = Rectangle.Empty;
            try
            {
                // Detection uses the box size, the angle-correction choice and outPar's rotate and
                // angle settings.
                GetImgResult result = faceDetect.GetFaceDnnBySysImage(img, picSplitArea.ClientSize, chkCorrectAngle.Checked,
                    outPar.RoateByHeadMid, outPar.AddAngle);
                // An empty resultInfor counts as success; the bitmap from faceDetect replaces img,
                // which is then disposed, and if that bitmap is null, img is kept without a face
                // rect.
                if (result.resultInfor == string.Empty)
                {
                    manualImage = faceDetect.GetPubSrcBitmap();
                    if (manualImage != null)
                    {
                        faceRect = result.faceRect;
                        hasRect = true;
                        img.Dispose();
                    }
                    else
                    {
                        manualImage = img;
                    }
                }
                else if (result.faceRect.Width > 0)
                {
                    // Detection reported a message but still found a face, so the rect is kept.
                    manualImage = img;
                    faceRect = result.faceRect;
                    hasRect = true;
                }
                else
                {
                    manualImage = img;
                }
            }
            catch (Exception)
            {
                if (manualImage == null)
                {
                    manualImage = img;
                }
            }

            if (manualImage == null)
            {
                ShowStatus("Picture is null.");
                return;
            }

            detectedFaceRect = hasRect ? faceRect : Rectangle.Empty;
            faceDetect.SetManualCache(manualImage);

            // Preview is capped at 1200 px on the long side. For 2400x1600, the factor is 0.5 and
            // the preview is 1200x800. previewRatio stays 1 when there is no downscale.
            double perpicture = Math.Min(1d,
                1200d / Math.Max(manualImage.Width, manualImage.Height));
            // With no downscale, manualPreview stays null from ClearImg, and previewRatio uses the
            // rounded width, so a 2401 px width gives 1200/2401.
            if (perpicture < 1d)
            {
                int nwidth = Math.Max(1, (int)Math.Round(manualImage.Width * perpicture));
                int nheight = Math.Max(1, (int)Math.Round(manualImage.Height * perpicture));
                manualPreview = new Bitmap(manualImage, nwidth, nheight);
                previewRatio = (float)nwidth / (float)manualImage.Width;
            }

            float markWidth;
            float hx, hy;
            if (hasRect)
            {
                // The cut rect from faceDetect is replaced by one built from the face when it is
                // empty or under 2 px.
                Rectangle markRect = faceDetect.GetManualCutRect(outPar);
                if (markRect == Rectangle.Empty || markRect.Width < 2 || markRect.Height < 2)
                {
                    markRect = GetDefaultRect(faceRect);
                }
                markWidth = markRect.Width;
                hx = markRect.X + markRect.Width / 2f;
                hy = markRect.Y + markRect.Height / 2f;
            }
            else
            {
                // With no face, the mark is centered and fills 80% of the width, or 80% of the
                // height if that is smaller; a 1000x600 picture with a 3:4 output gives a height
                // of 480 and a width of 360.
                float vx = manualImage.Width;
                float vy = manualImage.Height;
                markWidth = vx * 0.8f;
                float markHeight = markWidth * outPar.outSizeH / outPar.outSizeW;
                if (markHeight > vy * 0.8f)
                {
                    markHeight = vy * 0.8f;
                    markWidth = markHeight * outPar.outSizeW / outPar.outSizeH;
                }
                hx = vx / 2f;
                hy = vy / 2f;
            }

            // The floor of 2 keeps the zoom below from dividing by zero or growing without bound.
            if (markWidth < 2f)
            {
                markWidth = 2f;
            }
            viewCenter = new PointF(hx, hy);
            frameWidth = MaxFrameWidth();
            // Zoom maps image pixels to screen pixels, so a 240 px frame over a 360 px mark gives
            // about 0.667.
            viewZoom = frameWidth / markWidth;

            DrawFaceImage();
            SetFaceImage(false);
        }

        Rectangle GetDefaultRect(Rectangle faceRect)
        {
            // The width is the face width divided by horizontalPercent, so a 200 px face at 0.5
            // gives 400, and the height follows the output aspect.
            float width = Convert.ToSingle(faceRect.Width) / outPar.horizontalPercent;
            float height = width * Convert.ToSingle(outPar.outSizeH) / Convert.ToSingle(outPar.outSizeW);
            float left = faceRect.X + faceRect.Width / 2 - width / 2f;
            float bottomTop = faceRect.Bottom - height;
            float top = faceRect.Top;
            // verticalPercent moves the top from bottomTop at 0, where the rect's bottom meets the
            // face bottom, to the face top at 1.
            float y = bottomTop + (top - bottomTop) * outPar.verticalPercent;
            return new Rectangle(Convert.ToInt32(left), Convert.ToInt32(y),
                Convert.ToInt32(width), Convert.ToInt32(height));
        }

        /// <summary>
        /// Each field is nulled after disposal, so calling this twice is harmless, and the preview
        /// ratio and the faceDetect cache are reset as well.
        /// </summary>
        void ClearImg()
        {
            if (manualImage != null)
            {
                manualImage.Dispose();
                manualImage = null;
            }
            if (manualPreview != null)
            {
                manualPreview.Dispose();
                manualPreview = null;
            }
            previewRatio = 1f;
            faceDetect.ClearManualCache();
        }
    }
}
