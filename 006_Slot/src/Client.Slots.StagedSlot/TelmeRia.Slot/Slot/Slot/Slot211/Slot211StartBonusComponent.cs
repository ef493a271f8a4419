/*
 * Extends the progressive start-bonus flow. When a bonus starts right after the last free spin and
 * is not being restored, the multiplier change animation is awaited first; any other bonus start
 * goes straight to the base implementation.
 */
using System.Threading.Tasks;
using TelmeRia.Slot.Components;
using Slots.Common.Slot;

namespace TelmeRia.Slot.Slot.Slot211
{
    internal class Slot211StartBonusComponent : ProgressiveStateMachineStartBonusComponent
    {
        private readonly Slot211MultiplierFeatureComponent _multiplierFeatureComponent;

        public Slot211StartBonusComponent(IGameService gameService, Slot211MultiplierFeatureComponent multiplierFeatureComponent)
            : base(gameService, true)
        {
            _multiplierFeatureComponent = multiplierFeatureComponent;
        }

        protected override async Task StartBonusAsync(bool isRestored, int bonusId = -1)
        {
            // Restored bonuses skip the animation even if the flag is set.
            if (!isRestored && _multiplierFeatureComponent.IsStartBonusAfterFreeSpins)
            {
                await _multiplierFeatureComponent.ChangeMultiplierAsync();
            }
            await base.StartBonusAsync(isRestored, bonusId);
        }
    }
}
