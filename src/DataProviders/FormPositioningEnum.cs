namespace PROJETO.DataProviders
{
    /// <summary>
    /// Where a record selection lands, from the record shown.
    /// </summary>
    public enum FormPositioningEnum
    {
        First,
        Previous,
        Current,
        Next,
        Last
    }
}
