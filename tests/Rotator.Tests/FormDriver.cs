// Drives the main form as Main starts it, through its private handlers (reflection). The stand-in
// (stubs/win32) is one logger for the whole process, so tests never run at once.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using MainForm = Rotator.Rotator;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RotatorTests
{
    /// <summary>
    /// The tests reach the form's private state by field and method name, so a renamed member
    /// breaks them at run time rather than at build time.
    /// </summary>
    static class FormDriver
    {
        /// <summary>
        /// Every form made by Open is kept here, so CloseAll can close, release and dispose each
        /// one after a test.
        /// </summary>
        static readonly List<MainForm> forms = new List<MainForm>();
        /// <summary>
        /// Only instance members are matched, of any visibility; static fields or methods are not
        /// found by these helpers.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// GetField returns null for an unknown name, so a misspelt field fails with a
        /// NullReferenceException.
        /// </summary>
        public static T Get<T>(object o, string field) => (T)o.GetType().GetField(field, Any).GetValue(o);
        public static void Set(object o, string field, object v) => o.GetType().GetField(field, Any).SetValue(o, v);
        public static void Call(object o, string method, params object[] a) => o.GetType().GetMethod(method, Any).Invoke(o, a);
        /// <summary>
        /// Handlers take (object, EventArgs); a null sender and EventArgs.Empty are passed.
        /// </summary>
        public static void Click(object o, string handler) => Call(o, handler, null, EventArgs.Empty);
        public static void Tick(MainForm f) => Click(f, "tTimer_Tick");
        /// <summary>
        /// A ToolStripItem is a Component but not a Control, so its type is tested first.
        /// </summary>
        public static string Text(object o, string control) => Get<Component>(o, control) is ToolStripItem i ? i.Text : Get<Control>(o, control).Text;

        public static MainForm Open()
        {
            var f = new MainForm(new string[0]);
            forms.Add(f);
            f.Show();
            Application.DoEvents();
            return f;
        }

        public static MainForm Connected()
        {
            var f = Open();
            Click(f, "tsbConnection_Click");
            // At most 8 timer ticks, stopping early once Status reads CONNECTED; an empty
            // gbRotator title is then asserted.
            for (int i = 0; i < 8 && Get<object>(f, "Status").ToString() != "CONNECTED"; i++)
                Tick(f);
            Assert.Equal("", Text(f, "gbRotator"));
            return f;
        }

        // Closing lets the barometer go; the logger interface is closed as well.
        public static void CloseAll()
        {
            foreach (var f in forms)
            {
                f.Close();
                Get<SolnoRel.device>(f, "CommunicationDevice")?.close();
                f.Dispose();
            }
            forms.Clear();
        }

        // Runs act (which must close it) on the modal T once it shows.
        public static void OnDialog<T>(Action<T> act) where T : Form
        {
            var t = new System.Windows.Forms.Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                var d = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                if (d == null) return;
                // Disposed before act runs, because act may close the dialog or pump messages; a
                // later tick must not call it a second time.
                t.Dispose();
                act(d);
            };
            t.Start();
        }

        public static void PumpUntil(Func<bool> done)
        {
            var sw = Stopwatch.StartNew();
            // Pumps messages every 10 ms for up to 30 s; the closing assert fails the test if the
            // condition never came true.
            while (!done() && sw.ElapsedMilliseconds < 30000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }
    }
}
