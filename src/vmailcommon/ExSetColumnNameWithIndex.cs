namespace vmailcommon
{
    /// <summary>Nothing reads a member of it.</summary>
    public class ExSetColumnNameWithIndex
    {
    }
}
