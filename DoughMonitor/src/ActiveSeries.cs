namespace DoughMonitor
{
    /// <summary>
    /// The series of the selected chart tab, in the order of the tabs.
    /// </summary>
    public enum ActiveSeries
    {
        ProducedVolume,
        ProducedFactorVolume,
        DoughVolume,
        GasRetentionCapacity,
        Flow,
        Pressure,
        Temperature,
        Concentration
    }
}
