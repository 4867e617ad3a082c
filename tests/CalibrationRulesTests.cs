/*
 * Checks CalibrationForm's static rules without a head: the slope of buffered readings, the
 * plateau test against Settings.OnePointSlopeRange, and the inspection tolerance.
 */
using DoughMonitor;
using DoughMonitor.Properties;
using Xunit;

public class CalibrationRulesTests
{
    static double Slope(double percentPerMinute)
    {
        // Ten readings a second apart, as the head broadcasts them.
        var concentrations = new InputBuffer(10);
        var minutes = new InputBuffer(10);
        for (int i = 0; i < 10; i++)
        {
            // Readings rise linearly at the given percent per minute, so SlopePerMinute is
            // expected to return that rate. For example, 0.04 %/min is 400 ppm/min, since 1 % is
            // 10,000 ppm.
            concentrations.Enqueue(0.04 + percentPerMinute * i / 60.0);
            minutes.Enqueue(i / 60.0);
        }
        return CalibrationForm.SlopePerMinute(concentrations, minutes);
    }

    [Theory]
    [InlineData(0.0, true)]
    [InlineData(0.04, false)]     // 400 ppm/min rising, beyond 330
    [InlineData(-0.04, false)]    // 400 ppm/min falling
    public void PlateauNeedsSlopeWithinOnePointSlopeRange(double percentPerMinute, bool plateau)
    {
        Settings.Default.OnePointSlopeRange = 330;
        Settings.Default.SessionAllowAnySlope = false;
        Assert.Equal(percentPerMinute, Slope(percentPerMinute), 6);
        Assert.Equal(plateau, CalibrationForm.IsPlateau(Slope(percentPerMinute)));
    }

    [Fact]
    public void SessionAllowAnySlopeAcceptsAnySlope()
    {
        Settings.Default.SessionAllowAnySlope = true;
        // The setting is static and shared with other tests, so the finally block puts it back
        // even when the assertion fails.
        try { Assert.True(CalibrationForm.IsPlateau(Slope(5))); }
        finally { Settings.Default.SessionAllowAnySlope = false; }
    }

    /// <summary>
    /// 55 against 50 is exactly +10 %, so the upper bound itself passes, while 55.1 and 44.9 fail.
    /// </summary>
    [Theory]
    [InlineData(55, 50, true)]    // on the limit
    [InlineData(44.9, 50, false)]
    [InlineData(55.1, 50, false)]
    [InlineData(0, 0, false)]     // no volume entered
    public void InspectionPassesWithinTenPercent(double produced, double injected, bool passes)
    {
        Assert.Equal(passes, CalibrationForm.IsWithinTolerance(produced, injected));
    }
}
