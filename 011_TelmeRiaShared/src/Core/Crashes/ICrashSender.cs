using System.Threading.Tasks;

namespace Core.Crashes
{
    /// <summary>Sends a collected crash to the crash service; true when the service took it.</summary>
    public interface ICrashSender
    {
        Task<bool> SendAsync(CrashReport report);
    }
}
