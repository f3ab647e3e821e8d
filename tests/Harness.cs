using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The dialogs share one display and one message queue per thread: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace tests
{
    /// <summary>A memo of a test mailbox.</summary>
    class Memo
    {
        public string Folder = "($Inbox)";
        public string Subject = "memo";
        public string From = "Ann Lee <ann@example.com>";
        public string[] SendTo = { "bob@example.com" };
        public string[] CopyTo = { };
        public DateTime? Posted = new DateTime(2023, 5, 1, 10, 0, 0);
        public DateTime? Delivered;
        public int BodySize;
    }

    /// <summary>
    /// Writes mailboxes in the Notes stand-in's file format to a temporary folder, opens them in the
    /// main window, drives its split dialog as a user would, and reads the databases it writes.
    /// </summary>
    class Harness : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "split-" + Guid.NewGuid().ToString("N"));
        public readonly string Destination;
        public readonly List<string> Messages = new List<string>();
        public const string TrialNotice = "This is trail version of software, trail version export the only 30 emails from each folders";
        public const string Completed = "File Conversion process has been completed";
        readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 };
        public dradaTor.dradaTor Window;
        public dradaTor.SplitOptions Dialog;

        public Harness()
        {
            Destination = Path.Combine(Folder, "out");
            Directory.CreateDirectory(Destination);
            // Under Mono a message box is a form of its own: note its text and close it. The
            // completion box is opened on the worker's thread, which adds it to OpenForms under
            // the list's lock.
            closer.Tick += (s, e) =>
            {
                Form[] boxes;
                lock (Application.OpenForms)
                {
                    boxes = Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray();
                }
                foreach (Form box in boxes)
                {
                    Messages.Add((string)Field(box, "msgbox_text"));
                    box.Close();
                }
            };
            closer.Start();
            Application.ThreadException += IgnorePaintError;
        }

        /// <summary>
        /// Mono's GDI+ can fail when the worker's message box and the dialog paint at once. Left
        /// unhandled, Mono answers with Application.Exit, closing the forms of every thread, and
        /// the test run hangs. A paint error is let pass; any other error reaches the test.
        /// </summary>
        static void IgnorePaintError(object sender, ThreadExceptionEventArgs e)
        {
            if (!e.Exception.StackTrace.Contains("WmPaint")) ExceptionDispatchInfo.Capture(e.Exception).Throw();
        }

        public string WriteMailbox(string name, params Memo[] memos)
        {
            StringBuilder sb = new StringBuilder("<database title=\"" + name + "\"/>\n");
            foreach (string folder in memos.Select(m => m.Folder).Distinct())
            {
                sb.AppendFormat("<folder name=\"{0}\"/>\n", SecurityElement.Escape(folder));
            }
            int unid = 0;
            foreach (Memo m in memos)
            {
                sb.AppendFormat("<document unid=\"D{0}\">\n", ++unid);
                Item(sb, "Subject", m.Subject, null);
                Item(sb, "From", m.From, null);
                foreach (string to in m.SendTo) Item(sb, "SendTo", to, null);
                foreach (string cc in m.CopyTo) Item(sb, "CopyTo", cc, null);
                if (m.Posted.HasValue) Item(sb, "PostedDate", m.Posted.Value.ToString("s"), "datetime");
                if (m.Delivered.HasValue) Item(sb, "DeliveredDate", m.Delivered.Value.ToString("s"), "datetime");
                Item(sb, "Body", new string('x', m.BodySize), null);
                sb.AppendFormat("</document>\n<entry folder=\"{0}\" unid=\"D{1}\"/>\n", SecurityElement.Escape(m.Folder), unid);
            }
            string path = Path.Combine(Folder, name + ".nsf");
            File.WriteAllText(path, sb.ToString());
            return path;
        }

        static void Item(StringBuilder sb, string name, string value, string type)
        {
            sb.AppendFormat("  <item name=\"{0}\"{1}>{2}</item>\n", name, type == null ? "" : " type=\"" + type + "\"", SecurityElement.Escape(value));
        }

        /// <summary>The main window on the mailboxes, and its split dialog shown and loaded.</summary>
        public dradaTor.SplitOptions Open(params string[] mailboxes)
        {
            Window = new dradaTor.dradaTor(mailboxes);
            Dialog = Window.CreateSplitOptions();
            Dialog.Show();
            Application.DoEvents();
            return Dialog;
        }

        public T Control<T>(string name)
        {
            return (T)Field(Dialog, name);
        }

        public static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Selects the option row as a click on it does.</summary>
        public void Choose(string option)
        {
            ListView options = Control<ListView>("objectListView1");
            options.SelectedItems.Clear();
            options.Items.Cast<ListViewItem>().First(i => i.Text == option).Selected = true;
            Application.DoEvents();
        }

        /// <summary>The destination as Browse sets it.</summary>
        public void SetDestination()
        {
            Dialog.GetType().GetField("destinationPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Dialog, Destination);
            Control<TextBox>("textBox1").Text = Destination;
        }

        /// <summary>
        /// Clicks Start and, when a run begins, waits for its end: the completion message, or the
        /// dialog closing itself after a cancel.
        /// </summary>
        public void Start()
        {
            Control<Button>("SaveMailboxBtn").PerformClick();
            // The trial notice comes before every run; any other message means no run began.
            if (Messages.LastOrDefault() == TrialNotice)
            {
                Pump(() => Messages.Last() == Completed || !Dialog.Visible);
            }
        }

        public static void Pump(Func<bool> until)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!until())
            {
                Assert.True(clock.Elapsed < TimeSpan.FromMinutes(3), "timed out");
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        public string[] Written()
        {
            return Directory.GetFiles(Destination).Select(Path.GetFileName).OrderBy(n => n).ToArray();
        }

        /// <summary>The subjects filed in each folder of a written database.</summary>
        public Dictionary<string, string[]> Read(string fileName)
        {
            Domino.NotesDatabase db = new Domino.NotesSession().GetDatabase("", Path.Combine(Destination, fileName), false);
            Dictionary<string, string[]> folders = new Dictionary<string, string[]>();
            foreach (Domino.NotesView view in db.Views)
            {
                Domino.NotesViewEntryCollection entries = view.AllEntries;
                folders[view.Name] = Enumerable.Range(1, entries.Count).Select(n => (string)entries.GetNthEntry(n).Document.GetItemValue("Subject")[0]).ToArray();
            }
            return folders;
        }

        public string[] Subjects(string fileName)
        {
            return Read(fileName).Values.SelectMany(s => s).OrderBy(s => s).ToArray();
        }

        public void Dispose()
        {
            closer.Dispose();
            Application.ThreadException -= IgnorePaintError;
            if (Dialog != null && !Dialog.IsDisposed) Dialog.Dispose();
            if (Window != null) Window.Dispose();
            Application.DoEvents();
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
