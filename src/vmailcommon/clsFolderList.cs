using System.Windows.Forms;

namespace vmailcommon
{
    /// <summary>A folder of a source database: its Notes name and its node in the main window's tree.</summary>
    public class clsFolderList
    {
        public string FullPath { get; set; }
        public TreeNode TreeNode { get; set; }
    }
}
