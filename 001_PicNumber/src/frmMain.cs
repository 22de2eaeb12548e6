/*
 * A WinForms form that gathers image files into a list view, either picked one by one or found by
 * walking a chosen folder tree, and records each source folder in sourceFolders. FilLoadInfo and
 * GetResize turn the output and resize controls into settings objects and return null after
 * showing a status message when a required value is missing. FilLoadInfo compares the output path
 * against sourceFolders. ShowStatus writes to the status label and restarts tmrCutTime, whose
 * Timer_Tick later clears it. The constructor creates two timers and attaches the mouse, wheel and
 * resize handlers of the framing picture box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Common;
using Models;
using OpenCvOp;

namespace PicNumber
{
    public partial class frmMain : Form
    {
        #region Ctors

        public frmMain()
        {
            InitializeComponent();
            // 滚轮停止后再做一次完整切图
            wheelTimer = new System.Windows.Forms.Timer();
            wheelTimer.Interval = 300;
            wheelTimer.Tick += new EventHandler(WheelTimer_Tick);
            // 鼠标进入取景框后开始计时，手动模式下让取景框取得焦点以接收滚轮
            focusTimer = new System.Windows.Forms.Timer(components);
            focusTimer.Interval = 200;
            focusTimer.Tick += new EventHandler(FocusTimer_Tick);
            picSplitArea.MouseEnter += new EventHandler(StartFocusTimer);
            picSplitArea.MouseDown += new MouseEventHandler(picCut_MouseDown);
            picSplitArea.MouseMove += new MouseEventHandler(picCut_MouseMove);
            picSplitArea.MouseUp += new MouseEventHandler(picCut_MouseUp);
            picSplitArea.MouseWheel += new MouseEventHandler(picCut_MouseWheel);
            picSplitArea.Resize += new EventHandler(PictureBox_SizeChanged);
            faceDetect = new FaceDetect();
            outPar = new outParStru();
            d8Ord = new D8();
            // This is plain string concatenation, so any path separator has to come from
            // StrHelp.parPath itself.
            parXmlPath = StrHelp.parPath + "pa1";
            // This runs after InitializeComponent, so it captures the caption set by the designer,
            // before any later change.
            ch7SzjJxjo = Text;
        }

        #endregion

        #region Properties

        private outParStru outPar;
        private FaceDetect faceDetect;
        private GetImgResult lastImgResult = new GetImgResult();
        private string parXmlPath;
        private string ch7SzjJxjo;
        // 代码赋值期间为true，变更事件直接返回；frmMain_Load载入参数后置为false
        private bool isUpdating = true;
        private bool noSaveRunTime;
        private bool QFaGTXFeRj;
        private bool isRegistered;
        private bool useRegCode;
        private bool isRunning;
        private System.Threading.CancellationTokenSource restoreCts;
        private System.Windows.Forms.Timer wheelTimer;
        private System.Windows.Forms.Timer focusTimer;
        private List<string> sourceFolders = new List<string>();
        private List<WrongInfor> _wrongInfors = new List<WrongInfor>();
        private Rectangle detectedFaceRect;

        // 压缩参数
        private static System.Drawing.Imaging.Encoder myEncoder;
        /// <summary>
        /// eps and ep are released by ReleaseEncoder; ici and extNameNow are not touched there.
        /// </summary>
        private EncoderParameters eps;
        private EncoderParameter ep;
        private ImageCodecInfo ici;
        private string extNameNow;

        // 手动取景
        private Bitmap manualImage;
        private Bitmap manualPreview;
        /// <summary>
        /// Starts at 1, i.e. the preview and the source image begin at the same scale.
        /// </summary>
        private float previewRatio = 1f;
        private PointF viewCenter;
        private float frameWidth;
        private float viewZoom;
        private float viewAngle;
        private bool isDragging;
        private bool isRotating;
        private Point lastMousePoint;
        private double lastMouseAngle;

        // 加密狗
        private D8 d8Ord;
        private string regCode = string.Empty;
        private string Gf4GgtGwgj = string.Empty;
        private string PlpG61FUHX = string.Empty;
        private string wgeGXpkJVO = string.Empty;
        private string UwjGIEUVlk = string.Empty;
        private string machineCode = string.Empty;
        private Random num1Ord = new Random();

        #endregion

        #region 方法

        /// <summary>
        /// 释放压缩参数
        /// </summary>
        void ReleaseEncoder()
        {
            // Each field is set to null after disposal, so a second call does nothing and nothing
            // is disposed twice.
            if (eps != null)
            {
                eps.Dispose();
                eps = null;
            }
            if (ep != null)
            {
                ep.Dispose();
                ep = null;
            }
        }
        /// <summary>
        /// 清空状态栏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Timer_Tick(object sender, EventArgs e)
        {
            lblTimeOut.Text = string.Empty;
            // Disabling the timer makes the clear a single shot; ShowStatus starts it again for
            // the next message.
            tmrCutTime.Enabled = false;
        }
        /// <summary>
        /// 状态栏显示信息，计时后由Timer_Tick清空
        /// </summary>
        /// <param name="msg"></param>
        void ShowStatus(string msg)
        {
            lblTimeOut.Text = msg;
            // Stopping and then starting restarts the countdown, so each new message gets the full
            // interval even if an older one was still pending.
            tmrCutTime.Stop();
            tmrCutTime.Start();
        }
        /// <summary>
        /// 处理图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnDealIMg_Click(object sender, EventArgs e)
        {
            #region 变量定义
            int flag;
            DialogResult dr;
            OpenFileDialog opf;
            string[] fileNames;
            int i;
            FolderBrowserDialog fbDialog;
            List<string> folders;
            #endregion

            #region 代码段器
            // A Tag of 1 selects the file picker; any other value, including a null Tag (which
            // Convert.ToInt32 turns into 0), takes the folder branch.
            flag = Convert.ToInt32((sender as Button).Tag);
            if (flag == 1)
            {
                //同时选中多个文件
                opf = new OpenFileDialog();
                opf.Title = "请选择文件";
                opf.Multiselect = true;
                dr = opf.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    string[] files = opf.FileNames;
                    for (i = 0; i < files.Length; i++)
                    {
                        // Files are appended to the existing list, so repeated adds accumulate and
                        // the same path can appear twice.
                        lvFileList.Items.Add(files[i]);
                    }
                    if (opf.FileNames.Length > 0)
                    {
                        // Only the folder of the first picked file is recorded, with a trailing
                        // backslash so it has the same form as the path BtnSelectFolder writes.
                        sourceFolders.Add(Path.GetDirectoryName(opf.FileNames[0]) + "\\");
                    }
                }
            }
            else
            {
                //按文件夹添加
                fbDialog = new FolderBrowserDialog();
                dr = fbDialog.ShowDialog();
                if (dr != DialogResult.OK)
                    return;
                var dir = fbDialog.SelectedPath + "\\";
                sourceFolders.Add(dir);
                folders = new List<string>();
                folders.Add(dir);
                // The chosen folder's direct subfolders are listed without a guard; deeper levels
                // go through SubDir, which swallows errors.
                SubFolder(Directory.GetDirectories(dir), folders);
                fileNames = new string[] { ".png", ".jpg", ".jpeg", ".bmp", ".PNG", ".JPG", ".JPEG" };

                foreach (string fileDir in folders)
                {
                    // A folder that can't be listed is skipped, as SubDir skips its subfolders.
                    string[] picrars;
                    try
                    {
                        picrars = Directory.GetFiles(fileDir);
                    }
                    catch
                    {
                        continue;
                    }
                    foreach (var file in picrars)
                    {
                        bool isPicture = false;
                        string extension = Path.GetExtension(file);
                        // The extension is lowercased before the lookup, so "photo.JPEG" gives
                        // ".jpeg" and matches, while ".gif" or a file with no extension is
                        // skipped.
                        isPicture = fileNames.Contains(extension.ToLower());
                        if (!isPicture)
                        {
                            continue;
                        }
                        lvFileList.Items.Add(file);
                    }
                }
            }
            // The count is the whole list, including files added by earlier clicks, not just this
            // batch.
            ShowStatus("" + lvFileList.Items.Count.ToString() + ":已选中指定文件列表随后更改设置点击开始执行.....");
            FileCountTxt.Text = lvFileList.Items.Count.ToString();
            #endregion
        }
        /// <summary>
        /// Adds folders depth first, each one before its descendants: A holding A1 (which holds
        /// A1a) and A2 yields A, A1, A1a, A2.
        /// </summary>
        private void SubFolder(string[] folders, List<string> result)
        {
            foreach (var item in folders)
            {
                result.Add(item);
                var subDirs = SubDir(item);
                if (subDirs.Length != 0)
                {
                    SubFolder(subDirs, result);
                }
            }
        }
        /// <summary>
        /// Any exception yields an empty array, so an unreadable folder just ends its branch of the
        /// walk instead of stopping it.
        /// </summary>
        string[] SubDir(string path)
        {
            #region  获取Array
            string[] pararr;
            pararr = new string[0];

            try
            {
                pararr = Directory.GetDirectories(path);
            }
            catch
            {
            }

            return pararr;
            #endregion
        }
        /// <summary>
        /// 选择输出文件夹
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSelectFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbDialog = new FolderBrowserDialog();
            DialogResult dr;
            dr = fbDialog.ShowDialog();
            if (dr != DialogResult.OK)
                return;
            // The trailing backslash gives the same form as the entries in sourceFolders, which
            // FilLoadInfo matches exactly.
            OutputPathTxt.Text = fbDialog.SelectedPath + "\\";
        }

        /// <summary>
        /// -------填充生成信息---------
        /// </summary>
        /// <returns></returns>
        OutPathHelper FilLoadInfo()
        {
            // Every validation failure shows a status message, moves focus to the relevant control
            // and returns null, so callers must check for null.
            OutPathHelper _info = new OutPathHelper();
            #region  判断输出status

            //判断替换类
            _info.OutMode = rbOutFolder.Checked ? 1 : 2;
            // Later checks override earlier ones, so if several boxes are checked the highest mode
            // wins (3 over 2 over 1). If none is checked, OutMode stays 2.
            _info.OutMode = rbRename.Checked ? 2 : _info.OutMode;
            _info.OutMode = rbOverwrite.Checked ? 3 : _info.OutMode;
            _info.BeforeName = new StrHelp().repFileName(txtNameBefore.Text.Trim());
            _info.AfterName = new StrHelp().repFileName(txtNameAfter.Text.Trim());
            // Rename mode needs at least one of the prefix or suffix texts; otherwise the new name
            // would not differ.
            if (_info.OutMode == 2 && _info.BeforeName == string.Empty && _info.AfterName == string.Empty)
            {
                ShowStatus("请填写文件名称!");
                txtNameBefore.Focus();
                return null;
            }
            // After the check below, this stays true only in rename mode with a non-jpg extension:
            // rename to "png" keeps it true, rename to "jpg" or any overwrite or folder output
            // sets it false.
            _info.IsNeedUpExt = true;
            //文件存储类型
            string selectedValue;
            // The original-format option takes the extension of the first listed file, so "a.jpeg"
            // gives "jpeg". It reads Items[0]; both callers refuse an empty list first.
            if (cboOutExt.Text == "原格式")
                selectedValue = Path.GetExtension(lvFileList.Items[0].Text).TrimStart('.').ToLower();
            else
                selectedValue = cboOutExt.Text;
            // A chosen format is used exactly as the combo box text; only the original-format
            // branch lowercases it.
            _info.ExtName = "." + selectedValue;
            if (_info.OutMode == 3
                || _info.OutMode == 1
                || (_info.OutMode == 2 && _info.ExtName == ".jpg"))
            {
                _info.IsNeedUpExt = false;
            }
            // The path is trimmed but only checked in folder mode; rename and overwrite ignore it.
            _info.OutPath = OutputPathTxt.Text.Trim();

            #endregion

            #region 必填判空
            if (_info.OutMode == 1)
            {
                if (_info.OutPath == string.Empty)
                {
                    ShowStatus("请选择输出路径!");
                    btnSelectFolder.Focus();
                    return null;
                }
                if (!Directory.Exists(_info.OutPath))
                {
                    ShowStatus("输出路径不存在!");
                    btnSelectFolder.Focus();
                    return null;
                }
                // Only the folders recorded when adding (a file pick's first folder, a chosen
                // folder) are compared here. Writing into a source folder is allowed once a rename
                // or append text is given.
                if (sourceFolders.Contains(_info.OutPath)
                    && _info.AfterName == string.Empty
                    && _info.BeforeName == string.Empty)
                {
                    ShowStatus("输出路径与源路径相同!");
                    btnSelectFolder.Focus();
                    return null;
                }
            }
            #endregion
            return _info;
        }

        /// <summary>
        /// 获取缩放参数
        /// </summary>
        /// <returns></returns>
        ImageResize GetResize()
        {
            ImageResize imageResize = new ImageResize();
            // The DPI is read without any check; only the width and height are validated.
            imageResize.Dpi = Convert.ToInt32(DpiVal.Value);
            int resizeWidth = Convert.ToInt32(WidthVal.Value);
            int resizeHeight = Convert.ToInt32(HeightVal.Value);
            // Both zero means nothing to resize to, so the request is refused.
            if (resizeWidth == 0 && resizeHeight == 0)
            {
                ShowStatus("请填写缩放尺寸!");
                WidthVal.Focus();
                return null;
            }
            // If exactly one side is positive, for example 800 by 0, mode 3 is chosen; with 800 by
            // 600 the ImageResize default mode is kept.
            if (!(resizeWidth > 0 && resizeHeight > 0))
            {
                imageResize.ResizeMode = 3;
            }
            imageResize.NewSize = new Size(resizeWidth, resizeHeight);
            return imageResize;
        }

        void ShowSelectedPic()
        {
            #region 预览
            // With several items selected only the first is previewed; with none the preview is
            // left unchanged.
            if (lvFileList.SelectedItems.Count < 1)
                return;
            try
            {
                string fileName = lvFileList.SelectedItems[0].Text;
                Bitmap bitmap = LoadImageWithExifOrientationIfAvailable(fileName) as Bitmap;
                FastResetImg(bitmap);
            }
            catch (Exception ex)
            {
                #region 日志
                // Loading or display errors go to the status bar and leave the previous preview in
                // place.
                ShowStatus(ex.Message);
                #endregion
            }
            #endregion


        }

        /// <summary>
        /// 获取重新变换后的图片信息
        /// </summary>
        /// <param name="sourceBmp"></param>
        /// <param name="size"></param>
        /// <param name="isRote"></param>
        /// <returns></returns>
        GetImgResult GetInfo(Bitmap sourceBmp, Size size, bool isRote)
        {
            GetImgResult cutOut;
            GetImgResult result;
            // The rotation settings are taken from outPar, so they must be loaded before detection
            // runs.
            cutOut = faceDetect.GetFaceDnnBySysImage(sourceBmp, size, isRote, outPar.RoateByHeadMid, outPar.AddAngle);
            // When detection reports an error, a copy of the source is returned instead of a
            // crop. Otherwise the default image is returned with the rectangle found by the
            // detection.
            if (cutOut.resultInfor != "")
            {
                // new Bitmap(source) draws into a separate bitmap, so the caller may dispose
                // sourceBmp without affecting the returned image.
                cutOut.SmallPreImg = new Bitmap(sourceBmp);
                return cutOut;
            }
            result = faceDetect.GetImgByOutPar(outPar);
            // Only the face rectangle is taken from the detection result; the image itself comes
            // from GetImgByOutPar.
            result.faceRect = cutOut.faceRect;
            return result;
        }
        #endregion
    }
}
