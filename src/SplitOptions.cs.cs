/*
 * Copies mail documents from one or more source Notes databases into new local Notes databases.
 * The output is split by file size, by date range, by year, by the checked folders as a whole, or
 * by an email address chosen on the form. SaveMailbox_Load fills the option list, and
 * SaveMailboxBtn_Click checks the input for the chosen option and starts bw_DoWorkSaveMailbox on a
 * BackgroundWorker. The worker walks each source's checked folders entry by entry and copies each
 * document into the database held in _current_nsf_db, which getNSFPath names and CreateNSFFile
 * creates. The worker and the UI thread share export_mode, cancel_process, tempLog and the
 * progress controls. Further helpers build EML files, turn EML files into MAPI messages, write a
 * message as XML, and clean file names and paths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Aspose.Email;
using vmailcommon;
using Domino;
using vsoftware_comman_api;
using System.IO;
using System.Text.RegularExpressions;
using System.Diagnostics;
using Aspose.Email.Mapi;
using LumiSoft.Net.Mime;
using Aspose.Email.Storage.Pst;
using BrightIdeasSoftware;
using System.Data.SQLite;
using Aspose.Email.Storage.Mbox;
using System.Xml;

namespace dradaTor
{
    public partial class SplitOptions : System.Windows.Forms.Form
    {
        /// <summary>
        /// Folder chosen with the Browse button. While it is empty SaveMailboxBtn_Click refuses to
        /// start. getNSFPath joins it to each file name with a backslash, and the worker opens it
        /// in the shell once the sources are done.
        /// </summary>
        string destinationPath = "";
        /// <summary>
        /// Target folder for AddMail, which does nothing while this is null.
        /// </summary>
        FolderInfo currentFolder = null;
        /// <summary>
        /// The database that documents are written to. CreateNSFFile and get_year_database replace
        /// it.
        /// </summary>
        Domino.NotesDatabase _current_nsf_db = null;
        /// <summary>
        /// Lower-case key of the chosen split option. objectListView1_SelectedIndexChanged sets it
        /// from the ExportOption text, and both getNSFPath and the worker branch on its exact
        /// value, so a new option needs matching branches in both.
        /// </summary>
        private string export_mode = "size";
        string GlobalGuid = string.Empty;
        string sCharSet = string.Empty;
        string sCharSet2 = string.Empty;
        string CodePageValue = string.Empty;
        string CodePageValue2 = string.Empty;
        string HTMLCharSet = string.Empty;
        /// <summary>
        /// Flat list of every node below the roots of treeView, filled once on load.
        /// CheckFolderForSave searches it by FullPath. The root nodes are not added, because
        /// BuildTreeNodeList adds only children.
        /// </summary>
        List<TreeNode> ListTreeNode = new List<TreeNode>();
        /// <summary>
        /// Extension-to-content-type table that getContentType scans. A missing key yields an empty
        /// string.
        /// </summary>
        Hashtable ContentType_HashTable = new Hashtable();
        /// <summary>
        /// The five split choices shown in objectListView1. Their ExportOption text, lower-cased,
        /// becomes export_mode.
        /// </summary>
        List<ExportDataOption> exportOptionList = new List<ExportDataOption>();
        /// <summary>
        /// Source currently being copied. Its notesDatabase supplies the views that are read, and
        /// its FilePath is cut out of each folder's full path to get the folder name used in the
        /// target.
        /// </summary>
        sourceFileList CurrentSource = null;
        /// <summary>
        /// Rebuilt for every folder, with that folder's name and the current conversion settings.
        /// The worker calls its CreateMapiMessage to read the subject, dates and addresses of an
        /// entry.
        /// </summary>
        NotesMailItems notesMailItems = null;
        /// <summary>
        /// Name produced by getNSFPath. CreateNSFFile uses it as the title and the file name is
        /// built from it.
        /// </summary>
        string storename = "";
        /// <summary>
        /// Path of the target database most recently named by getNSFPath. The size check reads this
        /// file's length on disk.
        /// </summary>
        string nsfpath = "";
        /// <summary>
        /// Inclusive bounds used by CheckDateRange. SaveMailboxBtn_Click copies them from the two
        /// date pickers in date-range mode.
        /// </summary>
        DateTime startdate = DateTime.Now;
        DateTime enddate = DateTime.Now;
        /// <summary>
        /// Text placed in parentheses in the target name: the date span, the year or the
        /// lower-cased email address, depending on the mode.
        /// </summary>
        string nsf_store_file_name = "";
        PersonalStorage personalStorage;
        System.Windows.Forms.TreeView szTreeView;
        long splitsize;
        long SEQEX_MAILSAUTONO;
        /// <summary>
        /// Address typed for email mode. check_emailid_found compares it with each address of a
        /// message, ignoring case.
        /// </summary>
        string search_email_id = "";
        /// <summary>
        /// One entry per year together with the database created for it. It is rebuilt from the
        /// years box each time a run starts in years mode.
        /// </summary>
        List<SplitbyYears> _splitbyYears = new List<SplitbyYears>();
        List<SplitbyCategory> _splitbyCategory = new List<SplitbyCategory>();
        public SplitOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Source folder tree. It must be set before the form loads, because the load handler
        /// iterates its Nodes. Its checked nodes decide which folders are copied.
        /// </summary>
        public System.Windows.Forms.TreeView treeView { get; set; }
        public string SourceOSTPath { get; set; }
        public vsoftware_comman_api.Product pd { get; set; }
        public List<string> LstSpecialCharaters { get; set; }
        public object ExVeddbSession { get; set; }
        public Hashtable HashListOfTables { get; set; }
        public dradaTor MailBoxRecovery { get; set; }

        /// <summary>
        /// Sets up the form on load. It resets the cancel flag, flattens the folder tree, adds the
        /// five split options with size checked first, and leaves size mode active with its panel
        /// enabled. Some steps run twice; the final state is the one set by the last lines.
        /// </summary>
        private void SaveMailbox_Load(object sender, EventArgs e)
        {
            cancel_process = false;
            export_mode = "size";
            panel_size.Enabled = true;
            pMode_CheckedChanged(null, null);
            // FindString("1") matches the first item that starts with "1", which is "100-MB" at
            // index 0. The index is overwritten again at the end of this method.
            int inx = textFileSize.FindString("1");
            textFileSize.SelectedIndex = inx;
            // The tree is flattened only here, so nodes added to treeView after the form loads are
            // not found by CheckFolderForSave.
            foreach (TreeNode tnode in treeView.Nodes)
            {
                BuildTreeNodeList(ListTreeNode, tnode);
            }
            // exportcheck is bound as objectListView1's CheckedAspectName, so this row starts
            // checked.
            ExportDataOption edo = new ExportDataOption();
            edo.exportcheck = true;
            edo.ExportOption = "SIZE";
            edo.ExportDesc = "Split According to Size Limits";
            exportOptionList.Add(edo);
            edo = new ExportDataOption();
            edo.ExportOption = "DATE-RANGE";
            edo.ExportDesc = "Split According to Date Range";
            exportOptionList.Add(edo);
            edo = new ExportDataOption();
            edo.ExportOption = "YEARS";
            edo.ExportDesc = "Split According to Years";
            exportOptionList.Add(edo);
            edo = new ExportDataOption();
            edo.ExportOption = "FOLDER";
            edo.ExportDesc = "Split According to Selected Folder";
            exportOptionList.Add(edo);
            edo = new ExportDataOption();
            edo.ExportOption = "EMAILID";
            edo.ExportDesc = "Split According to Email Address";
            exportOptionList.Add(edo);
            
            // The list shows ExportOption and ExportDesc through the cExport and ExportDesc column
            // aspect names.
            this.objectListView1.AddObjects(exportOptionList);
            cancel_process = false;
            export_mode = "size";
            panel_size.Enabled = true;
            // Enables only panel_size, matching the size option that starts checked.
            select_split_option(export_mode);
            pMode_CheckedChanged(null, null);
            // Index 3 is "1-GB" in the designer's list, which the worker maps to 1073741824 bytes.
            textFileSize.SelectedIndex = 3;
            
        }
        /// <summary>
        /// Set by the Cancel button on the UI thread, or by CreateNSFFile when a database cannot be
        /// created, and polled by the worker between folders and messages. It is cleared when the
        /// form loads.
        /// </summary>
        bool cancel_process = false;
        List<ExMailBoxDetailsClass> savingMailBox;
        List<ExSetColumnNameWithIndex> LinkSetColumn;
        /// <summary>
        /// The button's text doubles as the run state: the worker sets it to "Cancel" while a
        /// source is being processed and back to "Exit" when it finishes.
        /// </summary>
        private void buttonCanel_Click(object sender, EventArgs e)
        {
           
            // A cancel only raises the flag. The worker notices it before the next folder or
            // message, so the document being copied is finished first, and the worker then closes
            // the form itself.
            if (buttonCanel.Text == "Cancel")
            {
                cancel_process = true;
                return;
            }
            else if (buttonCanel.Text == "Exit")
            {
                this.Close();
            }
        }


        List<savingLogProgress> MessageLog;
        /// <summary>
        /// Progress row for the folder being copied. The worker creates it, increments
        /// saved_message_count after each document it files, and refreshes it on the UI thread
        /// through Invoke.
        /// </summary>
        savingLogProgress tempLog = null;
        MboxStorageWriter sw;


        /// <summary>
        /// Creates a new local database from the first mail template that opens, titles it
        /// storename, and stores it in _current_nsf_db. Callers read that field rather than the
        /// return value, and getNSFPath must have set storename and the path just before. On
        /// failure the error is shown, the run is ended as a cancel, and the method returns null
        /// with _current_nsf_db left null.
        /// </summary>
        private Domino.NotesDatabase CreateNSFFile(string Path, string NSFStoreName)
        {
            // The title always comes from storename, set by the last getNSFPath call. The
            // NSFStoreName argument is replaced.
            NSFStoreName = storename;

            // The session must already be open. GetDbDirectory is called on it outside any try
            // block, so a null session throws to the caller.
            Domino.NotesSession session = this.currentNotesSession;
            Domino.NotesDbDirectory dbdir = null;
            _current_nsf_db = null;
            Domino.NotesDatabase database = null;
            // An empty server name refers to the local machine, so the templates are looked up and
            // the database is created locally.
            dbdir = session.GetDbDirectory("");
            bool e = false;
            try
            {
                e = false;
                // Templates are tried from mail14 down to mail4, and the first one that opens is
                // used. After a success e stays false, so every later block is skipped; for
                // example, if mail14 and mail13 throw and mail12 opens, no further template is
                // tried.
                database = dbdir.OpenDatabase("mail14.ntf", true);
            }
            catch
            {
                e = true;
            }
            // Each block runs only if every earlier attempt failed, because a failure leaves e set
            // to true.
            if (e == true)
            {
                try
                {
                    e = false;
                    database = dbdir.OpenDatabase("mail13.ntf", true);
                }
                catch
                {
                    e = true;
                }
            }
            if (e == true)
            {
                try
                {
                    e = false;
                    database = dbdir.OpenDatabase("mail12.ntf", true);
                }
                catch
                {
                    e = true;
                }
            }
            if (e == true)
            {
                try
                {
                    e = false;
                    database = dbdir.OpenDatabase("mail11.ntf", true);
                }
                catch
                {
                    e = true;
                }
            }
            if (e == true)
            {
                try
                {
                    e = false;
                    database = dbdir.OpenDatabase("mail10.ntf", true);
                }
                catch
                {
                    e = true;
                }
            }
            if (e == true)
            {
                try
                {
                    e = false;
                    database = dbdir.OpenDatabase("mail9.ntf", true);
                }
                catch
                {
                    e = true;
                }
            }
            if (e == true)
            {
                try
                {
                    e = false;
                    database = dbdir.OpenDatabase("mail85.ntf", true);
                }
                catch
                {
                    e = true;
                }
            }
            if (e == true)
            {
                try
                {
                    e = false;
                    database = dbdir.OpenDatabase("mail8.ntf", true);
                }
                catch
                {
                    e = true;
                }
            }
            if (e == true)
            {
                try
                {
                    e = false;
                    database = dbdir.OpenDatabase("mail7.ntf", true);
                }
                catch
                {
                    e = true;
                }
            }
            if (e == true)
            {
                try
                {
                    e = false;
                    database = dbdir.OpenDatabase("mail65.ntf", true);
                }
                catch
                {
                    e = true;
                }
            }
            if (e == true)
            {
                try
                {
                    e = false;
                    database = dbdir.OpenDatabase("mail6.ntf", true);
                }
                catch
                {
                    e = true;
                }
            }
            if (e == true)
            {
                try
                {
                    e = false;
                    database = dbdir.OpenDatabase("mail5.ntf", true);
                }
                catch
                {
                    e = true;
                }
            }
            if (e == true)
            {
                try
                {
                    e = false;
                    database = dbdir.OpenDatabase("mail45.ntf", true);
                }
                catch
                {
                    e = true;
                }
            }
            if (e == true)
            {
                try
                {
                    e = false;
                    database = dbdir.OpenDatabase("mail4.ntf", true);
                }
                catch
                {
                    e = true;
                }
            }
            // When no template opens, this message is shown and database stays null. The call
            // below then throws, and the catch ends the run.
            if (e == true)
            {
                MessageBox.Show("Lotus Notes is not properly configured or installed !!", pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            try
            {
                // An empty server name with Path creates the file locally from the template, and
                // the true argument keeps it inheriting the template design. It replaces
                // _current_nsf_db before the title and access are set.
                _current_nsf_db = database.CreateFromTemplate("", Path, true, 0);
                _current_nsf_db.Title = NSFStoreName;
                // Sets the Default access control entry to Reader.
                _current_nsf_db.GrantAccess("Default", Domino.ACLLEVEL.ACLLEVEL_READER);
                return _current_nsf_db;
            }
            catch (Exception ex)
            {
                // A database that cannot be created ends the run as a cancel does, so no
                // completion is reported. A missing template was already reported above.
                if (e == false)
                {
                    MessageBox.Show(ex.Message, pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                cancel_process = true;
                return null;
            }
        }
        private void ReleaseStore()
        {
           
        }
        /// <summary>
        /// Any value other than "Full" shows a trial warning on start and makes the worker leave
        /// each folder once i exceeds 30.
        /// </summary>
        public string SoftwareAs { get; set; }
        /// <summary>
        /// The worker replaces this for every source with that source's file name without
        /// extension, and it becomes the base of each target name.
        /// </summary>
        public string DestinationStoreName { get; set; }
        /// <summary>
        /// Folders of the current source. Only entries whose TreeNode is checked in the flattened
        /// tree are copied.
        /// </summary>
        public List<clsFolderList> FolderList { get; set; }
        /// <summary>
        /// Passed to every NotesMailItems the worker builds. checkBoxCNAddress_CheckedChanged
        /// replaces it with a non-empty list from the SMTP dialog.
        /// </summary>
        public List<NSSMTPCN> nscnList { get; set; }

        public Domino.NotesSession currentNotesSession { get; set; }
        /// <summary>
        /// Counts checked leaf nodes through all depths. A parent's own check mark is ignored, and
        /// its children are counted instead. A root with two children of which one is checked gives
        /// 1, and a null collection gives 0.
        /// </summary>
        private int TreeviewCountCheckedNodes(TreeNodeCollection treeNodeCollection)
        {
            int result = 0;
            if (treeNodeCollection != null)
            {
                foreach (TreeNode treeNode in treeNodeCollection)
                {
                    // Only nodes without children are counted; a checked parent adds nothing by
                    // itself.
                    if (treeNode.Nodes.Count == 0)
                    {
                        if (treeNode.Checked)
                            result++;
                    }
                    else if (treeNode.Nodes.Count > 0)
                    {
                        result += TreeviewCountCheckedNodes(treeNode.Nodes);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Picks the target database for one year during years mode and reports through _save_items
        /// whether the message should be filed. When the years box is blank it first creates a
        /// database for a year not seen before. It then selects the entry that matches the year.
        /// FolderPath does not affect the result.
        /// </summary>
        private Domino.NotesDatabase get_year_database(string FolderPath, string _current_year, out bool _save_items)
        {
            // Starts false, so an exception in the creation step below, or a year with no entry,
            // leaves the message unfiled.
            _save_items = false;
            bool e = false;
            try
            {
                // Databases are created on demand only when no years were typed. With typed years
                // the list is fixed in advance, and other years are never matched.
                if (string.IsNullOrEmpty(textBox2.Text))
                {
                    // e marks a year already in the list, so repeated years reuse one database
                    // instead of creating another.
                    foreach (SplitbyYears r_year in _splitbyYears)
                    {
                        if (r_year.year == _current_year)
                        {
                            e = true;
                        }
                    }
                    if (e == false)
                    {
                        SplitbyYears splitbyYears = new SplitbyYears();
                        splitbyYears.year = _current_year;
                        // nsf_store_file_name is changed as a side effect, so getNSFPath names the
                        // new file after the year.
                        nsf_store_file_name = _current_year;
                        nsfpath = getNSFPath(DestinationStoreName);
                        CreateNSFFile(nsfpath, DestinationStoreName);
                        splitbyYears._current_nsf_db = _current_nsf_db;
                        _splitbyYears.Add(splitbyYears);
                    }
                }
            }
            catch { }
            // _current_nsf_db is assigned before each comparison. On a match it holds that year's
            // database and the loop stops. With no match it ends on the last entry's database, or
            // stays unchanged if the list is empty, and _save_items stays false. For entries A and
            // B and year C, it ends on B's database with _save_items false.
            foreach (SplitbyYears r_year in _splitbyYears)
            {
                _current_nsf_db = r_year._current_nsf_db;
                if (r_year.year == _current_year)
                {
                    _save_items = true;
                    break;
                }
            }
            return _current_nsf_db;
        }
        /// <summary>
        /// Opens a folder picker. On Cancel, or an empty selection, destinationPath and the text
        /// box keep their previous values.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                destinationPath = folderBrowserDialog1.SelectedPath;
                if (destinationPath != "")
                {
                    this.textBox1.Text = destinationPath;
                }
            }
        }
        /// <summary>
        /// Writes each byte as two lower-case hex digits, so { 0x0A, 0xFF } becomes "0aff". A null
        /// array gives null and an empty one gives an empty string.
        /// </summary>
        internal static String FormatBytesAsHex(byte[] data)
        {
            if (data == null)
            {
                return null;
            }

            // StringBuilder is faster than string concatenation.
            StringBuilder sb = new StringBuilder(data.Length * 2);

            for (int i = 0; i < data.Length; ++i)
            {
                byte b = data[i];
                sb.AppendFormat("{0:x2}", b);
            }
            return sb.ToString();
        }
        /// <summary>
        /// Reads the first 8 bytes as an Int64 in the machine's byte order and prefixes
        /// "bytearrays#". On a little-endian machine the bytes 01 00 00 00 00 00 00 00 give
        /// "bytearrays#1". Fewer than 8 bytes make BitConverter throw, and the method returns an
        /// empty string.
        /// </summary>
        internal static String FormatBytetoint64(byte[] data)
        {
            if (data == null)
            {
                return null;
            }
            try
            {
                string bytearrays = "bytearrays#";
                Int64 value_int64 = BitConverter.ToInt64(data, 0);
                return bytearrays + value_int64.ToString();
            }
            catch { }

            return "";
        }
        /// <summary>
        /// Decodes the bytes as UTF-16 little-endian. Null gives null.
        /// </summary>
        internal static String FormatBytesAsUnicode(byte[] data)
        {
            if (data == null)
            {
                return null;
            }
            return System.Text.Encoding.Unicode.GetString(data);
        }
        /// <summary>
        /// Decodes the bytes as UTF-8. Null gives null and a decoding exception gives an empty
        /// string.
        /// </summary>
        internal static String FormatBytesAsUtf8(byte[] data)
        {
            try
            {
                if (data == null)
                {
                    return null;
                }
                return System.Text.Encoding.UTF8.GetString(data);
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Checks the needles in array order and reports the first one found through sPresentChar,
        /// which is left unchanged when none matches. For "a/b" with needles backslash and slash,
        /// it returns true with "/". An empty needle always matches, and a null haystack throws.
        /// </summary>
        private static bool ContainsAny(string haystack, string[] needles, ref string sPresentChar)
        {
            for (int i = 0; i < needles.Length; i++)
            {
                string needle = needles[i];
                if (haystack.Contains(needle))
                {
                    sPresentChar = needle;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// An address is valid when the MailAddress constructor accepts it. Any exception it throws
        /// counts as invalid.
        /// </summary>
        private bool IsValid(string email)
        {
            bool status = true;
            try
            {
                new MailAddress(email);
            }
            catch
            {
                status = false;
            }
            return status;
        }
        /// <summary>
        /// Checks the input for the active mode and the destination, then starts the copy on a new
        /// BackgroundWorker. A failed check shows a message and returns before any worker starts,
        /// so nothing is created on disk.
        /// </summary>
        private void SaveMailboxBtn_Click(object sender, EventArgs e)
        {
            // Copied into every NotesMailItems the worker builds, along with nscnList.
            if (this.checkBoxCNAddress.Checked)
            {
                translate_cn_smtp = true;
            }
            else
            {
                translate_cn_smtp = false;
            }
            if (export_mode == "date-range")
            {
                startdate = dateTimePickerStart.Value;
                enddate = dateTimePickerEnd.Value;
                // The picker values are turned into text with the current culture, and
                // backslashes, slashes and colons are removed so the text can be part of a file
                // name; for example, a time of 10:30:00 becomes 103000. The result goes between
                // parentheses in the target name.
                nsf_store_file_name = startdate.ToString() + "-to-" + enddate.ToString();
                nsf_store_file_name = nsf_store_file_name.Replace("\\", "");
                nsf_store_file_name = nsf_store_file_name.Replace("/", "");
                nsf_store_file_name = nsf_store_file_name.Replace(":", "");
            }
            else if (export_mode == "emailid")
            {
                // Email mode needs a non-empty address that IsValid accepts. The same text is
                // later lower-cased for the file name.
                search_email_id = textBox2.Text;
                if (string.IsNullOrEmpty(search_email_id))
                {
                    MessageBox.Show("Please Enter Email id", pd.pd_title);
                    return;
                }
                bool email_status = IsValid(search_email_id);
                if (email_status == false)
                {
                    MessageBox.Show("Please Enter Valid Email id", pd.pd_title);
                    return;
                }
            }
            else if (export_mode == "years")
            {
                // Each comma-separated piece becomes a year entry, and empty pieces are skipped,
                // so "A,,B" gives A and B. Pieces are not trimmed, so each must equal the year
                // text exactly. An empty box leaves the list empty, and get_year_database then
                // creates a database for every year it meets.
                _splitbyYears = new List<SplitbyYears>();
                string _years = textBox2.Text;
                if (!string.IsNullOrEmpty(_years))
                {
                    foreach (string _year in _years.Split(',').ToList())
                    {
                        if (!string.IsNullOrEmpty(_year))
                        {
                            SplitbyYears splitbyYears = new SplitbyYears();
                            splitbyYears.year = _year;
                            _splitbyYears.Add(splitbyYears);
                        }
                    }
                }
            }
            else if (export_mode == "category")
            {
                _splitbyCategory = new List<SplitbyCategory>();
            }
            // The destination is checked after the mode input, so both messages can appear on
            // successive clicks.
            if (destinationPath == "")
            {
                MessageBox.Show("Please select destination path where you want to save mailbox",pd.pd_title);
                return;
            }
            // The run starts only while the button shows the designer's start text.
            if (SaveMailboxBtn.Text == "Start Split Process Now")
            {
                if (SoftwareAs != "Full")
                {
                    MessageBox.Show("This is trail version of software, trail version export the only 30 emails from each folders",pd.pd_title);
                }               
                toolStripStatusL1.Text = "Please wait... Saving process in progress";
                // Only DoWork is attached. The worker locks and unlocks the form itself through
                // Invoke and shows the final message itself. The start button stays enabled until
                // its first Invoke runs.
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += new DoWorkEventHandler(bw_DoWorkSaveMailbox);
                bw.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Builds a multipart/mixed MIME message from the given parts and writes it to emlpath,
        /// which is returned whether or not the write succeeded. Each address list, the date, the
        /// attachments and the body are built in separate try blocks, so a failure in one part
        /// drops only that part. bodypath is used as the body text itself, not as a file to read.
        /// </summary>
        string createeml(string emlpath, string mimeheader, string bodypath, string bodytype, string attchments, string emlfrom, string emlto, string emlcc, string emlbcc, string emldate, string subject)
        {
            string files = "";
            try
            {
                // The main entity carries the headers, and the attachments and body are added as
                // its children.
                Mime strm = new Mime();
                MimeEntity headerMH = strm.MainEntity;
                headerMH.To = new AddressList();
                // A null To string throws here, and the outer catch returns emlpath without
                // writing anything.
                emlto = emlto.Trim();
                if (emlto != "")
                {
                    try
                    {
                        // Addresses are split on commas and then on "<". A display name that
                        // contains a comma is therefore split into separate entries.
                        foreach (string to in System.Text.RegularExpressions.Regex.Split(emlto, ","))
                        {
                            if (to != "")
                            {
                                string[] sm = System.Text.RegularExpressions.Regex.Split(to, "<");
                                int countempto = sm.Length;
                                if (countempto == 1)
                                {
                                    headerMH.To.Add(new MailboxAddress(to));
                                }
                                else
                                {
                                    string ToDIsplayName = "";
                                    string ToEmailAddress = "";
                                    if (countempto > 1)
                                    {
                                        ToDIsplayName = sm[0];
                                        ToEmailAddress = sm[1];
                                        ToEmailAddress = ToEmailAddress.Replace(">", " ");
                                    }
                                    // When the display name and the address are equal, only the
                                    // address is written.
                                    if (ToDIsplayName == ToEmailAddress)
                                    {
                                        headerMH.To.Add(new MailboxAddress(ToDIsplayName));
                                    }
                                    else
                                    {
                                        headerMH.To.Add(new MailboxAddress(ToDIsplayName, ToEmailAddress));
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                // From, Cc and Bcc lists are created only when their text is non-empty. They use
                // the same comma and "<" parsing as To.
                if (emlfrom != "")
                {
                    try
                    {
                        headerMH.From = new AddressList();
                        emlfrom = emlfrom.Trim();
                        foreach (string _from in System.Text.RegularExpressions.Regex.Split(emlfrom, ","))
                        {
                            if (_from != "")
                            {
                                string[] sm = System.Text.RegularExpressions.Regex.Split(_from, "<");
                                int countempto = sm.Length;
                                if (countempto == 1)
                                {
                                    headerMH.From.Add(new MailboxAddress(_from));
                                }
                                else
                                {
                                    string ToDIsplayName = "";
                                    string ToEmailAddress = "";
                                    if (countempto > 1)
                                    {
                                        ToDIsplayName = sm[0];
                                        ToEmailAddress = sm[1];
                                        ToEmailAddress = ToEmailAddress.Replace(">", " ");
                                    }
                                    if (ToDIsplayName == ToEmailAddress)
                                    {
                                        headerMH.From.Add(new MailboxAddress(ToDIsplayName));
                                    }
                                    else
                                    {
                                        headerMH.From.Add(new MailboxAddress(ToDIsplayName, ToEmailAddress));
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                if (emlcc != "")
                {
                    try
                    {
                        headerMH.Cc = new AddressList();
                        emlcc = emlcc.Trim();
                        foreach (string cc in System.Text.RegularExpressions.Regex.Split(emlcc, ","))
                        {
                            if (cc != "")
                            {
                                string[] sm = System.Text.RegularExpressions.Regex.Split(cc, "<");
                                int countempto = sm.Length;
                                if (countempto == 1)
                                {
                                    headerMH.Cc.Add(new MailboxAddress(cc));
                                }
                                else
                                {
                                    string ToDIsplayName = "";
                                    string ToEmailAddress = "";
                                    if (countempto > 1)
                                    {
                                        ToDIsplayName = sm[0];
                                        ToEmailAddress = sm[1];
                                        ToEmailAddress = ToEmailAddress.Replace(">", " ");
                                    }
                                    if (ToDIsplayName == ToEmailAddress)
                                    {
                                        headerMH.Cc.Add(new MailboxAddress(ToDIsplayName));
                                    }
                                    else
                                    {
                                        headerMH.Cc.Add(new MailboxAddress(ToDIsplayName, ToEmailAddress));
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                if (emlbcc != "")
                {
                    try
                    {
                        headerMH.Bcc = new AddressList();
                        emlbcc = emlbcc.Trim();
                        foreach (string bcc in System.Text.RegularExpressions.Regex.Split(emlbcc, ","))
                        {
                            if (bcc != "")
                            {
                                string[] sm = System.Text.RegularExpressions.Regex.Split(bcc, "<");
                                int countempto = sm.Length;
                                if (countempto == 1)
                                {
                                    headerMH.Bcc.Add(new MailboxAddress(bcc));
                                }
                                else
                                {
                                    string ToDIsplayName = "";
                                    string ToEmailAddress = "";
                                    if (countempto > 1)
                                    {
                                        ToDIsplayName = sm[0];
                                        ToEmailAddress = sm[1];
                                        ToEmailAddress = ToEmailAddress.Replace(">", " ");
                                    }
                                    if (ToDIsplayName == ToEmailAddress)
                                    {
                                        headerMH.Bcc.Add(new MailboxAddress(ToDIsplayName));
                                    }
                                    else
                                    {
                                        headerMH.Bcc.Add(new MailboxAddress(ToDIsplayName, ToEmailAddress));
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                // The date is parsed with the current culture. Text that does not parse leaves the
                // Date header unset.
                if (emldate != null && emldate != "")
                {
                    try
                    {
                        headerMH.Date = DateTime.Parse(emldate);
                    }
                    catch { }
                }
                if (subject != null)
                {
                    headerMH.Subject = subject;
                }
                try
                {
                    // Attachments are added before the body, so the body is the last child entity.
                    headerMH.ContentType = MediaType_enum.Multipart_mixed;
                    if (attchments != "")
                    {
                        // Attachment paths are separated by semicolons. Each file is read into a
                        // base64 octet-stream part named by its file name only.
                        foreach (string att in System.Text.RegularExpressions.Regex.Split(attchments, ";"))
                        {
                            if (att != "")
                            {
                                files = System.IO.Path.GetFileName(att);
                                MimeEntity attachtment = headerMH.ChildEntities.Add();
                                attachtment.ContentType = MediaType_enum.Application_octet_stream;
                                attachtment.ContentDisposition = ContentDisposition_enum.Attachment;
                                attachtment.ContentTransferEncoding = ContentTransferEncoding_enum.Base64;
                                attachtment.ContentDisposition_FileName = files;
                                attachtment.DataFromFile(att);
                            }
                        }
                    }
                }
                catch
                {
                }
                try
                {
                    // A body type other than "txt" or "html" still adds an empty child entity.
                    MimeEntity mailbody = headerMH.ChildEntities.Add();
                    if (bodytype == "txt")
                    {
                        mailbody.ContentType = MediaType_enum.Text_plain;
                        mailbody.ContentTransferEncoding = ContentTransferEncoding_enum.QuotedPrintable;
                        mailbody.ContentDisposition = ContentDisposition_enum.Inline;
                        mailbody.DataText = bodypath;
                    }
                    else if (bodytype == "html")
                    {
                        mailbody.ContentType = MediaType_enum.Text_html;
                        mailbody.ContentTransferEncoding = ContentTransferEncoding_enum.QuotedPrintable;
                        mailbody.ContentDisposition = ContentDisposition_enum.Inline;
                        mailbody.DataText = bodypath;
                    }
                }
                catch { }
                // This write is inside the outer try, so a failure here is silent and the path is
                // still returned.
                strm.ToFile(emlpath);
            }
            catch
            {
            }
            // Callers get the path back even when nothing was written.
            return emlpath;
        }
        /// <summary>
        /// Removes double and single quotes, so a name such as Ann O'Neil in quotes becomes Ann
        /// ONeil. Null throws.
        /// </summary>
        string removeChar(string str)
        {
            str = str.Replace("\"", "");
            str = str.Replace("'", "");
            return str;
        }
        /// <summary>
        /// Copies sender, recipients, subject and dates from every MIME entity of tempmime into
        /// msg. Entities are visited in order, so for sender and subject the last entity that has
        /// them wins, while recipients from every entity are added. A failure on one address is
        /// caught per address and the rest continue.
        /// </summary>
        private void GetMessageHeader(Mime tempmime, Aspose.Email.Mapi.MapiMessage msg)
        {
            MimeEntity[] mentities = tempmime.MimeEntities;
            if (mentities != null)
            {
                int count = mentities.Length;
                for (int i = 0; i < count; i++)
                {
                    // Each From address overwrites all five sender fields, so with several senders
                    // the last one is kept.
                    if (mentities[i].From != null)
                    {
                        try
                        {
                            AddressList from = mentities[i].From;
                            for (int j = 0; j < from.Count;j++)
                            {
                                if (from[j] != null)
                                {
                                    try
                                    {
                                        // An entry that is not a MailboxAddress fails the cast and
                                        // is skipped by its catch.
                                        var tempmail = (MailboxAddress)from[j];
                                        if (tempmail != null)
                                        {
                                            msg.SenderName = removeChar(tempmail.DisplayName);
                                            msg.SenderEmailAddress = removeChar(tempmail.EmailAddress);
                                            msg.SenderSmtpAddress = removeChar(tempmail.EmailAddress);
                                            msg.SentRepresentingName = removeChar(tempmail.DisplayName);
                                            msg.SentRepresentingEmailAddress = removeChar(tempmail.EmailAddress);
                                        }
                                    }
                                    catch (Exception se)
                                    {
                                    }
                                }
                            }
                        }
                        catch(Exception ex)
                        {

                        }
                    }
                    // Cc and Bcc entries are added as recipients of those types, with quotes
                    // removed from both the address and the display name.
                    if (mentities[i].Cc != null)
                    {
                        try
                        {
                            AddressList cc = mentities[i].Cc;
                            for (int j = 0; j < cc.Count; j++)
                            {
                                if (cc[j] != null)
                                {
                                    try
                                    {
                                        var tempmail = (MailboxAddress)cc[j];
                                        if (tempmail != null)
                                        {
                                            msg.Recipients.Add(removeChar(tempmail.EmailAddress), removeChar(tempmail.DisplayName), MapiRecipientType.MAPI_CC);
                                        }
                                    }
                                    catch (Exception se)
                                    {
                                    }
                                }
                            }
                        }
                        catch(Exception ex)
                        {

                        }
                    }
                    if (mentities[i].Bcc != null)
                    {
                        try
                        {
                            AddressList bcc = mentities[i].Bcc;
                            for (int j = 0; j < bcc.Count; j++)
                            {
                                if (bcc[j] != null)
                                {
                                    try
                                    {
                                        var tempmail = (MailboxAddress)bcc[j];
                                        if (tempmail != null)
                                        {
                                            msg.Recipients.Add(removeChar(tempmail.EmailAddress), removeChar(tempmail.DisplayName), MapiRecipientType.MAPI_BCC);
                                        }
                                    }
                                    catch (Exception se)
                                    {
                                    }
                                }
                            }
                        }
                        catch(Exception ex)
                        {

                        }
                    }
                    if (mentities[i].To != null)
                    {
                        try
                        {
                            AddressList to = mentities[i].To;

                            for (int j = 0; j < to.Count; j++)
                            {
                                if (to[j] != null)
                                {
                                    try
                                    {
                                        var tempmail = (MailboxAddress)to[j];
                                        if (tempmail != null)
                                        {
                                            msg.Recipients.Add(tempmail.EmailAddress, removeChar(tempmail.DisplayName), MapiRecipientType.MAPI_TO);
                                        }
                                    }
                                    catch (Exception se)
                                    {
                                    }
                                }
                            }
                        }
                        catch(Exception ex)
                        {

                        }
                    }
                    // A later entity's subject replaces an earlier one, so a nested message part
                    // can override the outer subject.
                    if (mentities[i].Subject != null)
                    {
                        msg.Subject = mentities[i].Subject;
                    }
                }
                // Both the delivery and submit times come from the outer entity's Date header.
                msg.DeliveryTime = tempmime.MainEntity.Date;
                msg.ClientSubmitTime = tempmime.MainEntity.Date;
            }
        }
        /// <summary>
        /// Reads the bytes through a StreamReader, which detects a byte order mark and otherwise
        /// decodes as UTF-8. Null bytes throw.
        /// </summary>
        static string BytesToStringConverted(byte[] bytes)
        {
            using (var stream = new MemoryStream(bytes))
            {
                using (var streamReader = new StreamReader(stream))
                {
                    return streamReader.ReadToEnd();
                }
            }
        }
        /// <summary>
        /// Parses an EML file into a MapiMessage and adds it to currentFolder, marked read. The
        /// body is chosen in order: HTML, then text (stored as RTF when it contains the RTF
        /// marker), then raw entity data. A parse failure is not caught here and reaches the
        /// caller.
        /// </summary>
        private void AddMail(string emlPath)
        {
            if (currentFolder != null)
            {
                // Mime.Parse throws for a missing or unreadable file, before any message is built.
                Mime m = Mime.Parse(emlPath);
                var mh = m.MimeEntities;
                MapiMessage outputMessage = new MapiMessage();
                if (mh != null)
                {
                    try
                    {
                        GetMessageHeader(m, outputMessage);
                        outputMessage.SetMessageFlags(MapiMessageFlags.MSGFLAG_READ);
                    }
                    catch
                    {
                    }

                    // Only parts with a disposition file name become attachments, so inline parts
                    // without one are left out.
                    var noofattachemnets = m.Attachments.Length;

                    for (int j = 0; j < noofattachemnets; j++)
                    {
                        if (m.Attachments[j].ContentDisposition_FileName != null)
                        {
                            try
                            {
                                // The decoded data is tried first, and if adding it throws, the
                                // still-encoded data is used instead.
                                outputMessage.Attachments.Add(m.Attachments[j].ContentDisposition_FileName, m.Attachments[j].Data);
                            }
                            catch
                            {
                                try
                                {
                                    outputMessage.Attachments.Add(m.Attachments[j].ContentDisposition_FileName, m.Attachments[j].DataEncoded);
                                }
                                catch
                                { }
                            }
                        }
                    }
                    try
                    {
                        // HTML wins over text. Text that contains the RTF marker "{\rtf1" is
                        // stored as RTF.
                        if (m.BodyHtml != null)
                        {
                            outputMessage.SetBodyContent(m.BodyHtml, BodyContentType.Html);
                        }
                        else if (m.BodyText != null)
                        {
                            if (m.BodyText.Contains("{\\rtf1"))
                            {
                                outputMessage.SetBodyContent(m.BodyText, BodyContentType.Rtf);
                            }
                            else
                            {
                                outputMessage.SetBodyContent(m.BodyText, BodyContentType.Text);
                            }
                        }
                        else
                        {
                            // With neither HTML nor text, each entity with data is set as an RTF
                            // body in turn, so the last such entity is kept.
                            int countmh = m.MimeEntities.Length;
                            if (countmh > 0)
                            {
                                for (int mhcon = 0; mhcon < countmh; mhcon++)
                                {
                                    var mh1 = m.MimeEntities[mhcon];
                                    if (mh1.Data != null)
                                    {
                                        outputMessage.SetBodyContent(BytesToStringConverted(mh1.Data), BodyContentType.Rtf);
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                // A message whose entity list is null is still added, without headers or body.
                currentFolder.AddMessage(outputMessage);
            }
        }
        /// <summary>
        /// Converts one EML file the same way AddMail does and saves it to destinationPath. "emlx"
        /// saves as EMLX; "msg" and any other value use the default save. Every exception,
        /// including a parse or save failure, is swallowed, so a missing output file is the only
        /// sign of failure.
        /// </summary>
        private void EMLtoMSGConverter(string emlPath, string destinationPath, string format)
        {
            try
            {
                Mime m = Mime.Parse(emlPath);
                var mh = m.MimeEntities;
                MapiMessage outputMessage = new MapiMessage();
                if (mh != null)
                {
                    try
                    {
                        GetMessageHeader(m, outputMessage);
                        outputMessage.SetMessageFlags(MapiMessageFlags.MSGFLAG_READ);
                    }
                    catch
                    {
                    }

                    var noofattachemnets = m.Attachments.Length;

                    for (int j = 0; j < noofattachemnets; j++)
                    {
                        if (m.Attachments[j].ContentDisposition_FileName != null)
                        {
                            try
                            {
                                outputMessage.Attachments.Add(m.Attachments[j].ContentDisposition_FileName, m.Attachments[j].Data);
                            }
                            catch
                            {
                                try
                                {
                                    outputMessage.Attachments.Add(m.Attachments[j].ContentDisposition_FileName, m.Attachments[j].DataEncoded);
                                }
                                catch
                                { }
                            }
                        }
                    }
                    try
                    {
                        if (m.BodyHtml != null)
                        {
                            outputMessage.SetBodyContent(m.BodyHtml, BodyContentType.Html);
                        }
                        else if (m.BodyText != null)
                        {
                            if (m.BodyText.Contains("{\\rtf1"))
                            {
                                outputMessage.SetBodyContent(m.BodyText, BodyContentType.Rtf);
                            }
                            else
                            {
                                outputMessage.SetBodyContent(m.BodyText, BodyContentType.Text);
                            }
                        }
                        else
                        {
                            int countmh = m.MimeEntities.Length;
                            if (countmh > 0)
                            {
                                for (int mhcon = 0; mhcon < countmh; mhcon++)
                                {
                                    var mh1 = m.MimeEntities[mhcon];
                                    if (mh1.Data != null)
                                    {
                                        outputMessage.SetBodyContent(BytesToStringConverted(mh1.Data), BodyContentType.Rtf);
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                // format is compared exactly and is case-sensitive.
                if (format == "msg")
                {
                    outputMessage.Save(destinationPath);
                }
                else if (format == "emlx")
                {
                    outputMessage.Save(destinationPath, SaveOptions.CreateSaveOptions(MailMessageSaveType.EmlxFormat));
                }
                else
                {
                    outputMessage.Save(destinationPath);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Temporary folder handed to every NotesMailItems the worker builds.
        /// </summary>
        public string tempPath { get; set; }
        /// <summary>
        /// Set from checkBoxCNAddress when a run starts and passed to every NotesMailItems.
        /// </summary>
        public bool translate_cn_smtp { get; set; }

        /// <summary>
        /// Removes a fixed set of punctuation and keeps spaces and backslashes. Dots are removed
        /// too, so an extension is merged into the name: "Re: Q3 (draft).msg" becomes "Re Q3
        /// draftmsg".
        /// </summary>
        private static string CleanFileName(string fileName)
        {
            fileName = fileName.Replace(":", "");
            fileName = fileName.Replace("!", "");
            fileName = fileName.Replace("#", "");
            fileName = fileName.Replace("$", "");
            fileName = fileName.Replace("%", "");
            fileName = fileName.Replace("&", "");
            fileName = fileName.Replace("'", "");
            fileName = fileName.Replace("(", "");
            fileName = fileName.Replace(")", "");
            fileName = fileName.Replace("+", "");
            fileName = fileName.Replace(",", "");
            fileName = fileName.Replace(".", "");
            fileName = fileName.Replace(";", "");
            fileName = fileName.Replace("=", "");
            fileName = fileName.Replace("@", "");
            fileName = fileName.Replace("[", "");
            fileName = fileName.Replace("]", "");
            fileName = fileName.Replace("^", "");
            fileName = fileName.Replace("`", "");
            fileName = fileName.Replace("{", "");
            fileName = fileName.Replace("}", "");
            fileName = fileName.Replace("~", "");
            fileName = fileName.Replace("\"", "");
            fileName = fileName.Replace("/", "");
            fileName = fileName.Replace("*", "");
            fileName = fileName.Replace("<", "");
            fileName = fileName.Replace(">", "");
            fileName = fileName.Replace("?", "");
            fileName = fileName.Replace("*", "");
            return fileName;
        }
        /// <summary>
        /// Creates each prefix of the path in turn, ending each with a backslash. "C:\a\b" checks
        /// "C:\", then "C:\a\", then "C:\a\b\".
        /// </summary>
        private void CreateDirectoryRecursively(string path)
        {
            string[] pathParts = path.Split('\\');

            string currentPath = "";
            for (int i = 0; i < pathParts.Length; i++)
            {
                currentPath += pathParts[i] + "\\";
                if (!System.IO.Directory.Exists(currentPath))
                    System.IO.Directory.CreateDirectory(currentPath);
            }
        }
        /// <summary>
        /// Builds the target file path and sets storename, which CreateNSFFile uses as the title,
        /// so the two calls must stay paired. In size mode each call advances nsfindex, giving
        /// "Mail (1)", "Mail (2)". Other modes append nsf_store_file_name in parentheses, and
        /// emailid adds "_ " before them. An unknown mode uses the base name alone.
        /// </summary>
        public string getNSFPath(string SelectedFolder)
        {
            if (export_mode == "size")
            {
                // nsfindex lives on the form, so numbering carries on across sources and across
                // runs of the same form.
                nsfindex++;
                storename = SelectedFolder + " (" + nsfindex.ToString() + ")";
            }
            else if (export_mode == "date-range")
            {
                storename = SelectedFolder + "(" + nsf_store_file_name + ")";
            }
            else if (export_mode == "years")
            {
                storename = SelectedFolder + "(" + nsf_store_file_name + ")";
            }
            else if (export_mode == "category")
            {
                storename = SelectedFolder + "(" + nsf_store_file_name + ")";
            }
            else if (export_mode == "emailid")
            {
                storename = SelectedFolder  + "_ (" + nsf_store_file_name + ")";
            }
            else
            {
                storename = SelectedFolder;
            }
            // The file goes directly in destinationPath with an .nsf extension, for example "Mail
            // (2).nsf" in size mode.
            string path = destinationPath + "\\" + storename + ".nsf";
            // An existing file gets the current time appended, with colons, slashes, backslashes
            // and question marks removed. storename is not changed, so the database title then
            // lacks the time text that the file name carries.
            if (System.IO.File.Exists(path))
            {
                var _new_date = DateTime.Now.ToString();
                _new_date = _new_date.Replace(":", "");
                _new_date = _new_date.Replace("\\", "");
                _new_date = _new_date.Replace("/", "");
                _new_date = _new_date.Replace("?", "");
                path = destinationPath + "\\" + storename + _new_date + ".nsf";
            }
            return path;
        }

        /// <summary>
        /// Appends every descendant of Node in depth-first order, parents before their children.
        /// Node itself is not added.
        /// </summary>
        public void BuildTreeNodeList(List<TreeNode> Nodes, TreeNode Node)
        {
            foreach (TreeNode TN in Node.Nodes)
            {
                Nodes.Add(TN);
                BuildTreeNodeList(Nodes, TN);
            }
        }
        /// <summary>
        /// The first node whose FullPath equals fullpath decides the result from its check mark. No
        /// match returns false. When two nodes share a FullPath, only the first counts.
        /// </summary>
        private bool CheckFolderForSave(string fullpath)
        {
            bool status = false;
            foreach (TreeNode item in ListTreeNode)
            {
                if (item.FullPath == fullpath)
                {
                    if (item.Checked == true)
                    {
                        status = true;
                        break;
                    }
                    else
                    {
                        status = false;
                        break;
                    }
                }

            }
            return status;
        }


        /// <summary>
        /// Passed on to the SMTP dialog opened by checkBoxCNAddress_CheckedChanged.
        /// </summary>
        public SQLData sqldata { get; set; }
        /// <summary>
        /// Returns the length in bytes, or 0 when the file is missing or cannot be read.
        /// </summary>
        private long GetFileSize(string filePath)
        {
            long fileSizeInBytes = 0;
            try
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(filePath);
                fileSizeInBytes = fi.Length;
            }
            catch
            { }
            return fileSizeInBytes;
        }
        /// <summary>
        /// Appends each non-empty backslash-separated piece of append with Path.Combine. ("C:\out",
        /// "\Inbox\Sub") gives "C:\out\Inbox\Sub". An empty append returns sourcePath unchanged.
        /// </summary>
        private string PathCombine(string sourcePath, string append)
        {
            if (!string.IsNullOrEmpty(append))
            {
                foreach (var _append in append.Split('\\'))
                {
                    if (!string.IsNullOrEmpty(_append))
                    {
                        sourcePath = System.IO.Path.Combine(sourcePath, _append);
                    }
                }
            }
            return sourcePath;
        }

        /// <summary>
        /// Keeps the part of a folder path that follows the first "IPM_SUBTREE" marker. Paths
        /// without the marker are returned unchanged, and any exception returns the input as it
        /// stood at that point.
        /// </summary>
        string getFolderPath(string folderPath)
        {
            try
            {
                if (folderPath.Contains("IPM_SUBTREE"))
                {
                    // Empty pieces are dropped and the first piece is skipped.
                    // "Top\IPM_SUBTREE\Inbox" gives "\Inbox" once the trailing backslash is
                    // trimmed. When the path starts with the marker, the only piece is skipped and
                    // the result is empty.
                    string[]  folderPaths = folderPath.Split(new string[] { "IPM_SUBTREE" }, StringSplitOptions.RemoveEmptyEntries);
                    if (folderPaths.Count() > 0)
                    {
                        var _new_path = "";
                        int c = 0;
                        foreach (var _path in folderPaths)
                        {
                            if (c > 0)
                            {
                                _new_path = _new_path + _path + "\\";
                            }
                            c++;
                        }
                        folderPath = _new_path;
                        try
                        {
                            if (folderPath.Substring(folderPath.Length - 1, 1) == "\\")
                            {
                                folderPath = folderPath.Substring(0, folderPath.Length - 1);
                            }
                        }
                        catch { }
                    }
                }
            }
            catch { }
            return folderPath;
        }
        public bool ispubdb { get; set; }
        int nsfindex = 0;

        /// <summary>
        /// Sources to copy, processed in list order. Each supplies its folder list, its open
        /// database and its file path.
        /// </summary>
        public List<sourceFileList> sourceFileListData { get; set; }

        /// <summary>
        /// Both ends are inclusive and the time of day is compared too, so with an end time of
        /// 10:00 a message from 15:00 on the same day falls outside the range.
        /// </summary>
        private bool CheckDateRange(DateTime date)
        {
            try
            {
                if (startdate <= date && date <= enddate)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        bool check_emailid_found(List<string> _email_list)
        {
            bool _email_status = false;
            if (_email_list != null)
            {
                foreach (string _str_email in _email_list)
                {
                    if (!string.IsNullOrEmpty(_str_email))
                    {
                        if (search_email_id.ToLower() == _str_email.ToLower())
                        {
                            _email_status = true;
                            break;
                        }
                    }
                }
            }
            return _email_status;
        }

        
        /// <summary>
        /// Runs on a pool thread and copies every source in turn into new target databases. For
        /// each source it locks the options, works out the size limit, and runs the branch for
        /// export_mode; each branch walks the checked folders and the entries of each folder's
        /// view. Exceptions are swallowed at the source, folder and entry levels. The form is
        /// restored after all sources are done.
        /// </summary>
        private void bw_DoWorkSaveMailbox(object sender, DoWorkEventArgs e)
        {
            // The default stays in effect only if the combo text is never read. The text is read
            // on the UI thread below.
            string _filesize = "1-GB";
            // With an empty list nothing on the form is locked or reset, and the completion
            // message still appears because cancel_process is false.
            if (sourceFileListData.Count > 0)
            {
                foreach (sourceFileList sl in sourceFileListData)
                {
                    MessageLog = new List<savingLogProgress>();
                    DestinationStoreName = sl.FileName;
                    FolderList = sl.FolderList;
                    CurrentSource = sl;
                    // The name comes from the file path. A remaining ".nsf" is removed, so
                    // "Mail.nsf.nsf" gives "Mail.nsf" and then "Mail".
                    var _db_name = Path.GetFileNameWithoutExtension(sl.FilePath);
                    _db_name = _db_name.Replace(".nsf", "");
                    DestinationStoreName = _db_name;
                    // Shared by every folder of this source. Each folder with a view replaces it
                    // before its entries are read.
                    Domino.NotesViewEntryCollection notesViewEntryCollection = null;
                    MessageLog = new List<savingLogProgress>();
                    try
                    {
                        // A source without a folder list is skipped without locking the form.
                        if (FolderList != null)
                        {
                            // DoWork runs on a pool thread, so control changes go through Invoke.
                            // The options are locked while a source is processed. The Exit button
                            // becomes Cancel, which buttonCanel_Click reads as the running state.
                            if (progressBar1.InvokeRequired)
                            {
                                progressBar1.Invoke((MethodInvoker)(() =>
                                {
                                    progressBar1.Value = 0;
                                    loadingCircle1.Visible = true;
                                    loadingCircle1.Active = true;
                                    loadingCircle1.InnerCircleRadius = 40;
                                    loadingCircle1.SpokeThickness = 7;
                                    groupBoxSplitOption.Enabled = false;
                                    buttonCanel.Text = "Cancel";
                                    SaveMailboxBtn.Enabled = false;
                                    _filesize = textFileSize.Text;

                                }));
                            }
                            else
                            {
                                progressBar1.Value = 0;
                                loadingCircle1.Visible = true;
                                loadingCircle1.Active = true;
                                loadingCircle1.InnerCircleRadius = 40;
                                loadingCircle1.SpokeThickness = 7;
                                groupBoxSplitOption.Enabled = false;
                                buttonCanel.Text = "Cancel";
                                SaveMailboxBtn.Enabled = false;
                                _filesize = textFileSize.Text;
                            }
                            // The combo text maps to binary sizes, for example "500-MB" to 500 ×
                            // 1024 × 1024 = 524288000. Unknown text keeps 209715200, which is 200
                            // MB. Invoke runs synchronously, so _filesize already holds the combo
                            // text when this mapping runs. This local splitsize is the one the
                            // size check uses.
                            long splitsize = 209715200;
                            if (_filesize == "100-MB")
                            {
                                splitsize = 104857600;
                            }
                            else if (_filesize == "200-MB")
                            {
                                splitsize = 209715200;
                            }
                            else if (_filesize == "500-MB")
                            {
                                splitsize = 524288000;
                            }
                            else if (_filesize == "1-GB")
                            {
                                splitsize = 1073741824;
                            }
                            else if (_filesize == "2-GB")
                            {
                                splitsize = 2147483648;
                            }
                            else if (_filesize == "3-GB")
                            {
                                splitsize = 3221225472;
                            }
                            else if (_filesize == "4-GB")
                            {
                                splitsize = 4294967296;
                            }
                            else if (_filesize == "5-GB")
                            {
                                splitsize = 5368709120;
                            }
                            else if (_filesize == "6-GB")
                            {
                                splitsize = 6442450944;
                            }
                            else if (_filesize == "7-GB")
                            {
                                splitsize = 7516192768;
                            }
                            else if (_filesize == "8-GB")
                            {
                                splitsize = 8589934592;
                            }
                            else if (_filesize == "9-GB")
                            {
                                splitsize = 9663676416;
                            }
                            else if (_filesize == "10-GB")
                            {
                                splitsize = 10737418240;
                            }
                            else if (_filesize == "15-GB")
                            {
                                splitsize = 16106127360;
                            }
                            if (export_mode == "size")
                            {
                                // One target database is opened before the folder loop. In size
                                // mode its name carries the running nsfindex, for example "Mail
                                // (1)".
                                nsfpath = getNSFPath(DestinationStoreName);
                                CreateNSFFile(nsfpath, DestinationStoreName);
                                // Folders are visited in list order. A cancel is seen here, before
                                // each folder starts.
                                foreach (clsFolderList folderchecked in FolderList)
                                {
                                    if (cancel_process)
                                    {
                                        break;
                                    }
                                    // Only folders with a tree node that is checked in the
                                    // flattened tree are copied.
                                    if (folderchecked.TreeNode != null)
                                    {

                                        if (CheckFolderForSave(folderchecked.TreeNode.FullPath))
                                        {
                                            try
                                            {
                                                // Each folder gets a fresh converter carrying this
                                                // source's database and settings, so settings
                                                // changed during a run apply from the next folder
                                                // on.
                                                notesMailItems = new NotesMailItems();
                                                notesMailItems.notesDatabase = CurrentSource.notesDatabase;
                                                notesMailItems.exporter = CurrentSource.exporter;
                                                notesMailItems.extactBodyByDXL = CurrentSource.extactBodyByDXL;
                                                notesMailItems.tempPath = tempPath;
                                                notesMailItems.FolderName = folderchecked.FullPath;
                                                notesMailItems.translate_cn_smtp = this.translate_cn_smtp;
                                                notesMailItems.nscnList = this.nscnList;
                                                var current_folder_path = folderchecked.FullPath;
                                                // The source's file path is removed from the full
                                                // path to get the folder name inside the target. A
                                                // full path that equals the source path leaves an
                                                // empty name, and the folder is skipped.
                                                current_folder_path = current_folder_path.Replace(CurrentSource.FilePath, "");
                                                var counter = 0;
                                                // A missing view, or an empty one, leaves counter at
                                                // 0, and the folder is skipped without a progress
                                                // row.
                                                var notesView = CurrentSource.notesDatabase.GetView(folderchecked.FullPath);
                                                if (notesView != null)
                                                {
                                                    notesViewEntryCollection = notesView.AllEntries;
                                                    if (notesViewEntryCollection != null)
                                                    {
                                                        counter = notesViewEntryCollection.Count;
                                                    }
                                                }

                                                if (!string.IsNullOrEmpty(current_folder_path))
                                                {
                                                    if (counter > 0)
                                                    {

                                                        // EnableFolder makes sure the folder exists in the
                                                        // target before documents are filed into it.
                                                        _current_nsf_db.EnableFolder(current_folder_path);
                                                        tempLog = new savingLogProgress();
                                                        tempLog.mailbox_name = DestinationStoreName;
                                                        tempLog.folder_path = current_folder_path;
                                                        tempLog.loaded_message_count = counter;
                                                        tempLog.saved_message_count = 0;
                                                        try
                                                        {
                                                            if (progressBar1.InvokeRequired)
                                                            {
                                                                progressBar1.Invoke((MethodInvoker)(() =>
                                                                {
                                                                    // The extra step lets progressBar1.Value reach
                                                                    // counter on the last pass.
                                                                    progressBar1.Maximum = counter + 1;
                                                                    toolStripStatusL1.Text = "Loading Message : ( " + current_folder_path + " )";
                                                                    if (tempLog != null)
                                                                    {
                                                                        // The row shows folder_path, loaded_message_count
                                                                        // and saved_message_count through the column aspect
                                                                        // names set in the designer.
                                                                        fastObjectListView1.AddObject(tempLog);
                                                                        fastObjectListView1.RefreshObject(tempLog);
                                                                        fastObjectListView1.EnsureVisible(fastObjectListView1.GetItemCount() - 1);
                                                                    }
                                                                }));
                                                            }
                                                            else
                                                            {
                                                                progressBar1.Maximum = counter + 1;
                                                                if (tempLog != null)
                                                                {
                                                                    fastObjectListView1.AddObject(tempLog);
                                                                    fastObjectListView1.RefreshObject(tempLog);
                                                                    fastObjectListView1.EnsureVisible(fastObjectListView1.GetItemCount() - 1);
                                                                }
                                                                toolStripStatusL1.Text = "Loading Message : ( " + current_folder_path + " )";

                                                            }

                                                            if (counter > 0)
                                                            {
                                                                int messages_since_size_check = 0;
                                                                // The loop makes counter + 1 passes, i = 0 through
                                                                // counter. progressBar1.Maximum was set to counter +
                                                                // 1, so progressBar1.Value = i stays in range.
                                                                // Entries are fetched by position with
                                                                // GetNthEntry(i). Any pass whose fetch, copy or
                                                                // conversion throws is dropped by the empty catch,
                                                                // and the loop moves on. The log counts a document
                                                                // as saved once it is filed.
                                                                for (int i = 0; i <= counter; i++)
                                                                {
                                                                    // The counter reaches 31 on the 31st pass and is
                                                                    // then reset, so the file size is read on passes 31,
                                                                    // 62, 93 and so on, and only while pMode is checked.
                                                                    // A database can therefore grow past the limit by up
                                                                    // to 30 documents.
                                                                    messages_since_size_check++;
                                                                    if (pMode.Checked == true)
                                                                    {
                                                                        if (splitsize != 0 && splitsize > 0 && messages_since_size_check > 30)
                                                                        {
                                                                            try
                                                                            {
                                                                                // GetFileSize returns 0 when the file cannot be
                                                                                // read, which keeps the current database in use.
                                                                                // Once the limit is reached, getNSFPath advances
                                                                                // nsfindex for the next name and CreateNSFFile
                                                                                // replaces _current_nsf_db. The folder therefore has
                                                                                // to be enabled again in the new database before
                                                                                // documents are filed into it.
                                                                                long _size = GetFileSize(nsfpath);
                                                                                if (_size >= splitsize)
                                                                                {
                                                                                    ReleaseStore();
                                                                                    nsfpath = getNSFPath(DestinationStoreName);
                                                                                    CreateNSFFile(nsfpath, DestinationStoreName);
                                                                                    _current_nsf_db.EnableFolder(current_folder_path);
                                                                                }
                                                                            }
                                                                            catch { }
                                                                            messages_since_size_check = 0;
                                                                        }
                                                                    }
                                                                    if (cancel_process == true)
                                                                    {
                                                                        break;
                                                                    }
                                                                    // Outside the full edition the loop leaves once i
                                                                    // exceeds 30, after passes i = 0 through 30.
                                                                    if (this.SoftwareAs != "Full")
                                                                    {
                                                                        if (i > 30)
                                                                        {
                                                                            break;
                                                                        }
                                                                    }

                                                                    try
                                                                    {
                                                                        // GetNthEntry takes the position i. A pass whose
                                                                        // fetch throws is dropped by the catch below.
                                                                        var tempEntry = notesViewEntryCollection.GetNthEntry(i);
                                                                        var _new_doc = _current_nsf_db.CreateDocument();
                                                                        // All items are copied onto a new document in the
                                                                        // target, which is saved and then filed.
                                                                        // PutInFolder's true argument creates the folder if
                                                                        // it is still missing.
                                                                        tempEntry.Document.CopyAllItems(_new_doc, true);
                                                                        _new_doc.Save(true, true, false);
                                                                        _new_doc.PutInFolder(current_folder_path, true);
                                                                        // The count rises once the document is filed, before
                                                                        // conversion, so a conversion failure still leaves
                                                                        // the document saved and counted but skips the
                                                                        // progress update.
                                                                        tempLog.saved_message_count++;
                                                                        var message = notesMailItems.CreateMapiMessage(tempEntry);
                                                                        // Invoke waits for the UI thread, so the lambda
                                                                        // reads the same i as this pass.
                                                                        if (SaveMailboxBtn.InvokeRequired)
                                                                        {
                                                                            SaveMailboxBtn.Invoke((MethodInvoker)(() =>
                                                                            {
                                                                                progressBar1.Value = i;
                                                                                if (message.Subject != null)
                                                                                {
                                                                                    toolStripStatusL1.Text = "Saving Message " + i.ToString() + "/" + counter.ToString() + ": ( " + message.Subject + " )";
                                                                                    if (tempLog != null)
                                                                                    {
                                                                                        fastObjectListView1.RefreshObject(tempLog);
                                                                                    }
                                                                                }
                                                                            }));
                                                                        }
                                                                        else if (message.Subject != null)
                                                                        {
                                                                            toolStripStatusL1.Text = "Saving Message " + i.ToString() + "/" + counter.ToString() + ": ( " + message.Subject + " )";
                                                                            if (tempLog != null)
                                                                            {
                                                                                fastObjectListView1.RefreshObject(tempLog);
                                                                            }
                                                                        }
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                                if (export_mode == "size")
                                {
                                    ReleaseStore();
                                }
                            }
                            else if (export_mode == "folder")
                            {
                                // In folder mode getNSFPath falls through to the plain source
                                // name, so a single "Mail.nsf" holds every checked folder, and a
                                // time suffix is added if that file already exists.
                                nsfpath = getNSFPath(DestinationStoreName);
                                CreateNSFFile(nsfpath, DestinationStoreName);
                                foreach (clsFolderList folderchecked in FolderList)
                                {
                                    if (cancel_process)
                                    {
                                        break;
                                    }
                                    if (folderchecked.TreeNode != null)
                                    {

                                        if (CheckFolderForSave(folderchecked.TreeNode.FullPath))
                                        {
                                            try
                                            {
                                                notesMailItems = new NotesMailItems();
                                                notesMailItems.notesDatabase = CurrentSource.notesDatabase;
                                                notesMailItems.exporter = CurrentSource.exporter;
                                                notesMailItems.extactBodyByDXL = CurrentSource.extactBodyByDXL;
                                                notesMailItems.tempPath = tempPath;
                                                notesMailItems.FolderName = folderchecked.FullPath;
                                                notesMailItems.translate_cn_smtp = this.translate_cn_smtp;
                                                notesMailItems.nscnList = this.nscnList;
                                                var current_folder_path = folderchecked.FullPath;
                                                current_folder_path = current_folder_path.Replace(CurrentSource.FilePath, "");
                                                var counter = 0;

                                                var notesView = CurrentSource.notesDatabase.GetView(folderchecked.FullPath);
                                                if (notesView != null)
                                                {
                                                    notesViewEntryCollection = notesView.AllEntries;
                                                    if (notesViewEntryCollection != null)
                                                    {
                                                        counter = notesViewEntryCollection.Count;
                                                    }
                                                }

                                                if (!string.IsNullOrEmpty(current_folder_path))
                                                {
                                                    if (counter > 0)
                                                    {

                                                        _current_nsf_db.EnableFolder(current_folder_path);
                                                        tempLog = new savingLogProgress();
                                                        tempLog.mailbox_name = DestinationStoreName;
                                                        tempLog.folder_path = current_folder_path;
                                                        tempLog.loaded_message_count = counter;
                                                        tempLog.saved_message_count = 0;
                                                        try
                                                        {
                                                            if (progressBar1.InvokeRequired)
                                                            {
                                                                progressBar1.Invoke((MethodInvoker)(() =>
                                                                {
                                                                    progressBar1.Maximum = counter + 1;
                                                                    toolStripStatusL1.Text = "Loading Message : ( " + current_folder_path + " )";
                                                                    if (tempLog != null)
                                                                    {
                                                                        fastObjectListView1.AddObject(tempLog);
                                                                        fastObjectListView1.RefreshObject(tempLog);
                                                                        fastObjectListView1.EnsureVisible(fastObjectListView1.GetItemCount() - 1);
                                                                    }
                                                                }));
                                                            }
                                                            else
                                                            {
                                                                progressBar1.Maximum = counter + 1;
                                                                if (tempLog != null)
                                                                {
                                                                    fastObjectListView1.AddObject(tempLog);
                                                                    fastObjectListView1.RefreshObject(tempLog);
                                                                    fastObjectListView1.EnsureVisible(fastObjectListView1.GetItemCount() - 1);
                                                                }
                                                                toolStripStatusL1.Text = "Loading Message : ( " + current_folder_path + " )";

                                                            }
                                                            if (counter > 0)
                                                            {
                                                                // This branch has no size check, so one database
                                                                // receives every checked folder whatever its size.
                                                                for (int i = 0; i <= counter; i++)
                                                                {
                                                                    if (cancel_process == true)
                                                                    {
                                                                        break;
                                                                    }
                                                                    if (this.SoftwareAs != "Full")
                                                                    {
                                                                        if (i > 30)
                                                                        {
                                                                            break;
                                                                        }
                                                                    }
                                                                    try
                                                                    {
                                                                        var tempEntry = notesViewEntryCollection.GetNthEntry(i);
                                                                        var _new_doc = _current_nsf_db.CreateDocument();
                                                                        tempEntry.Document.CopyAllItems(_new_doc, true);
                                                                        _new_doc.Save(true, true, false);
                                                                        _new_doc.PutInFolder(current_folder_path, true);
                                                                        tempLog.saved_message_count++;
                                                                        var message = notesMailItems.CreateMapiMessage(tempEntry);
                                                                        if (SaveMailboxBtn.InvokeRequired)
                                                                        {
                                                                            SaveMailboxBtn.Invoke((MethodInvoker)(() =>
                                                                            {
                                                                                progressBar1.Value = i;
                                                                                if (message.Subject != null)
                                                                                {
                                                                                    toolStripStatusL1.Text = "Saving Message " + i.ToString() + "/" + counter.ToString() + ": ( " + message.Subject + " )";
                                                                                    if (tempLog != null)
                                                                                    {
                                                                                        fastObjectListView1.RefreshObject(tempLog);
                                                                                    }
                                                                                }
                                                                            }));
                                                                        }
                                                                        else if (message.Subject != null)
                                                                        {
                                                                            toolStripStatusL1.Text = "Saving Message " + i.ToString() + "/" + counter.ToString() + ": ( " + message.Subject + " )";
                                                                            if (tempLog != null)
                                                                            {
                                                                                fastObjectListView1.RefreshObject(tempLog);
                                                                            }
                                                                        }
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                                if (export_mode == "size")
                                {
                                    ReleaseStore();
                                }
                            }
                            else if (export_mode == "date-range")
                            {
                                // All matching messages of all checked folders go into one
                                // database, named from the nsf_store_file_name that
                                // SaveMailboxBtn_Click built from the picked dates.
                                nsfpath = getNSFPath(DestinationStoreName);
                                CreateNSFFile(nsfpath, DestinationStoreName);
                                foreach (clsFolderList folderchecked in FolderList)
                                {
                                    if (cancel_process)
                                    {
                                        break;
                                    }
                                    if (folderchecked.TreeNode != null)
                                    {

                                        if (CheckFolderForSave(folderchecked.TreeNode.FullPath))
                                        {
                                            try
                                            {
                                                notesMailItems = new NotesMailItems();
                                                notesMailItems.notesDatabase = CurrentSource.notesDatabase;
                                                notesMailItems.exporter = CurrentSource.exporter;
                                                notesMailItems.extactBodyByDXL = CurrentSource.extactBodyByDXL;
                                                notesMailItems.tempPath = tempPath;
                                                notesMailItems.FolderName = folderchecked.FullPath;
                                                notesMailItems.translate_cn_smtp = this.translate_cn_smtp;
                                                notesMailItems.nscnList = this.nscnList;
                                                var current_folder_path = folderchecked.FullPath;
                                                current_folder_path = current_folder_path.Replace(CurrentSource.FilePath, "");
                                                var counter = 0;

                                                var notesView = CurrentSource.notesDatabase.GetView(folderchecked.FullPath);
                                                if (notesView != null)
                                                {
                                                    notesViewEntryCollection = notesView.AllEntries;
                                                    if (notesViewEntryCollection != null)
                                                    {
                                                        counter = notesViewEntryCollection.Count;
                                                    }
                                                }

                                                if (!string.IsNullOrEmpty(current_folder_path))
                                                {
                                                    if (counter > 0)
                                                    {

                                                        _current_nsf_db.EnableFolder(current_folder_path);
                                                        tempLog = new savingLogProgress();
                                                        tempLog.mailbox_name = DestinationStoreName;
                                                        tempLog.folder_path = current_folder_path;
                                                        tempLog.loaded_message_count = counter;
                                                        tempLog.saved_message_count = 0;
                                                        try
                                                        {
                                                            if (progressBar1.InvokeRequired)
                                                            {
                                                                progressBar1.Invoke((MethodInvoker)(() =>
                                                                {
                                                                    progressBar1.Maximum = counter + 1;
                                                                    toolStripStatusL1.Text = "Loading Message: ( " + current_folder_path + " )";
                                                                    if (tempLog != null)
                                                                    {
                                                                        fastObjectListView1.AddObject(tempLog);
                                                                        fastObjectListView1.RefreshObject(tempLog);
                                                                        fastObjectListView1.EnsureVisible(fastObjectListView1.GetItemCount() - 1);
                                                                    }
                                                                }));
                                                            }
                                                            else
                                                            {
                                                                progressBar1.Maximum = counter + 1;
                                                                if (tempLog != null)
                                                                {
                                                                    fastObjectListView1.AddObject(tempLog);
                                                                    fastObjectListView1.RefreshObject(tempLog);
                                                                    fastObjectListView1.EnsureVisible(fastObjectListView1.GetItemCount() - 1);
                                                                }
                                                                toolStripStatusL1.Text = "Loading Message: ( " + current_folder_path + " )";

                                                            }
                                                            if (counter > 0)
                                                            {
                                                                for (int i = 0; i <= counter; i++)
                                                                {
                                                                    if (cancel_process == true)
                                                                    {
                                                                        break;
                                                                    }
                                                                    if (this.SoftwareAs != "Full")
                                                                    {
                                                                        if (i > 30)
                                                                        {
                                                                            break;
                                                                        }
                                                                    }
                                                                    try
                                                                    {
                                                                        var tempEntry = notesViewEntryCollection.GetNthEntry(i);
                                                                        // The message is converted before the copy because
                                                                        // its dates decide whether the document is copied at
                                                                        // all.
                                                                        var message = notesMailItems.CreateMapiMessage(tempEntry);
                                                                        // A message is copied when either its submit time or
                                                                        // its delivery time lies in the range. Progress is
                                                                        // updated only for copied messages.
                                                                        if (CheckDateRange(message.ClientSubmitTime) || CheckDateRange(message.DeliveryTime))
                                                                        {
                                                                            var _new_doc = _current_nsf_db.CreateDocument();
                                                                            tempEntry.Document.CopyAllItems(_new_doc, true);
                                                                            _new_doc.Save(true, true, false);
                                                                            _new_doc.PutInFolder(current_folder_path, true);
                                                                            tempLog.saved_message_count++;
                                                                            if (SaveMailboxBtn.InvokeRequired)
                                                                            {
                                                                                SaveMailboxBtn.Invoke((MethodInvoker)(() =>
                                                                                {
                                                                                    progressBar1.Value = i;
                                                                                    if (message.Subject != null)
                                                                                    {
                                                                                        toolStripStatusL1.Text = "Saving Message " + i.ToString() + "/" + counter.ToString() + ": ( " + message.Subject + " )";
                                                                                        if (tempLog != null)
                                                                                        {
                                                                                            fastObjectListView1.RefreshObject(tempLog);
                                                                                        }
                                                                                    }
                                                                                }));
                                                                            }
                                                                            else if (message.Subject != null)
                                                                            {
                                                                                toolStripStatusL1.Text = "Saving Message " + i.ToString() + "/" + counter.ToString() + ": ( " + message.Subject + " )";
                                                                                if (tempLog != null)
                                                                                {
                                                                                    fastObjectListView1.RefreshObject(tempLog);
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                                if (export_mode == "data-range")
                                {
                                    ReleaseStore();
                                }
                            }
                            else if (export_mode == "years")
                            {
                                // One database is created up front for each typed year, in the
                                // order given. nsf_store_file_name is set to the year, so each
                                // file is named after its year.
                                foreach(SplitbyYears splitbyYears in _splitbyYears)
                                {
                                    nsf_store_file_name = splitbyYears.year;
                                    nsfpath = getNSFPath(DestinationStoreName);
                                    CreateNSFFile(nsfpath, DestinationStoreName);
                                    splitbyYears._current_nsf_db = _current_nsf_db;
                                }
                                
                                // This branch does not call EnableFolder. Folders are created in
                                // each year's database by PutInFolder's create flag.
                                foreach (clsFolderList folderchecked in FolderList)
                                {
                                    if (cancel_process)
                                    {
                                        break;
                                    }
                                    if (folderchecked.TreeNode != null)
                                    {

                                        if (CheckFolderForSave(folderchecked.TreeNode.FullPath))
                                        {
                                            try
                                            {
                                                notesMailItems = new NotesMailItems();
                                                notesMailItems.notesDatabase = CurrentSource.notesDatabase;
                                                notesMailItems.exporter = CurrentSource.exporter;
                                                notesMailItems.extactBodyByDXL = CurrentSource.extactBodyByDXL;
                                                notesMailItems.tempPath = tempPath;
                                                notesMailItems.FolderName = folderchecked.FullPath;
                                                notesMailItems.translate_cn_smtp = this.translate_cn_smtp;
                                                notesMailItems.nscnList = this.nscnList;
                                                var current_folder_path = folderchecked.FullPath;
                                                current_folder_path = current_folder_path.Replace(CurrentSource.FilePath, "");
                                                var counter = 0;

                                                var notesView = CurrentSource.notesDatabase.GetView(folderchecked.FullPath);
                                                if (notesView != null)
                                                {
                                                    notesViewEntryCollection = notesView.AllEntries;
                                                    if (notesViewEntryCollection != null)
                                                    {
                                                        counter = notesViewEntryCollection.Count;
                                                    }
                                                }

                                                if (!string.IsNullOrEmpty(current_folder_path))
                                                {
                                                    if (counter > 0)
                                                    {

                                                        tempLog = new savingLogProgress();
                                                        tempLog.mailbox_name = DestinationStoreName;
                                                        tempLog.folder_path = current_folder_path;
                                                        tempLog.loaded_message_count = counter;
                                                        tempLog.saved_message_count = 0;
                                                        try
                                                        {
                                                            if (progressBar1.InvokeRequired)
                                                            {
                                                                progressBar1.Invoke((MethodInvoker)(() =>
                                                                {
                                                                    progressBar1.Maximum = counter + 1;
                                                                    toolStripStatusL1.Text = "Loading Message : ( " + current_folder_path + " )";
                                                                    if (tempLog != null)
                                                                    {
                                                                        fastObjectListView1.AddObject(tempLog);
                                                                        fastObjectListView1.RefreshObject(tempLog);
                                                                        fastObjectListView1.EnsureVisible(fastObjectListView1.GetItemCount() - 1);
                                                                    }
                                                                }));
                                                            }
                                                            else
                                                            {
                                                                progressBar1.Maximum = counter + 1;
                                                                if (tempLog != null)
                                                                {
                                                                    fastObjectListView1.AddObject(tempLog);
                                                                    fastObjectListView1.RefreshObject(tempLog);
                                                                    fastObjectListView1.EnsureVisible(fastObjectListView1.GetItemCount() - 1);
                                                                }
                                                                toolStripStatusL1.Text = "Loading Message : ( " + current_folder_path + " )";

                                                            }
                                                            if (counter > 0)
                                                            {
                                                                for (int i = 0; i <= counter; i++)
                                                                {
                                                                    if (cancel_process == true)
                                                                    {
                                                                        break;
                                                                    }
                                                                    if (this.SoftwareAs != "Full")
                                                                    {
                                                                        if (i > 30)
                                                                        {
                                                                            break;
                                                                        }
                                                                    }
                                                                    try
                                                                    {
                                                                        var tempEntry = notesViewEntryCollection.GetNthEntry(i);
                                                                        var message = notesMailItems.CreateMapiMessage(tempEntry);
                                                                        var _year_curr = "";
                                                                        bool _save_items = false;
                                                                        // Only the delivery year is used, as text, so it
                                                                        // must equal a typed year exactly.
                                                                        _year_curr = message.DeliveryTime.Year.ToString();
                                                                        // get_year_database may create a database for a
                                                                        // year not seen before. It leaves _current_nsf_db on
                                                                        // the matching year's database. _save_items is false
                                                                        // when no listed year matches, and the message is
                                                                        // then skipped.
                                                                        _current_nsf_db = get_year_database(current_folder_path, _year_curr, out _save_items);
                                                                        if (_save_items == true)
                                                                        {
                                                                            if (_current_nsf_db != null)
                                                                            {
                                                                                try
                                                                                {
                                                                                    var _new_doc = _current_nsf_db.CreateDocument();
                                                                                    tempEntry.Document.CopyAllItems(_new_doc, true);
                                                                                    _new_doc.Save(true, true, false);
                                                                                    _new_doc.PutInFolder(current_folder_path, true);
                                                                                    tempLog.saved_message_count++;
                                                                                }
                                                                                catch { }
                                                                            }
                                                                            if (SaveMailboxBtn.InvokeRequired)
                                                                            {
                                                                                SaveMailboxBtn.Invoke((MethodInvoker)(() =>
                                                                                {
                                                                                    progressBar1.Value = i;
                                                                                    if (message.Subject != null)
                                                                                    {
                                                                                        toolStripStatusL1.Text = "Saving Message " + i.ToString() + "/" + counter.ToString() + ": ( " + message.Subject + " )";
                                                                                        if (tempLog != null)
                                                                                        {
                                                                                            fastObjectListView1.RefreshObject(tempLog);
                                                                                        }
                                                                                    }
                                                                                }));
                                                                            }
                                                                            else if (message.Subject != null)
                                                                            {
                                                                                progressBar1.Value = i;
                                                                                toolStripStatusL1.Text = "Saving Message " + i.ToString() + "/" + counter.ToString() + ": ( " + message.Subject + " )";
                                                                                if (tempLog != null)
                                                                                {
                                                                                    fastObjectListView1.RefreshObject(tempLog);
                                                                                }
                                                                            }


                                                                        }
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                                if (export_mode == "years")
                                {
                                    foreach (SplitbyYears splitbyYears in _splitbyYears)
                                    {
                                        _current_nsf_db = splitbyYears._current_nsf_db;
                                        ReleaseStore();
                                    }
                                }
                            }
                            else if (export_mode == "emailid")
                            {
                                nsf_store_file_name = textBox2.Text;
                                nsf_store_file_name = nsf_store_file_name.ToLower();
                                nsfpath = getNSFPath(DestinationStoreName);
                                CreateNSFFile(nsfpath, DestinationStoreName);
                                foreach (clsFolderList folderchecked in FolderList)
                                {
                                    if (cancel_process)
                                    {
                                        break;
                                    }
                                    if (folderchecked.TreeNode != null)
                                    {

                                        if (CheckFolderForSave(folderchecked.TreeNode.FullPath))
                                        {
                                            try
                                            {
                                                notesMailItems = new NotesMailItems();
                                                notesMailItems.notesDatabase = CurrentSource.notesDatabase;
                                                notesMailItems.exporter = CurrentSource.exporter;
                                                notesMailItems.extactBodyByDXL = CurrentSource.extactBodyByDXL;
                                                notesMailItems.tempPath = tempPath;
                                                notesMailItems.FolderName = folderchecked.FullPath;
                                                notesMailItems.translate_cn_smtp = this.translate_cn_smtp;
                                                notesMailItems.nscnList = this.nscnList;
                                                var current_folder_path = folderchecked.FullPath;
                                                current_folder_path = current_folder_path.Replace(CurrentSource.FilePath, "");
                                                var counter = 0;

                                                var notesView = CurrentSource.notesDatabase.GetView(folderchecked.FullPath);
                                                if (notesView != null)
                                                {
                                                    notesViewEntryCollection = notesView.AllEntries;
                                                    if (notesViewEntryCollection != null)
                                                    {
                                                        counter = notesViewEntryCollection.Count;
                                                    }
                                                }

                                                if (!string.IsNullOrEmpty(current_folder_path))
                                                {
                                                    if (counter > 0)
                                                    {

                                                        _current_nsf_db.EnableFolder(current_folder_path);
                                                        tempLog = new savingLogProgress();
                                                        tempLog.mailbox_name = DestinationStoreName;
                                                        tempLog.folder_path = current_folder_path;
                                                        tempLog.loaded_message_count = counter;
                                                        tempLog.saved_message_count = 0;
                                                        try
                                                        {
                                                            if (progressBar1.InvokeRequired)
                                                            {
                                                                progressBar1.Invoke((MethodInvoker)(() =>
                                                                {
                                                                    progressBar1.Maximum = counter + 1;
                                                                    toolStripStatusL1.Text = "Loading Message : ( " + current_folder_path + " )";
                                                                    if (tempLog != null)
                                                                    {
                                                                        fastObjectListView1.AddObject(tempLog);
                                                                        fastObjectListView1.RefreshObject(tempLog);
                                                                        fastObjectListView1.EnsureVisible(fastObjectListView1.GetItemCount() - 1);
                                                                    }
                                                                }));
                                                            }
                                                            else
                                                            {
                                                                progressBar1.Maximum = counter + 1;
                                                                if (tempLog != null)
                                                                {
                                                                    fastObjectListView1.AddObject(tempLog);
                                                                    fastObjectListView1.RefreshObject(tempLog);
                                                                    fastObjectListView1.EnsureVisible(fastObjectListView1.GetItemCount() - 1);
                                                                }
                                                                toolStripStatusL1.Text = "Loading Message : ( " + current_folder_path + " )";

                                                            }
                                                            if (counter > 0)
                                                            {
                                                                for (int i = 0; i <= counter; i++)
                                                                {
                                                                    if (cancel_process == true)
                                                                    {
                                                                        break;
                                                                    }
                                                                    if (this.SoftwareAs != "Full")
                                                                    {
                                                                        if (i > 30)
                                                                        {
                                                                            break;
                                                                        }
                                                                    }
                                                                    try
                                                                    {
                                                                        var tempEntry = notesViewEntryCollection.GetNthEntry(i);
                                                                        var message = notesMailItems.CreateMapiMessage(tempEntry);
                                                                        // Collects the sender, the sent-representing address
                                                                        // and every recipient address. If reading them
                                                                        // throws partway, the addresses already collected
                                                                        // are still checked.
                                                                        List<string> _email_list = new List<string>();
                                                                        try
                                                                        {
                                                                            _email_list.Add(message.SenderEmailAddress);
                                                                            _email_list.Add(message.SentRepresentingEmailAddress);
                                                                            foreach (MapiRecipient receipt in message.Recipients)
                                                                            {
                                                                                _email_list.Add(receipt.EmailAddress);
                                                                            }
                                                                        }
                                                                        catch { }
                                                                        // A match copies the whole document. Messages that
                                                                        // do not match are skipped, and progress is not
                                                                        // updated for them.
                                                                        if (check_emailid_found(_email_list))
                                                                        {
                                                                            try
                                                                            {
                                                                                var _new_doc = _current_nsf_db.CreateDocument();
                                                                                tempEntry.Document.CopyAllItems(_new_doc, true);
                                                                                _new_doc.Save(true, true, false);
                                                                                _new_doc.PutInFolder(current_folder_path, true);
                                                                                tempLog.saved_message_count++;
                                                                            }
                                                                            catch { }
                                                                            if (SaveMailboxBtn.InvokeRequired)
                                                                            {
                                                                                SaveMailboxBtn.Invoke((MethodInvoker)(() =>
                                                                                {
                                                                                    progressBar1.Value = i;
                                                                                    if (message.Subject != null)
                                                                                    {
                                                                                        toolStripStatusL1.Text = "Saving Message " + i.ToString() + "/" + counter.ToString() + ": ( " + message.Subject + " )";
                                                                                        if (tempLog != null)
                                                                                        {
                                                                                            fastObjectListView1.RefreshObject(tempLog);
                                                                                        }
                                                                                    }
                                                                                }));
                                                                            }
                                                                            else if (message.Subject != null)
                                                                            {
                                                                                toolStripStatusL1.Text = "Saving Message " + i.ToString() + "/" + counter.ToString() + ": ( " + message.Subject + " )";
                                                                                if (tempLog != null)
                                                                                {
                                                                                    fastObjectListView1.RefreshObject(tempLog);
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                    catch
                                                                    {
                                                                    }

                                                                }
                                                            }
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                                if (export_mode == "emailid")
                                {
                                    ReleaseStore();
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                // Reached after every source, whether the run finished or was cancelled. It
                // unlocks the form and turns the button back to "Exit".
                if (progressBar1.InvokeRequired)
                {
                    progressBar1.Invoke((MethodInvoker)(() =>
                    {
                        progressBar1.Value = 0;
                        buttonCanel.Text = "Exit";
                        SaveMailboxBtn.Enabled = true;
                        loadingCircle1.Visible = false;
                        loadingCircle1.Active = false;
                        groupBoxSplitOption.Enabled = true;
                        // Opens the destination folder in the shell. A failure, such as an empty
                        // path, is ignored.
                        try { System.Diagnostics.Process.Start(destinationPath); } catch { }
                        toolStripStatusL1.Text = "File Conversion process has been completed";
                    }));
                }
                else
                {
                    progressBar1.Value = 0;
                    buttonCanel.Text = "Exit";
                    SaveMailboxBtn.Enabled = true;
                    loadingCircle1.Visible = false;
                    loadingCircle1.Active = false;
                    groupBoxSplitOption.Enabled = true;
                    try { System.Diagnostics.Process.Start(destinationPath); } catch { }
                    toolStripStatusL1.Text = "File Conversion process has been completed";
                }
            }          
            // A cancel, including one raised by CreateNSFFile, closes the form on the UI thread
            // instead of reporting completion.
            if (cancel_process)
            {
                if (progressBar1.InvokeRequired)
                {
                    progressBar1.Invoke((MethodInvoker)(() =>
                    {
                        this.Close();
                    }));
                }
                else
                {
                    this.Close();
                }
            }
            else
            {
                // Shown from the worker thread, without an owner window.
                MessageBox.Show("File Conversion process has been completed",pd.pd_title);
            }
        }
       
        /// <summary>
        /// Deletes every file in the tree, then each subdirectory recursively, then the directory
        /// itself. Only directory attributes are reset to Normal.
        /// </summary>
        public static void RecursiveDelete(DirectoryInfo baseDir)
        {
            baseDir.Attributes = FileAttributes.Normal;
            foreach (var childFile in baseDir.GetFiles())           
                childFile.Delete();            
            foreach (var childDir in baseDir.GetDirectories())
                RecursiveDelete(childDir);
            baseDir.Delete(recursive: true);          
        }
        /// <summary>
        /// Writes one message as an XML file with a single "email" element under "emails".
        /// Attachments are written to AttachmentLocation and referenced by a path relative to
        /// tempDestinationPath. Nothing is written when message is null.
        /// </summary>
        private void CreateOLMMessageXML(string xmlpath, Aspose.Email.Mapi.MapiMessage message, string AttachmentLocation, string tempDestinationPath)
        {
            if (message != null)
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.OmitXmlDeclaration = true;
                settings.NewLineOnAttributes = true;
                XmlTextWriter textWriter = new XmlTextWriter(xmlpath, null);
                textWriter.WriteStartElement("emails");
                // xml:space="preserve" is written on each element so that whitespace in bodies and
                // names survives reading.
                textWriter.WriteAttributeString("xml", "space", null, "preserve");
                textWriter.WriteAttributeString("elementCount", "1");
                textWriter.WriteStartElement("email");
                textWriter.WriteAttributeString("xml", "space", null, "preserve");
                textWriter.WriteStartElement("ExchangeServerLastModifiedTime");
                textWriter.WriteAttributeString("xml", "space", null, "preserve");
                // The "o" format writes an ISO 8601 round-trip timestamp with seven fractional
                // digits.
                textWriter.WriteString(message.DeliveryTime.ToString("o"));
                textWriter.WriteEndElement();
                // The attachment list element is written only when the message has attachments.
                if (message.Attachments.Count > 0)
                {
                    textWriter.WriteStartElement("OPFMessageCopyAttachmentList");
                    textWriter.WriteAttributeString("xml", "space", null, "preserve");
                    foreach (Aspose.Email.Mapi.MapiAttachment mpa in message.Attachments)
                    {
                        // Each attachment file is named from the current time to the second, a
                        // 14-digit yyyyMMddHHmmss string, and a new GUID, so attachments written
                        // within the same second keep their own files.
                        var _time_n = System.DateTime.Now.ToString("yyyyMMddHHmmss") + Guid.NewGuid().ToString("N");
                        string _att_pathfile = AttachmentLocation + "\\" + _time_n;
                        ByteArrayToFile(_att_pathfile, mpa.BinaryData);
                        // The size is read back from the file just written. If ByteArrayToFile
                        // could not write it, this line throws and the exception leaves the
                        // method.
                        long filesize = (new System.IO.FileInfo(_att_pathfile).Length);
                        // tempDestinationPath is removed and the leading backslash before "Local"
                        // is dropped. With base "C:\t" and file "C:\t\Local\att\NAME", the URL
                        // becomes "Local\att\NAME".
                        string _p_file_temp_mail = _att_pathfile.Replace(tempDestinationPath, "");
                        _p_file_temp_mail = _p_file_temp_mail.Replace("\\Local", "Local");
                        textWriter.WriteStartElement("messageAttachment");
                        textWriter.WriteAttributeString("xml", "space", null, "preserve");
                        textWriter.WriteAttributeString("OPFAttachmentContentExtension", mpa.Extension);
                        textWriter.WriteAttributeString("OPFAttachmentContentFileSize", filesize.ToString());
                        // The content type comes from ContentType_HashTable and is empty when the
                        // extension is not a key.
                        textWriter.WriteAttributeString("OPFAttachmentContentType", getContentType(mpa.Extension));
                        textWriter.WriteAttributeString("OPFAttachmentName", mpa.FileName);
                        textWriter.WriteAttributeString("OPFAttachmentURL", _p_file_temp_mail);
                        textWriter.WriteEndElement();
                    }
                    textWriter.WriteEndElement();
                }
                textWriter.WriteStartElement("OPFMessageCopyBody");
                textWriter.WriteAttributeString("xml", "space", null, "preserve");
                textWriter.WriteString(message.Body);
                textWriter.WriteEndElement();
                textWriter.WriteStartElement("OPFMessageCopyFromAddresses");
                textWriter.WriteAttributeString("xml", "space", null, "preserve");
                textWriter.WriteStartElement("emailAddress");
                textWriter.WriteAttributeString("xml", "space", null, "preserve");
                textWriter.WriteAttributeString("OPFContactEmailAddressAddress", message.SenderEmailAddress);
                textWriter.WriteAttributeString("OPFContactEmailAddressName", message.SenderName);
                textWriter.WriteAttributeString("OPFContactEmailAddressType", "0");
                textWriter.WriteEndElement();
                textWriter.WriteEndElement();
                textWriter.WriteStartElement("OPFMessageCopyGetFlagStatus");
                textWriter.WriteAttributeString("xml", "space", null, "preserve");
                // The test is exact equality, so only flags that are READ alone write "1". READ
                // combined with any other flag writes "0".
                if (message.Flags == MapiMessageFlags.MSGFLAG_READ)
                {
                    textWriter.WriteString("1");
                }
                else
                {
                    textWriter.WriteString("0");
                }
                textWriter.WriteEndElement();
                textWriter.WriteStartElement("OPFMessageCopyHTMLBody");
                textWriter.WriteAttributeString("xml", "space", null, "preserve");
                textWriter.WriteString(message.BodyHtml);
                textWriter.WriteEndElement();
                textWriter.WriteStartElement("OPFMessageCopyMessageID");
                textWriter.WriteAttributeString("xml", "space", null, "preserve");
                textWriter.WriteString(message.InternetMessageId);
                textWriter.WriteEndElement();
                textWriter.WriteStartElement("OPFMessageCopyModDate");
                textWriter.WriteAttributeString("xml", "space", null, "preserve");
                textWriter.WriteString(message.ClientSubmitTime.ToString("o"));
                textWriter.WriteEndElement();
                textWriter.WriteStartElement("OPFMessageCopyReceivedTime");
                textWriter.WriteAttributeString("xml", "space", null, "preserve");
                textWriter.WriteString(message.DeliveryTime.ToString("o"));
                textWriter.WriteEndElement();
                textWriter.WriteStartElement("OPFMessageCopySentTime");
                textWriter.WriteAttributeString("xml", "space", null, "preserve");
                textWriter.WriteString(message.ClientSubmitTime.ToString("o"));
                textWriter.WriteEndElement();
                string _subject = message.Subject;
                if (_subject == null)
                {
                    _subject = "";
                }
                textWriter.WriteStartElement("OPFMessageCopySubject");
                textWriter.WriteAttributeString("xml", "space", null, "preserve");
                textWriter.WriteString(_subject);
                textWriter.WriteEndElement();
                textWriter.WriteStartElement("OPFMessageCopyThreadTopic");
                textWriter.WriteAttributeString("xml", "space", null, "preserve");
                textWriter.WriteString(_subject);
                textWriter.WriteEndElement();
                textWriter.WriteStartElement("OPFMessageCopyToAddresses");
                textWriter.WriteAttributeString("xml", "space", null, "preserve");
                // With no recipients, one emailAddress element with empty attributes is still
                // written, so the list element is never empty.
                if (message.Recipients.Count > 0)
                {

                    foreach (Aspose.Email.Mapi.MapiRecipient _mapiEmaillist in message.Recipients)
                    {
                        textWriter.WriteStartElement("emailAddress");
                        textWriter.WriteAttributeString("xml", "space", null, "preserve");
                        textWriter.WriteAttributeString("OPFContactEmailAddressAddress", _mapiEmaillist.EmailAddress);
                        textWriter.WriteAttributeString("OPFContactEmailAddressName", _mapiEmaillist.DisplayName);
                        textWriter.WriteAttributeString("OPFContactEmailAddressType", "0");
                        textWriter.WriteEndElement();

                    }
                }
                else
                {
                    textWriter.WriteStartElement("emailAddress");
                    textWriter.WriteAttributeString("xml", "space", null, "preserve");
                    textWriter.WriteAttributeString("OPFContactEmailAddressAddress", "");
                    textWriter.WriteAttributeString("OPFContactEmailAddressName", "");
                    textWriter.WriteAttributeString("OPFContactEmailAddressType", "");
                    textWriter.WriteEndElement();
                }
                textWriter.WriteEndElement();
                textWriter.WriteStartElement("OPFMessageGetCalendarAcceptStatus");
                textWriter.WriteAttributeString("xml", "space", null, "preserve");
                textWriter.WriteString("0");
                textWriter.WriteEndElement();
                textWriter.WriteStartElement("OPFMessageGetHasHTML");
                textWriter.WriteAttributeString("xml", "space", null, "preserve");
                // "1" only for an HTML body.
                if (message.BodyType == BodyContentType.Html)
                {
                    textWriter.WriteString("1");
                }
                else
                {
                    textWriter.WriteString("0");
                }
                textWriter.WriteEndElement();
                textWriter.WriteStartElement("OPFMessageGetHasRichText");
                textWriter.WriteAttributeString("xml", "space", null, "preserve");
                // Plain text and RTF bodies both write "1" here. HTML writes "0".
                if (message.BodyType == BodyContentType.Text)
                {
                    textWriter.WriteString("1");
                }
                else if (message.BodyType == BodyContentType.Rtf)
                {
                    textWriter.WriteString("1");
                }
                else
                {
                    textWriter.WriteString("0");
                }
                textWriter.WriteEndElement();
                textWriter.WriteStartElement("OPFMessageGetIsRead");
                textWriter.WriteAttributeString("xml", "space", null, "preserve");
                if (message.Flags == MapiMessageFlags.MSGFLAG_READ)
                {
                    textWriter.WriteString("1");
                }
                else
                {
                    textWriter.WriteString("0");
                }
                textWriter.WriteEndElement();
                // The remaining properties are written as fixed zeros and are not read from the
                // message.
                textWriter.WriteStartElement("OPFMessageGetOverrideEncoding");
                textWriter.WriteAttributeString("xml", "space", null, "preserve");
                textWriter.WriteString("0");
                textWriter.WriteEndElement();
                textWriter.WriteStartElement("OPFMessageGetPriority");
                textWriter.WriteAttributeString("xml", "space", null, "preserve");
                textWriter.WriteString("0");
                textWriter.WriteEndElement();
                textWriter.WriteStartElement("OPFMessageGetWasSent");
                textWriter.WriteAttributeString("xml", "space", null, "preserve");
                textWriter.WriteString("0");
                textWriter.WriteEndElement();
                textWriter.WriteStartElement("OPFMessageIsCalendarMessage");
                textWriter.WriteAttributeString("xml", "space", null, "preserve");
                textWriter.WriteString("0");
                textWriter.WriteEndElement();
                textWriter.WriteStartElement("OPFMessageIsMeeting");
                textWriter.WriteAttributeString("xml", "space", null, "preserve");
                textWriter.WriteString("0");
                textWriter.WriteEndElement();
                textWriter.WriteStartElement("OPFMessageIsOutgoing");
                textWriter.WriteAttributeString("xml", "space", null, "preserve");
                textWriter.WriteString("0");
                textWriter.WriteEndElement();
                textWriter.WriteStartElement("OPFMessageIsOutgoingMeetingResponse");
                textWriter.WriteAttributeString("xml", "space", null, "preserve");
                textWriter.WriteString("0");
                textWriter.WriteEndElement();
                // Closes the email and emails elements. Close then writes out the file.
                textWriter.WriteEndElement();
                textWriter.WriteEndElement();
                textWriter.Close();
            }
        }
        /// <summary>
        /// Compares each key's text with extension, case-sensitively, and returns the value of the
        /// last match, or an empty string when nothing matches or the extension is null.
        /// </summary>
        private string getContentType(string extension)
        {
            string extype = "";
            try
            {
                foreach (DictionaryEntry deh in ContentType_HashTable)
                {
                    if (deh.Key.ToString() == extension)
                    {
                        extype = deh.Value.ToString();
                    }
                }
            }
            catch
            {

            }
            return extype;
        }
        /// <summary>
        /// Returns the string's length, or 0 for null through the caught exception.
        /// </summary>
        int CountLenght(string str)
        {
            int len = 0;
            try
            {
                len = str.Length;
            }
            catch { }
            return len;
        }
        /// <summary>
        /// Creates or overwrites the file with the whole array. Any failure, including a null array
        /// or a missing folder, is written to the console and returns false.
        /// </summary>
        public bool ByteArrayToFile(string _FileName, byte[] _ByteArray)
        {
            try
            {
                using (System.IO.FileStream _FileStream = new System.IO.FileStream(_FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                {
                    _FileStream.Write(_ByteArray, 0, _ByteArray.Length);
                }
                return true;
            }
            catch (Exception _Exception)
            {

                Console.WriteLine("Exception caught in process: {0}", _Exception.ToString());
            }
            return false;
        }
        /// <summary>
        /// Removes colons and spaces, so "Re: Hi there" becomes "ReHithere".
        /// </summary>
        private string GetValidFileName(string fileName)
        {
            fileName = fileName.Replace(":", "");
            return fileName.Replace(" ", string.Empty);
        }
        #region RadioButtonEvents
        private void label2_Click(object sender, EventArgs e)
        {

        }
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            export_mode = "pst";
            panel_size.Enabled = true;
        }
        private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {
            export_mode = "eml";
            panel_size.Enabled = false;
        }
        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            export_mode = "mbox";
            panel_size.Enabled = false;
        }
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            export_mode = "msg";
            panel_size.Enabled = false;
        }
        private void radioButton5_CheckedChanged(object sender, EventArgs e)
        {
            export_mode = "ics";
            panel_size.Enabled = false;
        }
        private void radioButton6_CheckedChanged(object sender, EventArgs e)
        {
            export_mode = "emlx";
            panel_size.Enabled = false;
        }
        private void radioButton7_CheckedChanged(object sender, EventArgs e)
        {
            export_mode = "vcf";
            panel_size.Enabled = false;
        }
        private void radioButton8_CheckedChanged(object sender, EventArgs e)
        {
            export_mode = "html";
            panel_size.Enabled = false;
        }
        private void radioButton9_CheckedChanged(object sender, EventArgs e)
        {
            export_mode = "pdf";
            panel_size.Enabled = false;
        }
        #endregion RadioButtonEvents

        /// <summary>
        /// Enables the size combo with the check box. The worker reads pMode only in size mode.
        /// With it unchecked, each source goes into a single numbered file whatever its size.
        /// </summary>
        private void pMode_CheckedChanged(object sender, EventArgs e)
        {
            if (pMode.Checked == true)
            {
                textFileSize.Enabled = true;
                label5.Enabled = true;
            }
            else
            {
                textFileSize.Enabled = false;
                label5.Enabled = false;
            }
        }

        /// <summary>
        /// Makes the option list act as a single choice: selecting a row checks it and unchecks all
        /// others. export_mode then becomes the lower-cased ExportOption, so "DATE-RANGE" becomes
        /// "date-range" and "EMAILID" becomes "emailid", matching the worker's branches.
        /// </summary>
        private void objectListView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            OLVListItem lvitem = objectListView1.SelectedItem;
            if (lvitem != null)
            {
                lvitem.Checked = true;
                ArrayList listToUncheck = ObjectListView.EnumerableToArray(objectListView1.Objects, true);
                listToUncheck.Remove(lvitem.RowObject);
                objectListView1.UncheckObjects(listToUncheck);
            }
            object SelectedObject = objectListView1.SelectedObject;
            if (SelectedObject == null)
            {
                return;
            }
            ExportDataOption dt = (ExportDataOption)SelectedObject;
            // ExportOption must lower-case to a value the worker and getNSFPath test; any other
            // value gets the plain-name branch in getNSFPath and matches no branch in the worker.
            export_mode = dt.ExportOption.ToLower();
            select_split_option(export_mode);
        }
        /// <summary>
        /// Enables the input panel for the chosen option and disables the others. Email and years
        /// share panel_email_id and textBox2, and only the label text changes between them.
        /// </summary>
        private void select_split_option(string exoption)
        {
            if (exoption == "size")
            {
                panel_size.Enabled = true;
                panel_daterange.Enabled = false;
                panel_email_id.Enabled = false;
            }
            else if (exoption == "date-range")
            {
                // The start defaults to midnight on the first day of the year before the current
                // one. The end picker keeps its own value.
                startdate = new DateTime(DateTime.Now.Year - 1, 01, 01);
                dateTimePickerStart.Value = startdate;
                panel_daterange.Enabled = true;
                panel_size.Enabled = false;
                panel_email_id.Enabled = false;
            }          
            else if (exoption == "emailid")
            {
                panel_email_id.Enabled = true;
                panel_daterange.Enabled = false;
                panel_size.Enabled = false;
                label10.Text = "Please Enter Email ID";
            }
            else if (exoption == "years")
            {
                // The years list is typed into the same textBox2 as the email address, so text
                // entered for one mode is still there when the user switches to the other.
                panel_email_id.Enabled = true;
                panel_daterange.Enabled = false;
                panel_size.Enabled = false;
                label10.Text = "Please Enter Years(use , for multiple years)";
            }
            else
            {
                // Folder mode needs no input, so all panels are disabled.
                panel_email_id.Enabled = false;
                panel_daterange.Enabled = false;
                panel_size.Enabled = false;                
            }
           
        }

        /// <summary>
        /// Checking a box selects its row, so that the selection handler sets export_mode, and
        /// unchecks the other rows. Unchecking a box does nothing, so every row can end up
        /// unchecked while export_mode keeps its last value.
        /// </summary>
        private void objectListView1_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            OLVListItem lvitem = e.Item as OLVListItem;
            if (lvitem != null)
            {
                if (e.Item.Checked)
                {
                    objectListView1.SelectedItem = lvitem;
                    ArrayList listToUncheck = ObjectListView.EnumerableToArray(objectListView1.Objects, true);
                    listToUncheck.Remove(lvitem.RowObject);
                    objectListView1.UncheckObjects(listToUncheck);
                }
            }
        }

        private void toolStripStatusL1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Checking the box opens the SMTP dialog modally with the sources and database handle.
        /// Unchecking opens nothing and keeps the current list.
        /// </summary>
        private void checkBoxCNAddress_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (checkBoxCNAddress.Checked)
                {
                    SMTPConfigration szFrm = new SMTPConfigration();
                    szFrm.sourceFileListData = sourceFileListData;
                    szFrm.sqldata = sqldata;
                    szFrm.StartPosition = FormStartPosition.CenterParent;
                    szFrm.FormClosed += new FormClosedEventHandler((object _, FormClosedEventArgs arg) =>
                    {
                        // Only a non-empty list from the dialog replaces nscnList; an empty or
                        // null result keeps the previous one.
                        if (szFrm.nscnList != null)
                        {
                            if (szFrm.nscnList.Count > 0)
                            {
                                this.nscnList = szFrm.nscnList;
                            }
                        }
                    });
                    szFrm.ShowDialog();
                }
            }
            catch
            {

            }
        }
    }
}
