/*
 * Reads the win type of the current spin response and, unless it is NoWin or Normal, hands it with
 * the token to the extra win controller, which opens the popup registered for that type.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ExtraWin.Controllers;

namespace TelmeRia.Shared.Popups.ExtraWin
{
    /// <summary>
    /// Shows the popup of the current spin response's extra win (big, mega, super win...), if it has one.
    /// </summary>
    public class ExtraWinPopupProcessor : IExtraWinPopupProcessor
    {
        private readonly IExtraWinController _extraWinController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public ExtraWinPopupProcessor(IExtraWinController extraWinController, IResponseProvider<SpinResponse> responseProvider)
        {
            _extraWinController = extraWinController;
            _responseProvider = responseProvider;
        }

        public Task ProcessExtraWinAsync(CancellationToken token)
        {
            var winType = _responseProvider.Current.WinType;
            if (winType == ExtraWinType.NoWin || winType == ExtraWinType.Normal)
            {
                return Task.CompletedTask;
            }

            // The controller returns a completed task when no popup controller matches the type,
            // so unmatched types end at once.
            return _extraWinController.ProcessExtraWinAsync(winType, token);
        }
    }
}
