using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Components.FeatureBet
{
    /// <summary>
    /// The main goal of this controller is to manage feature bet indicator and popup.
    /// </summary>
    public interface IFeatureBetController
    {
        IFeatureBetIndicator Indicator { get; }

        Task ShowSelectionPopupAsync(CancellationToken token);
    }
}
