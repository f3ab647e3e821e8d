using System.Collections.Generic;
using System.Windows.Forms;

namespace vmailcommon
{
    /// <summary>
    /// The CN-to-SMTP address dialog. Its only opener, the split dialog's checkBoxCNAddress, is
    /// hidden, so it holds the members that opener uses and no more.
    /// </summary>
    public class SMTPConfigration : Form
    {
        public List<sourceFileList> sourceFileListData { get; set; }
        public SQLData sqldata { get; set; }
        public List<NSSMTPCN> nscnList { get; set; }
    }
}
