/*
 * Starts the Slot135 progressive bonus minigame and tracks which bonus id it uses. _bonusId is set
 * from the last spin's chosen room in Initialize, or from the start-game-with-bonus response in
 * ProcessStartGameResponse. For a non-restored start it comes from the current bonus response.
 * GetStartParams then writes it into the params as the progressive bonus id and the start round.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Components;
using Slots.Common;
using Slots.Common.Slot;
using Slots.Common.Machines;

namespace TelmeRia.Slot.Slot.Slot135.ProgressBonus
{
    internal class Slot135StartBonusComponent : ProgressiveStateMachineStartBonusComponent
    {
        private int _bonusId;

        public Slot135StartBonusComponent(IGameService gameService, bool isClearScreen = true)
            : base(gameService, isClearScreen)
        { }

        public override void Initialize()
        {
            base.Initialize();
            _bonusId = _responseWrapper.GameResponse.lastSpinResult.bonusChoosenRoom;
        }

        protected override MinigameStartParams GetStartParams(bool isRestored, int bonusId = -1)
        {
            if (!isRestored)
            {
                // Restored starts keep the id captured earlier, by Initialize or
                // ProcessStartGameResponse.
                _bonusId = GameStateMachine.Bonus.CurrentResponse.BonusNumber;
            }

            // The bonusId argument, -1 by default, goes only to the base. The fields below always
            // use _bonusId.
            var minigameStartParams = base.GetStartParams(isRestored, bonusId);
            minigameStartParams.ProgressiveBonus = new Slot135ProgressiveBonus(_gameInfo.gameSubTypeId, _bonusId);
            minigameStartParams.StartRound = _bonusId;

            return minigameStartParams;
        }

        protected override void ProcessStartGameResponse()
        {
            _bonusId = StartGameWithBonusResponse.SpinResponse.BonusRoom;
        }
    }
}
