namespace PROJETO.DataPages
{
    /// <summary>
    /// State of a data page: browsing records, editing the one shown, or inserting a new one.
    /// </summary>
    public enum FormStateEnum
    {
        View,
        Update,
        Insert
    }
}
