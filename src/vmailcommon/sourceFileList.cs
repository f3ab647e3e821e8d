using System.Collections.Generic;

namespace vmailcommon
{
    /// <summary>An opened mail database and its folders.</summary>
    public class sourceFileList
    {
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public List<clsFolderList> FolderList { get; set; }
        public Domino.NotesDatabase notesDatabase { get; set; }
        public Domino.NotesDXLExporter exporter { get; set; }
        public bool extactBodyByDXL { get; set; }
    }
}
