using System.Threading.Tasks;

namespace Slots.Common
{
    /// <summary>
    /// Asks the user to rate the app when the spin's response says so. The rate-us window (RateUsNewPopup of 004) is
    /// not in the build yet, so the asking ends here without a window.
    /// </summary>
    public class RateUsManager : IRateUsManager
    {
        public Task ShowRateUsAsync()
        {
            return Task.CompletedTask;
        }
    }
}
