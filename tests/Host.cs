/*
 * Runs every test body on one background STA thread fed from a queue. On that thread a Host builds
 * a form holding the control, closes the message boxes the control raises, and offers helpers to
 * find, show, press and mouse its controls. Run blocks the calling test thread until the body
 * finishes and rethrows the body's exception there. Test parallelization is off, and the queue
 * serializes bodies anyway, so bodies never overlap on the static instrument.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using _FENRIREL;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ISWU.Tests
{
    /// <summary>
    /// One ISWU on a shown form, as the example host joins it, on the one thread that runs all
    /// the tests' window work. Its timer closes every prompt the control shows (Mono's message
    /// box is a form of its own), records the text and answers YesNo prompts with Answer.
    /// </summary>
    public sealed class Host : IDisposable
    {
        /// <summary>
        /// Queue of test bodies, taken in order by the thread started below, so every body and
        /// every control it creates runs on that one thread.
        /// </summary>
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

        static Host()
        {
            Thread ui = new Thread(() => { foreach (Action a in Work.GetConsumingEnumerable()) a(); });
            ui.IsBackground = true;
            // Windows Forms controls need a single-threaded apartment. The thread is a background
            // thread so it does not keep the process alive.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
        }

        /// <summary>Runs a test body against a new host and a factory-fresh instrument.</summary>
        public static void Run(Action<Host> body)
        {
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            Work.Add(() =>
            {
                try
                {
                    // The reset comes before the Host is built, so the control created there
                    // connects to a freshly reset instrument.
                    Instrument.Reset();
                    using (Host h = new Host())
                    {
                        body(h);
                    }
                }
                catch (Exception e)
                {
                    error = e;
                }
                done.Set();
            });
            // Three minutes bound a hung body, for example one stuck on a prompt nobody closed.
            // The assert then fails the test instead of blocking it forever.
            Assert.True(done.Wait(TimeSpan.FromMinutes(3)), "the test did not finish");
            if (error != null)
            {
                // Rethrowing through ExceptionDispatchInfo keeps the original stack trace, so an
                // xUnit assert failing on the UI thread reports as if it failed in the test.
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        public readonly Form Form = new Form();
        public readonly _FENRIREL.ISWU Iswu = new _FENRIREL.ISWU();
        public readonly List<string> Prompts = new List<string>();
        /// <summary>
        /// This is the answer given to Yes/No prompts; every other prompt is answered OK.
        /// </summary>
        public DialogResult Answer = DialogResult.Yes;
        private readonly System.Windows.Forms.Timer Closer = new System.Windows.Forms.Timer();

        private Host()
        {
            Iswu.Language = 1;
            Form.ClientSize = Iswu.Size;
            Form.Controls.Add(Iswu);
            Form.Show();
            Closer.Interval = 50;
            // The timer ticks on the UI thread, and a message box's modal loop keeps handling
            // messages. So prompts are closed even while the control is waiting inside a message
            // box.
            Closer.Tick += delegate { ClosePrompts(); };
            Closer.Start();
            Application.DoEvents();
        }

        private void ClosePrompts()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                // Only message box forms have the private msgbox_text field; every other open
                // form, including the host's own, is skipped.
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                // Requiring DialogResult None records each box once, even though it stays open
                // until messages are handled again.
                if (text != null && f.Visible && f.DialogResult == DialogResult.None)
                {
                    Prompts.Add((string)text.GetValue(f));
                    object buttons = f.GetType().GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                    // Setting DialogResult ends the box's modal loop with that result.
                    f.DialogResult = (MessageBoxButtons)buttons == MessageBoxButtons.YesNo ? Answer : DialogResult.OK;
                }
            }
        }

        public void Connect()
        {
            Iswu.ConnectPort(1);
            // Prompts from a failed connect go into the assert message. The list is then cleared
            // so each test sees only its own prompts.
            Assert.True(Iswu.ConnectStatus, "not connected: " + string.Join(" | ", Prompts));
            Prompts.Clear();
        }

        public T Get<T>(string name) where T : Control
        {
            // Controls.Find searches all nested controls, and Single throws when the name is
            // missing or repeated.
            return (T)Iswu.Controls.Find(name, true).Single();
        }

        /// <summary>Shows the tab that holds the control, as a user would, and returns it.</summary>
        public T Show<T>(string name) where T : Control
        {
            T c = Get<T>(name);
            Control p = c;
            // The control must sit on a tab page; otherwise the walk runs past the top parent and
            // throws.
            while (!(p is TabPage))
            {
                p = p.Parent;
            }
            ((TabControl)p.Parent).SelectedTab = (TabPage)p;
            Application.DoEvents();
            return c;
        }

        public void Press(string button)
        {
            Button b = Show<Button>(button);
            // A disabled button fails the test here, naming the button, instead of being clicked.
            Assert.True(b.Enabled, button + " is disabled");
            b.PerformClick();
        }

        public void Mouse(string button, string evt)
        {
            // Reflection reaches the protected OnMouseDown or OnMouseUp, so evt is "MouseDown" or
            // "MouseUp". A left click at (5,5) is passed.
            MethodInfo raise = typeof(Control).GetMethod("On" + evt, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(MouseEventArgs) }, null);
            raise.Invoke(Show<Button>(button), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
        }

        /// <summary>Runs the action once, after the given milliseconds, while the control works.</summary>
        public void At(int ms, Action action)
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
            t.Interval = ms;
            // Stopping the timer first makes the action run only once. The tick comes only if the
            // control keeps handling messages while it works, which the tests using this rely on.
            t.Tick += delegate { t.Stop(); action(); };
            t.Start();
        }

        public string Text(string name)
        {
            return Get<Control>(name).Text;
        }

        public Color Light()
        {
            // The pixel at (8,8) of the status image gives the light's colour.
            return ((Bitmap)Get<PictureBox>("PicConnStatus").Image).GetPixel(8, 8);
        }

        public bool Prompted(string text)
        {
            return Prompts.Any(p => p.Contains(text));
        }

        public void Dispose()
        {
            Closer.Stop();
            // Closing during a move raises a busy prompt, which nothing would close once Closer
            // has stopped, so a busy control is left open.
            if (Iswu.ConnectStatus && !Iswu.Busy)
            {
                Iswu.ClosePort();
            }
            Form.Close();
            Form.Dispose();
        }
    }
}
