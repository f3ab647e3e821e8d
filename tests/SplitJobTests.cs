using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace tests
{
    public class SplitJobTests
    {
        static Memo[] Memos(int count, string folder, int bodySize = 0)
        {
            return Enumerable.Range(1, count).Select(n => new Memo { Folder = folder, Subject = folder + n, BodySize = bodySize }).ToArray();
        }

        [Fact]
        public void BrowseMakesTheChosenFolderTheDestination()
        {
            using (Harness h = new Harness())
            using (Timer chooser = new Timer { Interval = 50 })
            {
                h.Open(h.WriteMailbox("ann", new Memo()));
                // Clicking button1 returns only once the browser closes, so this timer, ticking in
                // the browser's message loop, fills in the path and presses OK.
                chooser.Tick += (s, e) =>
                {
                    // The dialog is found by its type name, and its private fields are read
                    // through Harness.Field.
                    Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm");
                    if (form != null)
                    {
                        FolderBrowserDialog browser = (FolderBrowserDialog)Harness.Field(form, "owner");
                        browser.SelectedPath = h.Destination;
                        ((Button)Harness.Field(browser, "okButton")).PerformClick();
                    }
                };
                chooser.Start();
                h.Control<Button>("button1").PerformClick();

                Assert.Equal(h.Destination, h.Control<TextBox>("textBox1").Text);
                Assert.Equal(h.Destination, Harness.Field(h.Dialog, "destinationPath"));
            }
        }

        [Fact]
        public void StartWithoutDestinationOrValidAddressWritesNothing()
        {
            using (Harness h = new Harness())
            {
                h.Open(h.WriteMailbox("ann", new Memo()));
                h.Start();
                // The checks run in this order: destination first, then an empty address, then a
                // malformed one.
                Assert.Equal("Please select destination path where you want to save mailbox", h.Messages.Last());

                h.SetDestination();
                h.Choose("EMAILID");
                h.Start();
                Assert.Equal("Please Enter Email id", h.Messages.Last());
                h.Control<TextBox>("textBox2").Text = "ann at example";
                h.Start();
                Assert.Equal("Please Enter Valid Email id", h.Messages.Last());
                // A run refused by validation shows no trial notice and writes no database.
                Assert.DoesNotContain(Harness.TrialNotice, h.Messages);
                Assert.Empty(h.Written());
            }
        }

        /// <summary>The progress log's rows: folder, its number of documents, the number saved.</summary>
        static string[] LogRows(Harness h)
        {
            return h.Control<ListView>("fastObjectListView1").Items.Cast<ListViewItem>()
                .Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text))).ToArray();
        }

        [Fact]
        public void SizeSplitCopiesTheCheckedFoldersAndLogsEachFolder()
        {
            using (Harness h = new Harness())
            {
                h.Open(h.WriteMailbox("ann",
                    new Memo { Subject = "a" }, new Memo { Subject = "b" },
                    new Memo { Folder = "Projects\\Alpha", Subject = "c" },
                    new Memo { Folder = "Junk", Subject = "d" }));
                // The mailbox's third child is Junk, after ($Inbox) and Projects, so unchecking it
                // leaves "d" out of the copy and out of the log.
                h.Dialog.treeView.Nodes[0].Nodes[2].Checked = false;
                h.SetDestination();
                h.Start();

                Assert.Equal(new[] { "ann (1).nsf" }, h.Written());
                var folders = h.Read("ann (1).nsf");
                Assert.Equal(new[] { "a", "b" }, folders["($Inbox)"]);
                Assert.Equal(new[] { "c" }, folders["Projects\\Alpha"]);
                Assert.DoesNotContain("d", h.Subjects("ann (1).nsf"));
                // Each log row reads folder, documents in it, documents saved; unchecked folders
                // get no row.
                Assert.Equal(new[] { "($Inbox) 2 2", "Projects\\Alpha 1 1" }, LogRows(h));
                Assert.Equal(Harness.Completed, h.Messages.Last());
                Assert.Equal(Harness.Completed, h.Control<Label>("toolStripStatusL1").Text);
            }
        }

        [Fact]
        public void SizeSplitRollsOverToANewDatabaseOnceTheChosenSizeIsReached()
        {
            using (Harness h = new Harness())
            {
                // 29 documents of 3.8 MB pass 100 MB before the check at the 31st pass.
                h.Open(h.WriteMailbox("ann", Memos(30, "($Inbox)", 3800000)));
                h.Control<ComboBox>("textFileSize").SelectedItem = "100-MB";
                h.SetDestination();
                h.Start();

                Assert.Equal(new[] { "ann (1).nsf", "ann (2).nsf" }, h.Written());
                Assert.Equal(29, h.Subjects("ann (1).nsf").Length);
                Assert.Equal(new[] { "($Inbox)30" }, h.Subjects("ann (2).nsf"));
            }
        }

        [Fact]
        public void TrialLimitCopiesThirtyDocumentsOfAFolder()
        {
            using (Harness h = new Harness())
            {
                h.Open(h.WriteMailbox("ann", Memos(35, "($Inbox)")));
                h.SetDestination();
                h.Start();

                Assert.Contains(Harness.TrialNotice, h.Messages);
                // 35 documents in one folder give only 30 copied, along with the trial notice.
                Assert.Equal(30, h.Subjects("ann (1).nsf").Length);
            }
        }

        [Fact]
        public void DateRangeSplitKeepsDocumentsPostedOrDeliveredInTheRange()
        {
            using (Harness h = new Harness())
            {
                h.Open(h.WriteMailbox("ann",
                    new Memo { Subject = "before", Posted = new DateTime(2021, 12, 31, 23, 0, 0) },
                    new Memo { Subject = "posted", Posted = new DateTime(2022, 6, 1) },
                    new Memo { Subject = "delivered", Posted = new DateTime(2021, 12, 30), Delivered = new DateTime(2022, 1, 2) },
                    new Memo { Subject = "after", Posted = new DateTime(2023, 1, 1, 0, 0, 1) }));
                h.Choose("DATE-RANGE");
                h.Control<DateTimePicker>("dateTimePickerStart").Value = new DateTime(2022, 1, 1);
                h.Control<DateTimePicker>("dateTimePickerEnd").Value = new DateTime(2022, 12, 31, 23, 59, 59);
                h.SetDestination();
                h.Start();

                string written = h.Written().Single();
                Assert.StartsWith("ann(", written);
                Assert.Equal(new[] { "delivered", "posted" }, h.Subjects(written));
                // All four documents of the folder are counted, but only the two in range are
                // saved.
                Assert.Equal(new[] { "($Inbox) 4 2" }, LogRows(h));
            }
        }

        static Memo[] ThreeYears()
        {
            // The index n keeps the two 2022 subjects apart: 2021-0, 2022-1, 2023-2, 2022-3.
            return new[] { 2021, 2022, 2023, 2022 }.Select((y, n) => new Memo { Subject = y + "-" + n, Posted = new DateTime(y, 3, 1) }).ToArray();
        }

        [Fact]
        public void YearsSplitWritesOneDatabasePerTypedYear()
        {
            using (Harness h = new Harness())
            {
                h.Open(h.WriteMailbox("ann", ThreeYears()));
                h.Choose("YEARS");
                h.Control<TextBox>("textBox2").Text = "2022,2023";
                h.SetDestination();
                h.Start();

                // 2021 is not typed, so no database is written for it and its document is left
                // out.
                Assert.Equal(new[] { "ann(2022).nsf", "ann(2023).nsf" }, h.Written());
                Assert.Equal(new[] { "2022-1", "2022-3" }, h.Subjects("ann(2022).nsf"));
                Assert.Equal(new[] { "2023-2" }, h.Subjects("ann(2023).nsf"));
            }
        }

        [Fact]
        public void YearsSplitWithNoYearTypedWritesOneDatabasePerYearMet()
        {
            using (Harness h = new Harness())
            {
                h.Open(h.WriteMailbox("ann", ThreeYears()));
                h.Choose("YEARS");
                h.SetDestination();
                h.Start();

                Assert.Equal(new[] { "ann(2021).nsf", "ann(2022).nsf", "ann(2023).nsf" }, h.Written());
                Assert.Equal(new[] { "2021-0" }, h.Subjects("ann(2021).nsf"));
                Assert.Equal(new[] { "2022-1", "2022-3" }, h.Subjects("ann(2022).nsf"));
            }
        }

        [Fact]
        public void FolderSplitWritesEveryCheckedFolderToOneDatabase()
        {
            using (Harness h = new Harness())
            {
                h.Open(h.WriteMailbox("ann", new Memo { Subject = "a" }, new Memo { Folder = "($Sent)", Subject = "b" }, new Memo { Folder = "Junk", Subject = "c" }));
                h.Dialog.treeView.Nodes[0].Nodes[2].Checked = false;
                h.Choose("FOLDER");
                h.SetDestination();
                h.Start();

                // A folder split gives one database named after the mailbox, with no "(1)" counter
                // as in a size split.
                Assert.Equal(new[] { "ann.nsf" }, h.Written());
                var folders = h.Read("ann.nsf");
                Assert.Equal(new[] { "a" }, folders["($Inbox)"]);
                Assert.Equal(new[] { "b" }, folders["($Sent)"]);
                Assert.DoesNotContain("c", h.Subjects("ann.nsf"));
            }
        }

        [Fact]
        public void EmailSplitKeepsDocumentsFromOrToTheAddressInAnyCase()
        {
            using (Harness h = new Harness())
            {
                h.Open(h.WriteMailbox("ann",
                    new Memo { Subject = "from", From = "Carol Diaz <CAROL@example.com>" },
                    new Memo { Subject = "to", SendTo = new[] { "bob@example.com", "carol@example.com" } },
                    new Memo { Subject = "copy", CopyTo = new[] { "Carol Diaz <carol@example.com>" } },
                    new Memo { Subject = "other" },
                    new Memo { Subject = "name only", From = "carol@example.com.au" }));
                h.Choose("EMAILID");
                h.Control<TextBox>("textBox2").Text = "Carol@Example.com";
                h.SetDestination();
                h.Start();

                // The typed address appears lowercased in the file name.
                Assert.Equal(new[] { "ann_ (carol@example.com).nsf" }, h.Written());
                // From, SendTo and CopyTo are all matched, whatever the case and with or without a
                // display name.
                Assert.Equal(new[] { "copy", "from", "to" }, h.Subjects("ann_ (carol@example.com).nsf"));
            }
        }

        [Fact]
        public void CancelClosesTheDialogAfterTheCurrentMessageAndExitClosesAnIdleOne()
        {
            using (Harness h = new Harness())
            {
                h.Open(h.WriteMailbox("ann", Memos(10, "($Inbox)")));
                Label status = h.Control<Label>("toolStripStatusL1");
                Button exit = h.Control<Button>("buttonCanel");
                // The exit is pressed while the third message is being saved; three saved
                // documents show that message is still finished before the dialog closes.
                status.TextChanged += (s, e) => { if (status.Text.StartsWith("Saving Message 3/")) exit.PerformClick(); };
                h.SetDestination();
                h.Start();

                Assert.True(h.Dialog.IsDisposed);
                Assert.DoesNotContain(Harness.Completed, h.Messages);
                Assert.Equal(3, h.Subjects("ann (1).nsf").Length);

                // A fresh dialog that never started a run is closed at once by the same button.
                h.Dialog = h.Window.CreateSplitOptions();
                h.Dialog.Show();
                h.Control<Button>("buttonCanel").PerformClick();
                Assert.True(h.Dialog.IsDisposed);
            }
        }

        [Fact]
        public void AFailedTargetDatabaseIsReportedAndEndsTheRun()
        {
            using (Harness h = new Harness())
            {
                h.Open(h.WriteMailbox("ann", new Memo()));
                h.SetDestination();
                // The variable is process-wide, so it is cleared in finally to keep it from
                // reaching other tests.
                Environment.SetEnvironmentVariable("NOTES_DATA_DIR", h.Destination);
                try
                {
                    h.Start();
                }
                finally
                {
                    Environment.SetEnvironmentVariable("NOTES_DATA_DIR", null);
                }
                Assert.Contains("Lotus Notes is not properly configured or installed !!", h.Messages);
                Assert.DoesNotContain(Harness.Completed, h.Messages);
                Assert.Empty(h.Written());
            }
            using (Harness h = new Harness())
            {
                // The destination folder is gone by the time the run starts.
                h.Open(h.WriteMailbox("ann", new Memo()));
                h.SetDestination();
                // Deleting the folder after choosing it makes creating the target database fail;
                // the message names that file and the dialog closes.
                Directory.Delete(h.Destination);
                h.Start();

                Assert.Contains(h.Messages, m => m.Contains("ann (1).nsf"));
                Assert.DoesNotContain(Harness.Completed, h.Messages);
                Assert.True(h.Dialog.IsDisposed);
            }
        }
    }
}
