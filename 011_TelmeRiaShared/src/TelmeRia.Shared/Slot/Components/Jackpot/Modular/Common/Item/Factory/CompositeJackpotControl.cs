/*
 * Makes several jackpot controls act as one, sending each amount to all of them.
 */
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory
{
    public class CompositeJackpotControl : IJackpotControl
    {
        private readonly IEnumerable<IJackpotControl> _internalControls;

        /// <summary>
        /// Needs at least one internal control, because First throws on an empty sequence. The type
        /// of the first control stands for the whole group.
        /// </summary>
        public NamedJackpot Type 
            => _internalControls.First().Type;

        public CompositeJackpotControl(IEnumerable<IJackpotControl> internalControls)
        {
            _internalControls = internalControls;
        }

        public void SetAmount(long amount)
        {
            foreach (var control in _internalControls)
            {
                control.SetAmount(amount);
            }
        }
    }
}
