/*
 * Jackpot panel lifetime controller whose initialization builds controls only from this slot's
 * counting factories. Of all the injected factories, only instances of
 * Slot390CountingJackpotControlFactory are used. Each one produces one composite control, and the
 * resulting list replaces the holder's jackpot controls.
 */
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.ControlHolder;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Controller;

namespace TelmeRia.Slot.Slot.Slot390.Jackpots
{
    public class Slot390JackpotPanelLifetimeController : JackpotPanelLifetimeController
    {
        private readonly JackpotControlHolder _jackpotControlHolder;
        private readonly IEnumerable<IJackpotControlFactory> _jackpotItemFactories;
        
        public Slot390JackpotPanelLifetimeController(JackpotControlHolder jackpotControlHolder,
            IEnumerable<IJackpotControlFactory> jackpotItemFactories) : base(jackpotControlHolder, jackpotItemFactories)
        {
            _jackpotControlHolder = jackpotControlHolder;
            _jackpotItemFactories = jackpotItemFactories;
        }

        protected override Task OnInitializeAsync()
        {
            // Factories of other types are ignored here. The list is built right away, so each
            // counting factory's CreateControl runs once per initialization.
            var counterControls = _jackpotItemFactories.Where(c => c is Slot390CountingJackpotControlFactory).Select(f=>f.CreateControl()).ToList();
            _jackpotControlHolder.JackpotControls = counterControls;
            return Task.CompletedTask;
        }
    }
}
