/*
 * Slot 140 variant of the slot 122 start-bonus component that changes only the minigame start
 * parameters. The restore flag and clear-screen setting come from the inputs, the progressive
 * bonus is built from the game sub-type id and 0, the round starts at 0, and the line count and
 * bet come from the feature manager.
 */
using Slots.Common.Machines;
using TelmeRia.Slot.Slot.Slot122;
using Slots.Common;
using Slots.Common.Slot;

namespace TelmeRia.Slot.Slot.Slot140
{
    internal class Slot140StartBonusComponent : Slot122StartBonusComponent
    {
        public Slot140StartBonusComponent(IGameService gameService, bool isClearScreen = true) :
            base(gameService, isClearScreen)
        {
        }

        protected override MinigameStartParams GetStartParams(bool isRestored, int bonusId = -1)
        {
            return new MinigameStartParams
            {
                IsRestored = isRestored,
                ClearScreen = _isClearScreen,
                ProgressiveBonus = new ProgressiveBonus(_gameInfo.gameSubTypeId,0),
                StartRound = 0,
                LinesCount = _gameFeatureManager.LinesCount,
                Bet = _gameFeatureManager.Feature
            };
        }
    }
}
