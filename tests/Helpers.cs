/*
 * Helpers the UI tests share for starting and closing the main form, reaching its private handlers
 * and fields through reflection, and answering modal dialogs ahead of time. NewMain resets
 * EditEnvironment's static fields before each form, and Answer's queue feeds a timer that fills in
 * whatever dialog the next handler call opens, after which AllAnswered checks that none was left.
 * The files and colours made here give tests known values to compare saved maps and rendered
 * pixels with. Parallel runs are turned off because all tests share that static state and the one
 * timer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace MapEditor.Tests
{
    /// <summary>
    /// Drives the program's own forms the way a user does: handlers are called by name with their
    /// event arguments, and modal dialogs are answered by clicking their buttons.
    /// </summary>
    static class UI
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static object Call(object target, string name, params object[] args)
        {
            // A Type as target calls a static method, invoked with no instance.
            Type t = target as Type ?? target.GetType();
            // The method is chosen by name and argument count only; the first such match is taken.
            MethodInfo m = t.GetMethods(All).First(x => x.Name == name && x.GetParameters().Length == args.Length);
            try
            {
                return m.Invoke(target is Type ? null : target, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the handler's own exception with its stack trace, so a failing handler
                // shows its real error rather than a TargetInvocationException.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>Calls a Click-style handler with (sender, EventArgs.Empty).</summary>
        public static void Click(object target, string handler)
        {
            Call(target, handler, target, EventArgs.Empty);
        }

        public static T Get<T>(object target, string name)
        {
            // Reads a field, public or not, by name; properties are not searched.
            return (T)target.GetType().GetField(name, All).GetValue(target);
        }

        public static void Mouse(object target, string handler, MouseButtons button, int x, int y)
        {
            Call(target, handler, target, new MouseEventArgs(button, 1, x, y, 0));
        }

        public static FormMain NewMain(Options options = null)
        {
            // Clears answers left by earlier tests and puts the static edit state back to its
            // start values, so each form starts the same whatever ran before; Show and DoEvents
            // let the form load and its first messages run before the test goes on.
            _answers.Clear();
            EditEnvironment.bootOptions = options ?? new Options();
            EditEnvironment.current_tool = ToolType.Pen;
            EditEnvironment.viewrect = new Rectangle();
            EditEnvironment.srcrect = new Rectangle(0, 0, 1, 1);
            EditEnvironment.copysrc = new ushort[1, 1];
            EditEnvironment.clipbuffer = null;
            EditEnvironment.scale = 1;
            FormMain f = new FormMain();
            f.Show();
            Application.DoEvents();
            return f;
        }

        public static void CloseMain(FormMain f)
        {
            if (!f.IsDisposed)
            {
                // Clearing the modified flag first lets the close go ahead as for an unchanged
                // map.
                EditEnvironment.map.ClearModifiedFlag();
                f.Close();
            }
            Application.DoEvents();
        }

        public static FormChipManager Palette(FormMain f)
        {
            return Get<FormChipManager>(f, "frmChipMan");
        }

        static Queue<Action<Form>> _answers = new Queue<Action<Form>>();
        static HashSet<Form> _answered = new HashSet<Form>();
        static Timer _timer;

        /// <summary>
        /// Queues answers for the next modal dialogs, one for each, in the order they open.
        /// </summary>
        public static void Answer(params Action<Form>[] answers)
        {
            foreach (Action<Form> a in answers)
                _answers.Enqueue(a);
            if (_timer == null)
            {
                _timer = new Timer();
                _timer.Interval = 50;
                // Ticks run on the UI thread while a modal dialog's own message loop blocks the
                // handler the test called, which is how a queued answer reaches the dialog. Each
                // visible, modal, not yet answered form takes the next answer; the VisibleChanged
                // handler forgets it once it hides, so the same form object shown again can be
                // answered again.
                _timer.Tick += delegate
                {
                    // A copy, since an answer may close forms while the loop runs.
                    foreach (Form f in new ArrayList(Application.OpenForms))
                    {
                        if (f.Modal && f.Visible && !_answered.Contains(f) && _answers.Count > 0)
                        {
                            _answered.Add(f);
                            Form answered = f;
                            EventHandler hidden = null;
                            hidden = delegate
                            {
                                answered.VisibleChanged -= hidden;
                                _answered.Remove(answered);
                            };
                            f.VisibleChanged += hidden;
                            _answers.Dequeue()(f);
                        }
                    }
                };
            }
            _timer.Start();
        }

        /// <summary>Asserts that every queued answer was used.</summary>
        public static void AllAnswered()
        {
            // The queue is cleared before the assert so leftovers can't answer a later test's
            // dialogs.
            int left = _answers.Count;
            _answers.Clear();
            Xunit.Assert.Equal(0, left);
        }

        public static Control Find(Control c, string name)
        {
            return c.Controls.Find(name, true)[0];
        }

        public static Action<Form> Press(string text)
        {
            return f => f.Controls.OfType<Button>().First(b => b.Text == text).PerformClick();
        }

        /// <summary>Types a path into a file dialog and presses its Open/Save button.</summary>
        public static Action<Form> File(string path)
        {
            return f =>
            {
                f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                f.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            };
        }

        /// <summary>Sets named controls of one of the program's dialogs, then presses its OK.</summary>
        public static Action<Form> Fill(params object[] nameValues)
        {
            return f =>
            {
                // Arguments come in name, value pairs: ("nudMapWidth", 30) sets that
                // NumericUpDown's Value to 30 through Convert.ToDecimal, a Color goes to
                // BackColor, and anything else must be a string for Text.
                for (int i = 0; i < nameValues.Length; i += 2)
                {
                    Control c = Find(f, (string)nameValues[i]);
                    object v = nameValues[i + 1];
                    if (c is NumericUpDown) ((NumericUpDown)c).Value = Convert.ToDecimal(v);
                    else if (c is CheckBox) ((CheckBox)c).Checked = (bool)v;
                    else if (v is Color) c.BackColor = (Color)v;
                    else c.Text = (string)v;
                }
                ((Button)Find(f, "btnOK")).PerformClick();
            };
        }

        /// <summary>A path for a new file: any file left there by an earlier run is removed.</summary>
        public static string Temp(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "mapeditor-tests");
            Directory.CreateDirectory(dir);
            // File.Delete does nothing when no such file exists, so a first run needs no check.
            System.IO.File.Delete(Path.Combine(dir, name));
            return Path.Combine(dir, name);
        }

        /// <summary>A tile sheet picture of 4x4 chips of 16x16, each chip filled with its own colour.</summary>
        public static string SheetPicture(string name)
        {
            string path = Temp(name);
            using (Bitmap b = new Bitmap(64, 64))
            {
                using (Graphics g = Graphics.FromImage(b))
                {
                    // Chip i sits at column i % 4 and row i / 4; chip 5, for one, fills the square
                    // from (16, 16).
                    for (int i = 0; i < 16; i++)
                        using (SolidBrush br = new SolidBrush(ChipColor(i)))
                            g.FillRectangle(br, (i % 4) * 16, (i / 4) * 16, 16, 16);
                }
                b.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            return path;
        }

        public static Color ChipColor(int i)
        {
            // Channels stay within 0 to 255 for i from 0 to 15: chip 5 is (85, 150, 65), chip 15
            // is (235, 50, 115).
            return Color.FromArgb(255, 10 + i * 15, 200 - i * 10, 40 + i * 5);
        }
    }
}
