/*
 * Tests the dradaTor window and the split-options dialog it creates, using Harness to write
 * mailbox files and to reach dialog controls and shown messages. The first test builds the window
 * from file paths and checks how mailboxes and folders become a checked tree and a source list.
 * The other two open the dialog through Harness and check which option starts chosen and how
 * choosing another switches the enabled panel.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace tests
{
    public class StartTests
    {
        [Fact]
        public void WindowListsTheMailboxFoldersCheckedAndHandsThemToTheDialog()
        {
            using (Harness h = new Harness())
            {
                // A memo with no Folder is expected under ($Inbox), so this mailbox yields two
                // folders: ($Inbox) and Projects\Alpha.
                string mailbox = h.WriteMailbox("ann", new Memo(), new Memo { Folder = "Projects\\Alpha" });
                // The second path is never written, so only ann.nsf becomes a tree root and the
                // missing file produces exactly one message.
                h.Window = new dradaTor.dradaTor(new[] { mailbox, h.Folder + "/missing.nsf" });
                h.Dialog = h.Window.CreateSplitOptions();

                TreeNode root = h.Dialog.treeView.Nodes.Cast<TreeNode>().Single();
                Assert.Equal("ann.nsf", root.Text);
                // Projects\Alpha splits at the backslash into a Projects node with an Alpha child,
                // while the source list keeps the joined path.
                Assert.Equal(new[] { "($Inbox)", "Projects" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal("Alpha", root.Nodes[1].Nodes[0].Text);
                Assert.True(root.Checked && root.Nodes[0].Checked && root.Nodes[1].Nodes[0].Checked);
                vmailcommon.sourceFileList source = h.Dialog.sourceFileListData.Single();
                Assert.Equal(new[] { "($Inbox)", "Projects\\Alpha" }, source.FolderList.Select(f => f.FullPath));
                // Assert.Same requires each folder entry to reference the displayed node itself.
                Assert.Same(root.Nodes[1].Nodes[0], source.FolderList[1].TreeNode);
                Assert.Same(h.Window, h.Dialog.MailBoxRecovery);
                Assert.StartsWith("Could not open", h.Messages.Single());
            }
        }

        [Fact]
        public void DialogOpensWithFiveOptionsAndSizeChosen()
        {
            using (Harness h = new Harness())
            {
                h.Open(h.WriteMailbox("ann", new Memo()));
                ListView options = h.Control<ListView>("objectListView1");
                Assert.Equal(new[] { "SIZE", "DATE-RANGE", "YEARS", "FOLDER", "EMAILID" }, options.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal(new[] { "SIZE" }, options.CheckedItems.Cast<ListViewItem>().Select(i => i.Text));
                Assert.True(h.Control<Panel>("panel_size").Enabled);
                Assert.False(h.Control<Panel>("panel_daterange").Enabled);
                Assert.Equal("1-GB", h.Control<ComboBox>("textFileSize").Text);
                h.Control<CheckBox>("pMode").Checked = false;
                Assert.False(h.Control<ComboBox>("textFileSize").Enabled);
            }
        }

        [Fact]
        public void ChoosingAnOptionChecksItAloneAndEnablesItsPanel()
        {
            using (Harness h = new Harness())
            {
                h.Open(h.WriteMailbox("ann", new Memo()));
                ListView options = h.Control<ListView>("objectListView1");

                h.Choose("DATE-RANGE");
                Assert.Equal(new[] { "DATE-RANGE" }, options.CheckedItems.Cast<ListViewItem>().Select(i => i.Text));
                Assert.True(h.Control<Panel>("panel_daterange").Enabled);
                Assert.False(h.Control<Panel>("panel_size").Enabled);

                h.Choose("YEARS");
                Assert.Equal(new[] { "YEARS" }, options.CheckedItems.Cast<ListViewItem>().Select(i => i.Text));
                // YEARS reuses panel_email_id and rewrites label10 to ask for years.
                Assert.True(h.Control<Panel>("panel_email_id").Enabled);
                Assert.False(h.Control<Panel>("panel_daterange").Enabled);
                Assert.Equal("Please Enter Years(use , for multiple years)", h.Control<Label>("label10").Text);
            }
        }
    }
}
