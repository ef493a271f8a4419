/*
 * Starts a progressive-machine bonus, taking the base start parameters and tagging them with a
 * progressive bonus for the current game sub-type.
 */
using Slots.Common;
using Slots.Common.Machines;
using Slots.Common.Slot;
using TelmeRia.Slot.Components;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot171
{
    internal class Slot171StartBonusComponent : ProgressiveStateMachineStartBonusComponent
    {
        public Slot171StartBonusComponent(IGameService gameService, bool isClearScreen = false)
            : base(gameService, isClearScreen)
        {
        }

        protected override MinigameStartParams GetStartParams(bool isRestored, int bonusId = -1)
        {
            // The bonusId argument is not passed on, so the base call uses its own default.
            MinigameStartParams after = base.GetStartParams(isRestored);
            // The bonus is keyed by the game's sub-type id, with 0 as its second value.
            after.ProgressiveBonus = new ProgressiveBonus(_gameInfo.gameSubTypeId, 0);
            return after;
        }
    }
}
