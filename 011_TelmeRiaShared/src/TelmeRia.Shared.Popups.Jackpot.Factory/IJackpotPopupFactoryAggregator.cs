/*
 * Creates a JackpotPopup for a jackpotType passed in, whereas each IJackpotPopupFactory exposes
 * its own PopupType as a property.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Popups.Jackpot.Factory
{
    public interface IJackpotPopupFactoryAggregator
    {
        Task<JackpotPopup> CreatePopupAsync(string jackpotType, CancellationToken token);
    }
}
