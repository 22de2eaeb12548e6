/*
 * Batch-cuts every image listed in lvFileList: each file is loaded, analysed on a worker thread by
 * GetInfo, shown through ShowImgResult, optionally placed into a layout by GetBitmap, and saved
 * with the encoder pair ici/eps chosen from the output extension. The encoder state lives in form
 * fields, so it is set up before the loop and rebuilt whenever the extension or the quality
 * changes. Without a verified registration the run is capped at five files. A failing file is
 * logged to lvErr and the loop moves on, while cancellation ends the loop and the final message
 * reports progress.
 */
using Common;
using Models;
using OpenCvOp;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

#pragma warning disable IDE1006 // 设计器使用
namespace PicNumber
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Runs on the UI thread, and the token is checked before the yield, after it, and again
        /// after analysis, so a stop request takes effect between steps of a file.
        /// </summary>
        private async Task CutAllAsync(CancellationToken cancellationToken)
        {
            //检查目录
            if (lvFileList.Items.Count < 1)
            {
                ShowStatus("指定的图片目录没有指定文件。");
                return;
            }

            OutPathHelper outPathHelper = FilLoadInfo();
            if (outPathHelper == null)
                return;

            bool bRegOk = false;
            // OutMode 3 or the "原格式" (original format) entry makes each file keep its own
            // extension, switching the encoder inside the loop.
            bool keepSourceExt = outPathHelper.OutMode == 3 || cboOutExt.Text == "原格式";

            //检查内存
            long quality = 100;
            // The spin value is multiplied by 1024, so 200 becomes 204800 as the target for
            // SearchQuality.
            long sizeLimit = Convert.ToInt64(numMaxMemory.Value) * 1024;
            // Index 9 selects automatic quality search, and any other index maps to a fixed
            // quality through getQuality.
            bool autoSize = cboCompression.SelectedIndex == 9;

            if (!autoSize)
                quality = getQuality(cboCompression.SelectedIndex);

            // The encoder parameter is built once here and rebuilt per file only in automatic
            // mode.
            ReleaseEncoder();
            ep = new EncoderParameter(myEncoder, Convert.ToInt64(quality));
            eps = new EncoderParameters(1);
            eps.Param[0] = ep;

            // Substring(1) drops the leading dot, so ExtName must start with one, and an unknown
            // extension stops the run before any file is touched.
            if (!UpImgCodeInforByExtName(outPathHelper.ExtName.Substring(1)))
            {
                ShowStatus("未定义扩展名对应的编码信息");
                cboOutExt.Focus();
                return;
            }

            //切图任务到线程中执行
            #region 切图

            int i = 0;
            // iEnd is an inclusive index, and each cap below is Math.Min(iEnd, 0 + 4), so 20 files
            // give iEnd 19, capped to 4, which is five files.
            int iEnd = lvFileList.Items.Count - 1;

            if (useRegCode)
            {
                if (regCode == string.Empty)
                    iEnd = Math.Min(iEnd, i + 4);
                else
                {
                    // A random number string is encrypted with regCode, and only if that matches
                    // StrEnc of the same number under machineCode is bRegOk set.
                    string sNumber = (num1Ord.NextDouble() * 48.5).ToString() +
                                     num1Ord.Next(10000000).ToString() +
                                     num1Ord.Next(9000000).ToString();
                    string sEnc = string.Empty;
                    int iCode = d8Ord.EncString_New(sNumber, ref sEnc, regCode);
                    if (iCode != 0)
                        iEnd = Math.Min(iEnd, i + 4);
                    else
                    {
                        if (d8Ord.StrEnc(sNumber, machineCode) != sEnc)
                            iEnd = Math.Min(iEnd, i + 4);
                        else
                            bRegOk = true;
                    }
                }
            }
            else
            {
                // Without a registration code, the cap applies only when more than five files are
                // listed and the hard-disk model differs from a fixed value.
                if (!useRegCode && (iEnd - i) > 4)
                {
                    if (MachineInfo.HardDiskModel == null)
                        iEnd = Math.Min(iEnd, i + 4);
                    else
                    {
                        if (Common.HardSingelCode.Value2() + "SamSungmMZVW320HEGL-00004" != MachineInfo.HardDiskModel.ToString().Trim())
                            iEnd = Math.Min(iEnd, i + 4);
                    }
                }
            }

            // The progress maximum is the full list count even when the run is capped.
            tspb.Minimum = 0;
            tspb.Maximum = lvFileList.Items.Count;
            DateTime startTime = DateTime.Now;
            tmrCutTime.Enabled = false;
            lblTimeOut.Text = startTime.ToShortTimeString() + " 开始切图";
            lvErr.Items.Clear();
            _wrongInfors.Clear();

            string stopMsg = string.Empty;
            string sFile = string.Empty;
            bool hasLayout = cboLayout.SelectedIndex > 0;
            // A layout that fails verifWrong ends the run before any file is processed.
            if (hasLayout && !verifWrong(cboLayout.SelectedIndex))
                return;

            // cutSize and isRote are read from controls on the UI thread, so the worker closure
            // never touches a control.
            Size cutSize = picSplitArea.Size;

            bool isStopped = false;

            for (i = 0; i <= iEnd; i++)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    isStopped = true;
                    break;
                }

                tspb.Value = i + 1;
                await Task.Yield();
                if (cancellationToken.IsCancellationRequested)
                {
                    isStopped = true;
                    break;
                }
                sFile = lvFileList.Items[i].Text;
                // The "as" cast gives null for a missing image or one that is not a Bitmap, and
                // such a file is logged and skipped.
                Bitmap bigBitmap = LoadImageWithExifOrientationIfAvailable(sFile) as Bitmap;
                if (bigBitmap == null)
                {
                    lvErr.Items.Add(sFile + "：源图片为空");
                    continue;
                }

                GetImgResult imgResult;
                try
                {
                    bool isRote = chkCorrectAngle.Checked;
                    imgResult = await Task.Run(() => GetInfo(bigBitmap, cutSize, isRote));
                }
                finally
                {
                    // The source is disposed even when GetInfo throws, and the exception then
                    // ends the whole run.
                    bigBitmap.Dispose();
                }

                ShowImgResult(imgResult);

                // This check reads the field lastImgResult rather than the local imgResult, so it
                // relies on ShowImgResult having stored the current result there.
                if (lastImgResult.resultInfor != string.Empty)
                {
                    lvErr.Items.Add(sFile + "：切图失败：" + lastImgResult.resultInfor);
                    continue;
                }

                if (cancellationToken.IsCancellationRequested)
                {
                    isStopped = true;
                    break;
                }

                // The picture box image is not disposed here, and with no layout it is the very
                // bitmap saved and given the new resolution.
                Bitmap bitmap = pbResult.Image as Bitmap;

                //统一宽度
                Bitmap sizeBitmap = null;
                if (hasLayout)
                {
                    sizeBitmap = GetBitmap(pbResult.Image,
                        cboLayout.SelectedIndex,
                        outPar.dpi,
                        (float)this.numGapW.Value, (float)this.numGapH.Value);
                    bitmap = sizeBitmap;
                }

                bitmap.SetResolution(this.outPar.dpi, this.outPar.dpi);

                if (keepSourceExt)
                {
                    // The file's own extension; one without an encoder keeps the previous pair.
                    string extName = Path.GetExtension(sFile).TrimStart('.').ToLower();
                    if (extName != extNameNow)
                    {
                        if (UpImgCodeInforByExtName(extName))
                            outPathHelper.ExtName = "." + extName;
                    }
                }

                string sOutFile = outPathHelper.GetNewOutPath(sFile);

                //仅优化jpg动态生成最明显的质量参数
                if (autoSize && ici.MimeType == "image/jpeg")
                {
                    // Quality 15 or lower means the size limit cannot be met, so the file is
                    // skipped after freeing the layout copy.
                    quality = SearchQuality(bitmap, ici, sizeLimit);

                    if (quality <= 15)
                    {
                        if (sizeBitmap != null) sizeBitmap.Dispose();

                        lvErr.Items.Add(sFile + "：重复优化，无法到达要求内存大小, 忽略。");
                        continue;
                    }
                    ReleaseEncoder();
                    ep = new EncoderParameter(myEncoder, Convert.ToInt64(quality));
                    eps = new EncoderParameters(1);
                    eps.Param[0] = ep;
                }

                try
                {
                    // An exception from Save is logged per file and does not end the run.
                    bitmap.Save(sOutFile, ici, eps);
                }
                catch (Exception ex)
                {
                    if (sizeBitmap != null) sizeBitmap.Dispose();
                    lvErr.Items.Add(sFile + "：切图失败：" + string.Format("写入文件出错：{0}", ex.Message));
                    continue;
                }

                if (sizeBitmap != null) sizeBitmap.Dispose();

                if (bRegOk && !useRegCode)
                    break;
            }

            // When stopped, tspb.Value holds i + 1 of the file in progress, so a stop during the
            // third file shows 3/N.
            stopMsg = isStopped
                ? string.Format("操作终止，共处理文件：{0}/{1}", tspb.Value, iEnd + 1)
                : lvErr.Items.Count == 0
                    ? "切图完成。"
                    : string.Format("切图完成，{0}个文件出错。", lvErr.Items.Count);

            ShowStatus(stopMsg);

            DateTime endTime = DateTime.Now;
            // Only the Minutes and Seconds components are shown, so a run of 1 h 5 min 10 s reads
            // as 5 min 10 s.
            stopMsg = stopMsg + string.Format("\n{0} 结束，等待 {1}分 {2} 秒", endTime.ToShortTimeString(), (endTime - startTime).Minutes, (endTime - startTime).Seconds);

            if (this.Text.IndexOf("试用") > 0)
                stopMsg += "（试用版）";

            // Unless noSaveRunTime is set, the run time is recorded through Secret after every
            // run, whether stopped or finished.
            if (!this.noSaveRunTime)
                new Secret().SaveLastRunTime();

            MessageBox.Show(null, stopMsg, "提示");
            #endregion
        }
    }
}
