/*
 * Takes the ExtraWinType as an argument, whereas IExtraWinPopupController exposes it as a
 * property.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Shared.Popups.ExtraWin.Controllers
{
    public interface IExtraWinController
    {
        Task ProcessExtraWinAsync(ExtraWinType winType, CancellationToken token);
    }
}
