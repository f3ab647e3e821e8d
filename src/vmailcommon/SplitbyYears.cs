namespace vmailcommon
{
    /// <summary>A year of the years split and the database its documents go to.</summary>
    public class SplitbyYears
    {
        public string year { get; set; }
        public Domino.NotesDatabase _current_nsf_db { get; set; }
    }
}
