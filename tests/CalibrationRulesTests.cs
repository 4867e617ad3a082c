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
            concentrations.Enqueue(0.04 + percentPerMinute * i / 60.0);
            minutes.Enqueue(i / 60.0);
        }
        return CalibrationForm.SlopePerMinute(concentrations, minutes);
    }

    [Theory]
    [InlineData(0.0, true)]
    [InlineData(-0.03, true)]     // 300 ppm/min falling, within 330
    [InlineData(0.04, false)]     // 400 ppm/min
    [InlineData(0.2, false)]      // a jar producing about 1 ml/min per 500 ml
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
        try { Assert.True(CalibrationForm.IsPlateau(Slope(5))); }
        finally { Settings.Default.SessionAllowAnySlope = false; }
    }

    [Theory]
    [InlineData(50, 50, true)]
    [InlineData(45.1, 50, true)]
    [InlineData(54.9, 50, true)]
    [InlineData(44, 50, false)]
    [InlineData(56, 50, false)]
    [InlineData(0.5, 50, false)]  // nothing injected
    [InlineData(0, 0, false)]     // no volume entered
    public void InspectionPassesWithinTenPercent(double produced, double injected, bool passes)
    {
        Assert.Equal(passes, CalibrationForm.IsWithinTolerance(produced, injected));
    }
}
