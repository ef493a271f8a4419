namespace ZALVETIA.Common.Analytics.Cpu
{
    /// <summary>
    /// The app's CPU usage as the platform measures it, in percent (-1 while unknown); measured between Start and
    /// Stop, which its users call in pairs.
    /// </summary>
    public interface ICpuUsagePlatformTracker
    {
        void Start();

        void Stop();

        int CpuUsage { get; }
    }
}
