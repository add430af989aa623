namespace TALVENOR.Features.Entries
{
    /// <summary>
    /// The entries tab an entry was made from; the values are EntriesPage's "EntriesTab" numbers.
    /// </summary>
    public enum EntryEventSlot
    {
        GrandStandEvents = 1,
        Doubles = 2,
        DoublesOnsite = 3,
        QUATEZOCupEvents = 4
    }
}
