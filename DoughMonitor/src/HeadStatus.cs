namespace DoughMonitor
{
    /// <summary>
    /// Life cycle of a head: Resetted, MethodSelected, MethodApplied, Started, then Resetted again.
    /// </summary>
    public enum HeadStatus
    {
        Resetted,
        MethodSelected,
        MethodApplied,
        Started
    }
}
