using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace ContactMp3.Tests
{
    /// <summary>
    /// Runs MainForm as Program does, with the test's own settings key and contacts store, and
    /// answers the dialogs that the handlers open from a timer that ticks inside their modal loop.
    /// </summary>
    public abstract class Harness : IDisposable
    {
        protected const string Key = @"Software\Apps\BELVARA ContactMP3";
        protected static readonly string Dir = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
        protected static readonly string Store = Path.Combine(Dir, "contacts.txt");
        protected static readonly string Backup = Path.Combine(Dir, "cnt.pz");
        protected static readonly string Tune = Path.Combine(Dir, "tune.mp3");

        protected Harness()
        {
            File.WriteAllLines(Store, new[] { "Ann\tWork\t/a.mp3\t", "Bob\tWork, Family\t/b.mp3\t", "Carl\t\t\t", "Dina\tFamily\t\t" });
            File.WriteAllText(Tune, "ID3");
            File.Delete(Backup);
            Registry.LocalMachine.DeleteSubKeyTree(Key, false);
        }

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
        }

        protected static MainForm Start(int usingEmail3 = 0, int lang = 0)
        {
            RegistryKey rk = Registry.LocalMachine.CreateSubKey(Key);
            rk.SetValue("InstallDir", Dir.Replace('/', '\\'), RegistryValueKind.String);
            rk.SetValue("UsingEmail3", usingEmail3, RegistryValueKind.DWord);
            rk.SetValue("Lang", lang, RegistryValueKind.DWord);
            rk.Close();
            return Show(new MainForm());
        }

        protected static MainForm Show(MainForm form)
        {
            form.Show();
            Application.DoEvents();
            return form;
        }

        protected static object Setting(string name)
        {
            using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(Key)) return rk.GetValue(name);
        }

        /// <summary>The fields FileAs, Categories, RingTone, Email3Address of a contact in the store.</summary>
        protected static string[] Contact(int index)
        {
            return File.ReadAllLines(Store)[index].Split('\t');
        }

        protected static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        protected static void Click(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        protected static string[] Items(MainForm form)
        {
            ListBox list = Field<ListBox>(form, "Contactlist");
            return list.Items.Cast<object>().Select(list.GetItemText).ToArray();
        }

        /// <summary>
        /// Runs the action and hands each dialog that opens to the next step; a dialog with no
        /// step left is closed. Returns the message, or else the caption, of each dialog.
        /// </summary>
        protected static List<string> Answer(Action action, params Action<Form>[] steps)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
            List<string> shown = new List<string>();
            List<Exception> failures = new List<Exception>();
            Form last = null;
            int waited = 0;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (dialog == null) return;
                if (dialog == last)
                {
                    // A dialog that its step left open is closed after five seconds, so the test fails instead of hanging.
                    if (++waited == 100)
                    {
                        shown.Add("left open: " + dialog.Text);
                        dialog.Close();
                    }
                    return;
                }
                last = dialog;
                waited = 0;
                FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                shown.Add(message != null ? (string)message.GetValue(dialog) : dialog.Text);
                // The step runs outside the tick, so that the timer also ticks in a dialog that it opens.
                if (queue.Count > 0) dialog.BeginInvoke(Catch(queue.Dequeue(), failures), dialog);
                else dialog.Close();
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            Assert.Empty(failures);
            Assert.Empty(queue);
            return shown;
        }

        private static Action<Form> Catch(Action<Form> step, List<Exception> failures)
        {
            return dialog =>
            {
                try { step(dialog); }
                catch (Exception e)
                {
                    failures.Add(e);
                    dialog.Close();
                }
            };
        }

        /// <summary>Presses the button, or else the menu item, with this text.</summary>
        protected static Action<Form> Press(string text)
        {
            return dialog =>
            {
                Button button = All(dialog).OfType<Button>().FirstOrDefault(b => b.Text == text);
                if (button != null) button.PerformClick();
                else dialog.Menu.MenuItems.Cast<MenuItem>().First(m => m.Text == text).PerformClick();
            };
        }

        /// <summary>Types the file name into the open dialog and presses Open.</summary>
        protected static Action<Form> Choose(string file)
        {
            return dialog =>
            {
                All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                Press("Open")(dialog);
            };
        }

        /// <summary>Selects each folder of the path in Form2's tree, as a user opens it, and presses OK.</summary>
        protected static Action<Form> Folder(string path)
        {
            return dialog =>
            {
                TreeView tree = All(dialog).OfType<TreeView>().Single();
                TreeNodeCollection nodes = tree.Nodes;
                foreach (string part in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    tree.SelectedNode = nodes.Cast<TreeNode>().First(n => n.Text == part);
                    nodes = tree.SelectedNode.Nodes;
                }
                Press("OK")(dialog);
            };
        }

        protected static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }
    }
}
