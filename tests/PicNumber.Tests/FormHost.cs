using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace PicNumber.Tests
{
    /// <summary>
    /// Opens the program's main window (load included) under the test display, reaches its controls and
    /// handlers by name, and answers the modal boxes it opens: each box's text is kept in Messages and
    /// the box is closed with its default (first) button, or with the answer given to Answer.
    /// </summary>
    public sealed class FormHost : IDisposable
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        public readonly frmMain Form;
        public readonly List<string> Messages = new List<string>();
        public DialogResult Answer = DialogResult.None;
        public Action<Form> OnDialog;
        readonly Timer closer = new Timer { Interval = 30 };

        public FormHost()
        {
            closer.Tick += CloseModalBoxes;
            closer.Start();
            Form = new frmMain();
            Form.Show();
            Pump();
        }

        void CloseModalBoxes(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f == Form || !f.Visible || !f.Modal) continue;
                var text = f.GetType().GetField("msgbox_text", Any)?.GetValue(f) as string;
                Messages.Add(text ?? f.Text);
                if (OnDialog != null) { OnDialog(f); continue; }
                f.DialogResult = Answer == DialogResult.None ? DialogResult.OK : Answer;
                f.Close();
            }
        }

        /// <summary>Lets queued window messages and timers run.</summary>
        public void Pump(int milliseconds = 50)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            do { Application.DoEvents(); System.Threading.Thread.Sleep(5); } while (DateTime.Now < end);
        }

        public T Get<T>(string field) => (T)Form.GetType().GetField(field, Any).GetValue(Form);

        public void Set(string field, object value) => Form.GetType().GetField(field, Any).SetValue(Form, value);

        /// <summary>Calls a method of the form (a handler with sender and EventArgs when args are left out).</summary>
        public object Call(string method, params object[] args)
        {
            var m = Form.GetType().GetMethods(Any).First(x => x.Name == method && (args.Length == 0 || x.GetParameters().Length == args.Length));
            if (args.Length == 0 && m.GetParameters().Length == 2)
                args = new object[] { Form, EventArgs.Empty };
            return m.Invoke(Form, args);
        }

        public void Dispose()
        {
            closer.Stop();
            Form.Dispose();
            Pump(20);
        }
    }

    /// <summary>
    /// Starts the window system when the test assembly loads. Under Mono the toolkit initialises GTK 2
    /// for its colours on its first window; once OpenCV's native library (linked with GTK 3) is loaded,
    /// that initialisation aborts the whole process, so a test that runs OpenCV before any window would
    /// end the run at the next window. The program itself creates its window first.
    /// </summary>
    static class WindowSystemFirst
    {
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Start()
        {
            try { new Control().Dispose(); } catch (Exception) { /* no display: the window tests fail on their own */ }
        }
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>Compiler attribute (not in net48): marks the method the module's initializer calls.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    sealed class ModuleInitializerAttribute : Attribute { }
}
