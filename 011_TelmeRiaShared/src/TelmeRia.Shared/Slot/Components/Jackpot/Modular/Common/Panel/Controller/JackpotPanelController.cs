using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Controller;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Controller
{
    /// <summary>
    /// The jackpot panel as a whole: updates the amounts of its items (one item controller per jackpot, registered
    /// by JackpotPanelItemModule), all of them or those of one jackpot.
    /// </summary>
    public class JackpotPanelController : IJackpotPanelController
    {
        private readonly IEnumerable<IJackpotItemController> _itemControllers;

        public JackpotPanelController(IEnumerable<IJackpotItemController> itemControllers)
        {
            _itemControllers = itemControllers;
        }

        public void Update()
        {
            foreach (var itemController in _itemControllers)
            {
                itemController.Update();
            }
        }

        public void UpdateForJackpot(NamedJackpot jackpot)
        {
            foreach (var itemController in _itemControllers.Where(i => i.JackpotType == jackpot))
            {
                itemController.Update();
            }
        }
    }
}
