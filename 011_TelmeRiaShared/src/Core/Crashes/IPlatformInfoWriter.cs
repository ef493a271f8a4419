namespace Core.Crashes
{
    /// <summary>Writes the platform the app runs on (app, version, device, OS) into a crash report.</summary>
    public interface IPlatformInfoWriter
    {
        string Write();
    }
}
