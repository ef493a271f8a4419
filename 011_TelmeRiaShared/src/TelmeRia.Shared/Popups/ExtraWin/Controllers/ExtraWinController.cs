using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ExtraWin.Controllers.Show;

namespace TelmeRia.Shared.Popups.ExtraWin.Controllers
{
    /// <summary>
    /// Plays an extra win (big, mega, super win): opens the popup of the popup controller registered for its type.
    /// </summary>
    public class ExtraWinController : IExtraWinController
    {
        private readonly IEnumerable<IExtraWinPopupController> _popupControllers;

        public ExtraWinController(IEnumerable<IExtraWinPopupController> popupControllers)
        {
            _popupControllers = popupControllers;
        }

        public Task ProcessExtraWinAsync(ExtraWinType winType, CancellationToken token)
        {
            var popupController = _popupControllers.FirstOrDefault(controller => controller.WinType == winType);

            return popupController == null
                ? Task.CompletedTask
                : popupController.OpenPopupAsync(token);
        }
    }
}
