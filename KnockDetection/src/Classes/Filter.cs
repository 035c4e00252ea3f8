namespace Knock_Detection.Classes
{
    /// <summary>
    /// The knock filter (the toolbar's funnel): while it is on, knocks outside MinRpm..MaxRpm do
    /// not count. frmFilter sets the bounds and turns it on; unchecking the funnel turns it off.
    /// </summary>
    public static class Filter
    {
        public static bool FilterEnabled;
        public static int MinRpm, MaxRpm;

        public static bool Allows(double rpm)
        {
            return !FilterEnabled || (rpm >= MinRpm && rpm <= MaxRpm);
        }
    }
}
