/*
 * Provides a form for importing a registration code and for editing rotation and alignment
 * settings. A code is first checked for length and then decoded through Common.Secret into seven
 * fields. It is then compared with the value from Common.HardSingelCode.Value2 and checked by
 * date, and only after that saved to reg.nt. On load, the form reads reg.nt back to show the
 * stored license, and copies the values from the parameters object it was given into the settings
 * controls. Saving writes the controls back into that same object and then persists it through
 * Common.ParaOp. Short status messages clear themselves through a timer.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Models;


namespace PicNumber
{
    public partial class frmRegister : Form
    {
        public frmRegister()
        {
            InitializeComponent();
            statusTimer = new Timer();
            // A status message stays visible for about four seconds, until the first tick clears
            // it.
            statusTimer.Interval = 4000;
            statusTimer.Enabled = false;
            statusTimer.Tick += new EventHandler(this.statusTimer_Tick);
        }
        /// <summary>
        /// Chains to the parameterless constructor so the controls and the timer exist before the
        /// parameters are stored; if parameters is null, the settings tab shows the designer
        /// defaults and saving is refused.
        /// </summary>
        public frmRegister(Models.outParStru parameters) : this()
        {
            this.parameters = parameters;
        }
        private void ShowStatus(string message)
        {
            this.lblStatus.Text = message;
            statusTimer.Enabled = true;
        }
        /// <summary>
        /// The tick disables the timer, so each message is cleared once and no further ticks
        /// follow.
        /// </summary>
        private void statusTimer_Tick(object sender, EventArgs e)
        {
            lblStatus.Text = string.Empty;
            statusTimer.Enabled = false;
        }
        /// <summary>
        /// If no mail handler can be started, the exception is swallowed with no feedback, unlike
        /// the other contact link.
        /// </summary>
        private void lnkContactInfo_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("mailto:service@vendor.example;support@vendor.example", "?subject=猎枪卓靶子号码打印校验软件-异常反馈&body=请产品功能改进和建议及错误提交，我们将及时反馈和处理，感谢合作。\r\n");
                return;
            }
            catch (Exception)
            {
            }
        }
        private void lnkContact_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("mailto:service@vendor.example;support@vendor.example", "?subject=猎枪卓靶子号码打印校验软件-异常反馈&body=请产品功能改进和建议及错误提交，我们将及时反馈和处理，感谢合作。\r\n");
                return;
            }
            catch (Exception)
            {
                MessageBox.Show("邮箱：support@vendor.example");
            }
        }
        private void btnImportFile_Click(object sender, EventArgs e)
        {
            try
            {
                // Fills the box with the same Value2 string that registration compares against
                // field 1 of the decoded code.
                this.txtRegFile.Text = Common.HardSingelCode.Value2() + "";
            }
            catch (Exception)
            {
                this.ShowStatus("打开注册码文件失败");
            }
        }
        /// <summary>
        /// The checks run in this order, and the first failure stops the method: empty input, fewer
        /// than 100 trimmed characters, a decode that does not give exactly 7 fields, a field 1
        /// mismatch, a field 6 that is not a date, and an expired SORT license. For example, a
        /// 99-character code stops at the length check.
        /// </summary>
        private void btnRegister_Click(object sender, EventArgs e)
        {
            bool flag = this.txtRegCode.Text.Trim() == string.Empty;
            if (flag)
            {
                this.ShowStatus("授权文件为空");
                return;
            }
            bool flag2 = this.txtRegCode.Text.Trim().Length < 100;
            if (flag2)
            {
                this.ShowStatus("授权码过短");
                return;
            }
            Common.Secret secret = new Common.Secret();
            string[] array = secret.GetRegInfor(this.txtRegCode.Text.Trim());
            if (array == null || array.Length != 7)
            {
                this.ShowStatus("授权文件格式错误");
                return;
            }
            if (array[1] != Common.HardSingelCode.Value2() + "")
            {
                this.ShowStatus("机器码与授权码不符");
                return;
            }
            // The window title takes field 6 before the date parse, so it changes even when
            // parsing then fails.
            base.Text = array[6];
            DateTime dateTime;
            bool flag3 = !DateTime.TryParse(array[6], out dateTime);
            if (flag3)
            {
                this.ShowStatus("授权时间解析失败");
                return;
            }
            // The expiry check applies only to type SORT, compared case-insensitively; any other
            // type passes whatever its date is.
            bool flag4 = array[2].ToUpper() == "SORT" && DateTime.Now > dateTime;
            if (flag4)
            {
                this.ShowStatus("授权信息已到期");
                return;
            }
            // reg.nt is a relative path in the working directory and is overwritten as UTF-16;
            // frmRegister_Load reads the same file name.
            StreamWriter streamWriter = new StreamWriter("reg.nt", false, Encoding.Unicode);
            streamWriter.WriteLine(this.txtRegCode.Text.Trim());
            streamWriter.Close();
            // For type ALL, the first 10 characters of field 6 are shown, which needs field 6 to
            // be at least that long.
            string value = string.Format("客户名称：{0}\r\n试用期限：{1}\r\n客户联系方式：{2}\r\n",
                array[3],
                array[2] == "ALL" ? array[6].Substring(0, 10) : "无日期限制",
                array[4]);
            MessageBox.Show(value, "提示");
            this.txtLicenseInfo.Text = "注册成功";
            this.ShowStatus("注册成功");
        }
        private void frmRegister_Load(object sender, EventArgs e)
        {
            string[] array = new Common.Secret().GetRegFromFile("reg.nt");
            bool flag4 = array != null && array.Length == 7;
            if (flag4)
            {
                this.txtLicenseInfo.Text = String.Format("客户名称：{0}\r\n试用期限：{1}\r\n客户联系方式：{2}\r\n",
                    array[3],
                    array[2] == "ALL" ? array[6].Substring(0, 10) : "无日期限制",
                    array[4]);
                DateTime dateTime = Convert.ToDateTime(array[6]);
                // An expired ALL license only adds a note to the code box; it does not block
                // anything here.
                bool flag5 = array[2] == "ALL" && dateTime < DateTime.Now;
                if (flag5)
                {
                    this.txtRegCode.Text = this.txtRegCode.Text + "授权已过期";
                }
            }
            else
            {
                this.txtLicenseInfo.Text = "未找到授权信息";
            }
            bool flag = this.parameters != null;
            if (flag)
            {
                this.rdoEnable.Checked = this.parameters.RoateByHeadMid;
                this.rdoEnableHead.Checked = !this.parameters.RoateByHeadMid;
                // The value is clamped to the control's range of -10 to 10 before it is assigned,
                // because an out-of-range Value would throw; for example, 12.5 becomes 10.
                decimal num = Convert.ToDecimal(this.parameters.AddAngle);
                decimal minimum = this.numAddAngle.Minimum;
                bool flag2 = num < minimum;
                if (flag2)
                {
                    num = this.numAddAngle.Minimum;
                }
                decimal maximum = this.numAddAngle.Maximum;
                bool flag3 = num > maximum;
                if (flag3)
                {
                    num = this.numAddAngle.Maximum;
                }
                this.numAddAngle.Value = num;
                // A HeadTopMode outside 0 to 2 leaves all three buttons unchecked, and saving then
                // writes 0.
                this.rdoFrameTopLeft.Checked = (this.parameters.HeadTopMode == 0);
                this.rdoImageTopLeft.Checked = (this.parameters.HeadTopMode == 1);
                this.rdoImageCenter.Checked = (this.parameters.HeadTopMode == 2);
            }
        }
        private void btnSaveSettings_Click(object sender, EventArgs e)
        {
            bool flag = this.parameters == null;
            if (flag)
            {
                this.ShowStatus("系统参数未初始化");
            }
            else
            {
                this.parameters.AddAngle = Convert.ToSingle(this.numAddAngle.Value);
                bool flag2 = this.rdoEnable.Checked;
                if (flag2)
                {
                    this.parameters.RoateByHeadMid = true;
                }
                else
                {
                    this.parameters.RoateByHeadMid = false;
                }

                // ImageTopLeft takes priority and gives 1, ImageCenter gives 2, and anything else
                // gives 0.
                this.parameters.HeadTopMode = (this.rdoImageTopLeft.Checked ? (byte)1 : (this.rdoImageCenter.Checked ? (byte)2 : (byte)0));
                bool flag3 = new Common.ParaOp().WriteOption(this.parameters, Common.StrHelp.parPath + "pa1");
                // The status reports the boolean returned by WriteOption for the file named pa1
                // under parPath.
                this.ShowStatus(flag3 ? "保存参数成功" : "保存参数失败");
            }
        }
    }
}
