using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot214.Animations
{
    /// <summary>Shows the win lines of the current response and completes once they have been shown.</summary>
    public interface ILineAnimator
    {
        Task ExecuteLineActionAsync();
    }
}
