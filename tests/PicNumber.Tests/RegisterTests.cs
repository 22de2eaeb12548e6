/*
 * Drives the register dialog frmRegister without a real licence by reading and setting its private
 * controls through reflection and by clicking its buttons. The tests cover how licence codes are
 * refused, what the licence tab shows, how the status text clears on a timer, the contact links,
 * and saving the rotation settings. Timer ticks and queued events only run while Pump processes
 * messages, so the waits depend on it. Tests that write reg.nt or pa1 wrap their work in Keeping
 * so each file is restored afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Common;
using Models;
using Xunit;

namespace PicNumber.Tests
{
    /// <summary>The register dialog (licence tab, rotation settings, status text) and the main window's register button.</summary>
    public class RegisterTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// This is the same saved-parameter file the main window loads on start, so settings
        /// written here show up in every later FormHost.
        /// </summary>
        static readonly string pa1 = StrHelp.parPath + "pa1";

        /// <summary>
        /// Reads a field by name whether it is public or private, then casts it. A misspelt name
        /// gives a null reference instead of a clear assertion failure.
        /// </summary>
        static T Get<T>(object o, string field) => (T)o.GetType().GetField(field, Any).GetValue(o);

        /// <summary>
        /// The do-while always pumps at least once. It calls DoEvents every 5 ms until the wall
        /// clock passes the deadline, so Windows Forms timer ticks fire on this thread.
        /// </summary>
        static void Pump(int milliseconds)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            do { Application.DoEvents(); System.Threading.Thread.Sleep(5); } while (DateTime.Now < end);
        }

        /// <summary>
        /// Shows the dialog without blocking and pumps 50 ms of messages so that anything queued
        /// when the form appears is handled before the test touches its controls.
        /// </summary>
        static frmRegister Open(outParStru par)
        {
            var dialog = par == null ? new frmRegister() : new frmRegister(par);
            dialog.Show();
            Pump(50);
            return dialog;
        }

        /// <summary>Runs body and puts the file back as it was (or removes it).</summary>
        static void Keeping(string file, Action body)
        {
            byte[] before = File.Exists(file) ? File.ReadAllBytes(file) : null;
            try { body(); }
            finally { if (before != null) File.WriteAllBytes(file, before); else File.Delete(file); }
        }

        /// <summary>
        /// Returns null for a missing file, so two reads of an absent file compare equal.
        /// </summary>
        static byte[] ReadIfAny(string file) => File.Exists(file) ? File.ReadAllBytes(file) : null;

        [Fact]
        public void RegisterButton_RefusesEachCodeWithItsMessage_AndWritesNoLicence()
        {
            byte[] licenceBefore = ReadIfAny("reg.nt");
            // A well-formed-looking code (one 1024-bit RSA block in Base64); without the maker's key it does not decode.
            string wellFormed = Convert.ToBase64String(Enumerable.Range(0, 128).Select(i => (byte)(i * 7)).ToArray());
            using (var dialog = Open(null))
            {
                // Each pair is an input and the status it must produce: a code that is only
                // whitespace, a six-character code, and a code of licence length that cannot be
                // decoded.
                foreach (var (code, message) in new[] { (" \r\n ", "授权文件为空"), ("ABCDEF", "授权码过短"), (wellFormed, "授权文件格式错误") })
                {
                    Get<TextBox>(dialog, "txtRegCode").Text = code;
                    Get<Button>(dialog, "btnRegister").PerformClick();
                    Assert.Equal(message, Get<ToolStripStatusLabel>(dialog, "lblStatus").Text);
                    Assert.NotEqual("注册成功", Get<TextBox>(dialog, "txtLicenseInfo").Text);
                }
            }
            // The byte-for-byte comparison shows that no refused code created or changed reg.nt.
            Assert.Equal(licenceBefore, ReadIfAny("reg.nt"));
        }

        [Fact]
        public void LicenceTab_ShowsNoLicenceForAnUndecodableFile_AndTheMachineCodeOnImport()
        {
            Keeping("reg.nt", () =>
            {
                // Writes a block that is the right size but cannot be decoded, as UTF-16 text with
                // a line break, so the dialog must treat the file as holding no licence.
                File.WriteAllText("reg.nt", Convert.ToBase64String(new byte[128]) + "\r\n", System.Text.Encoding.Unicode);
                using (var dialog = Open(null))
                {
                    Assert.Equal("未找到授权信息", Get<TextBox>(dialog, "txtLicenseInfo").Text);
                    Get<Button>(dialog, "btnImportFile").PerformClick();
                    // The import button fills the box with HardSingelCode.Value2(). The next
                    // assertion makes sure the match is not just two empty strings.
                    Assert.Equal(HardSingelCode.Value2(), Get<TextBox>(dialog, "txtRegFile").Text);
                    Assert.NotEqual("", Get<TextBox>(dialog, "txtRegFile").Text);
                }
            });
        }

        [Fact]
        public void StatusText_ClearsItselfAfterFourSeconds_WithOneTickSubscription()
        {
            using (var dialog = Open(null))
            {
                var timer = Get<Timer>(dialog, "statusTimer");
                var status = Get<ToolStripStatusLabel>(dialog, "lblStatus");
                // Two clicks with an empty code check that showing a status again does not add
                // another Tick handler.
                Get<Button>(dialog, "btnRegister").PerformClick();
                Get<Button>(dialog, "btnRegister").PerformClick();
                Assert.Equal("授权文件为空", status.Text);
                Assert.True(timer.Enabled);
                // Treats the Timer's first EventHandler-typed field as its Tick delegate. A single
                // entry in its invocation list means the handler was subscribed only once.
                var tick = (EventHandler)typeof(Timer).GetFields(Any).First(f => f.FieldType == typeof(EventHandler)).GetValue(timer);
                Assert.Single(tick.GetInvocationList());

                // After 3.5 s the text is still there. After 4.4 s in total the text is gone and
                // the timer has stopped, which brackets the four-second delay.
                Pump(3500);
                Assert.Equal("授权文件为空", status.Text);
                Pump(900);
                Assert.Equal("", status.Text);
                Assert.False(timer.Enabled);
            }
        }

        [Fact]
        public void ContactLinks_WithoutAMailProgram_TheSecondShowsTheAddress()
        {
            // No mail handler here (nor in CI): starting the mailto: link throws and each link's catch takes over.
            using (var host = new FormHost())
            using (var dialog = Open(null))
            {
                host.Messages.Clear();
                // Calls the private handlers directly instead of clicking. The first handler must
                // show no message, and the second must show exactly one through host.Messages.
                typeof(frmRegister).GetMethod("lnkContactInfo_Click", Any).Invoke(dialog, new object[] { dialog, EventArgs.Empty });
                Assert.Empty(host.Messages);
                var link = Get<LinkLabel>(dialog, "lnkContact");
                typeof(frmRegister).GetMethod("lnkContact_LinkClicked", Any).Invoke(dialog, new object[] { link, new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                Assert.Equal(new[] { "邮箱：support@vendor.example" }, host.Messages);
            }
        }

        [Fact]
        public void Settings_SavedInTheDialog_ComeBackInTheMainWindowsNextLoad()
        {
            Keeping(pa1, () =>
            {
                // With pa1 gone, the first dialog has nothing to overwrite, so the existence check
                // proves that the refused save wrote nothing.
                File.Delete(pa1);
                // Opened without parameters, saving refuses and writes nothing.
                using (var dialog = Open(null))
                {
                    Get<TabControl>(dialog, "tabMain").SelectedIndex = 1;
                    Get<Button>(dialog, "btnSaveSettings").PerformClick();
                    Assert.Equal("系统参数未初始化", Get<ToolStripStatusLabel>(dialog, "lblStatus").Text);
                    Assert.False(File.Exists(pa1));
                }

                // A parameter object, even one read from the just-deleted pa1, is enough for the
                // save to succeed and write pa1.
                using (var dialog = Open(new ParaOp().ReadOutUiPar(pa1)))
                {
                    Get<TabControl>(dialog, "tabMain").SelectedIndex = 1;
                    Get<RadioButton>(dialog, "rdoEnable").Checked = true;
                    Get<NumericUpDown>(dialog, "numAddAngle").Value = -3.25m;
                    Get<RadioButton>(dialog, "rdoImageCenter").Checked = true;
                    Get<Button>(dialog, "btnSaveSettings").PerformClick();
                    Assert.Equal("保存参数成功", Get<ToolStripStatusLabel>(dialog, "lblStatus").Text);
                }

                using (var host = new FormHost())
                {
                    var par = host.Get<outParStru>("outPar");
                    Assert.True(par.RoateByHeadMid);
                    Assert.Equal(-3.25f, par.AddAngle);
                    // The checked radio buttons map to these values: rdoEnable gives
                    // RoateByHeadMid true, and rdoImageCenter gives HeadTopMode 2, while 1 is
                    // shown as rdoImageTopLeft in the next test.
                    Assert.Equal((byte)2, par.HeadTopMode);
                }
            });
        }

        [Fact]
        public void MainRegisterButton_SavesTheParameters_ThenOpensTheDialogWithThem()
        {
            Keeping(pa1, () =>
            {
                var stored = new ParaOp().ReadOutUiPar(pa1 + ".none");
                stored.RoateByHeadMid = true;
                stored.AddAngle = 12.5f;
                stored.HeadTopMode = 1;
                Assert.True(new ParaOp().WriteOption(stored, pa1));

                using (var host = new FormHost())
                {
                    host.Get<TextBox>("txtNameBefore").Text = "reg_";
                    frmRegister shown = null;
                    string savedBefore = null;
                    // The callback receives each dialog the window shows and closes it so the
                    // click can return. For the first frmRegister it also reads pa1 at that
                    // moment, which proves the name prefix was saved before the dialog opened.
                    host.OnDialog = f =>
                    {
                        if (f is frmRegister r && shown == null)
                        {
                            shown = r;
                            savedBefore = new ParaOp().ReadOutUiPar(pa1).nameBefore;
                        }
                        f.Close();
                    };
                    host.Get<Button>("btnRegister").PerformClick();

                    Assert.NotNull(shown);
                    Assert.Equal("reg_", savedBefore);
                    // The dialog is given the main window's own outPar instance, so edits made in
                    // it act on that same object.
                    Assert.Same(host.Get<outParStru>("outPar"), Get<outParStru>(shown, "parameters"));
                    Assert.True(Get<RadioButton>(shown, "rdoEnable").Checked);
                    // 12.5 lies outside the angle box's -10..10 and is shown clamped.
                    Assert.Equal(10m, Get<NumericUpDown>(shown, "numAddAngle").Value);
                    Assert.True(Get<RadioButton>(shown, "rdoImageTopLeft").Checked);
                    shown.Dispose();
                }
            });
        }
    }
}
