using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller.Composite
{
    /// <summary>
    /// The social jackpots of the panel together: a win of the current player is played by the item of its jackpot.
    /// </summary>
    public class SocialJackpotPanelController : ISocialJackpotPanelController
    {
        private readonly IEnumerable<ISocialJackpotItemController> _itemControllers;

        public SocialJackpotPanelController(IEnumerable<ISocialJackpotItemController> itemControllers)
        {
            _itemControllers = itemControllers;
        }

        public Task PlayCurrentWinAsync(NamedJackpot jackpot, long winAmount, CancellationToken token)
        {
            var itemController = _itemControllers.FirstOrDefault(item => item.Type == jackpot);

            return itemController == null
                ? Task.CompletedTask
                : itemController.PlayCurrentWinAsync(winAmount, token);
        }
    }
}
