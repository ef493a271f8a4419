/*
 * Builds the panel's jackpot controls when the controller initializes. Each registered control
 * factory creates one control, and the resulting list is stored in the shared
 * JackpotControlHolder. Stop and dispose do nothing, so the controls stay in the holder after the
 * controller stops.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Slots.Common.Controllers;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.ControlHolder;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Controller
{
    public class JackpotPanelLifetimeController : ControllerWithResultBase
    {
        private readonly JackpotControlHolder _jackpotControlHolder;
        private readonly IEnumerable<IJackpotControlFactory> _jackpotItemFactories;

        public JackpotPanelLifetimeController(JackpotControlHolder jackpotControlHolder, IEnumerable<IJackpotControlFactory> jackpotItemFactories)
        {
            _jackpotControlHolder = jackpotControlHolder;
            _jackpotItemFactories = jackpotItemFactories;
        }

        protected override Task OnInitializeAsync()
        {
            // ToList runs every factory once here; a deferred Select would call CreateControl
            // again on each enumeration of the stored sequence.
            var jackpotControlHolders = _jackpotItemFactories.Select(f => f.CreateControl()).ToList();
            _jackpotControlHolder.JackpotControls = jackpotControlHolders;
            return Task.CompletedTask;
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }
    }
}
