using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using vmailcommon;
using vsoftware_comman_api;

namespace dradaTor
{
    /// <summary>
    /// The main window: the opened mail databases and their folders, checked, and the button that
    /// opens the split dialog on them.
    /// </summary>
    public partial class dradaTor : Form
    {
        Domino.NotesSession notesSession = new Domino.NotesSession();
        List<sourceFileList> sourceFileListData = new List<sourceFileList>();
        Product pd = new Product();

        public dradaTor(string[] nsfPaths)
        {
            InitializeComponent();
            pd.pd_title = this.Text;
            foreach (string nsfPath in nsfPaths)
            {
                OpenMailbox(nsfPath);
            }
        }

        /// <summary>
        /// Adds a root node for the database and a node per folder beneath it, nested on "\". A
        /// database that does not open is reported and left out.
        /// </summary>
        private void OpenMailbox(string nsfPath)
        {
            Domino.NotesDatabase database;
            try
            {
                database = notesSession.GetDatabase("", Path.GetFullPath(nsfPath), false);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not open " + nsfPath + ": " + ex.Message, pd.pd_title);
                return;
            }
            sourceFileList source = new sourceFileList();
            source.FileName = Path.GetFileName(nsfPath);
            source.FilePath = database.FilePath;
            source.notesDatabase = database;
            source.FolderList = new List<clsFolderList>();
            TreeNode root = treeView1.Nodes.Add(source.FileName);
            root.Checked = true;
            foreach (Domino.NotesView view in database.Views)
            {
                TreeNode node = root;
                foreach (string part in view.Name.Split('\\'))
                {
                    node = node.Nodes[part] ?? node.Nodes.Add(part, part);
                    node.Checked = true;
                }
                clsFolderList folder = new clsFolderList();
                folder.FullPath = view.Name;
                folder.TreeNode = node;
                source.FolderList.Add(folder);
            }
            root.ExpandAll();
            sourceFileListData.Add(source);
        }

        /// <summary>
        /// The split dialog on this window's tree and databases.
        /// </summary>
        public SplitOptions CreateSplitOptions()
        {
            SplitOptions splitOptions = new SplitOptions();
            splitOptions.treeView = treeView1;
            splitOptions.sourceFileListData = sourceFileListData;
            splitOptions.currentNotesSession = notesSession;
            splitOptions.pd = pd;
            splitOptions.tempPath = Path.GetTempPath();
            splitOptions.MailBoxRecovery = this;
            return splitOptions;
        }

        private void buttonSplit_Click(object sender, EventArgs e)
        {
            using (SplitOptions splitOptions = CreateSplitOptions())
            {
                splitOptions.ShowDialog(this);
            }
        }
    }
}
