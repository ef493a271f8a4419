/*
 * Lets a start bonus play inside the slot scene. The start params are flagged IsInGameBonus from a
 * response, and StartBonusAsync either takes the base start path or runs the subclass's in-game
 * processing. After the in-game path it announces BonusFinished and resumes the slot.
 */
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using Slots.Common.Machines;
using Slots.Common.Slot;

namespace TelmeRia.Slot.Components.InGameBonus
{
    // Start bonus component whose bonus is played inside the slot scene (by a bonus controller) instead of a separate minigame.
    internal abstract class InGameStartBonusComponent<TBonusResult> : StartBonusWithRestorePopupComponent
    {
        protected readonly InGameBonusControllerBase<TBonusResult> BonusController;

        protected InGameStartBonusComponent(IGameService gameService, InGameBonusControllerBase<TBonusResult> bonusController, bool isClearScreen = true)
            : base(gameService, isClearScreen)
        {
            BonusController = bonusController;
        }

        protected abstract bool IsInGameBonus(SpinResponse response);

        protected abstract Task ProcessInGameBonusAsync(MinigameStartParams startParams);

        protected override MinigameStartParams GetStartParams(bool isRestored, int bonusId = -1)
        {
            MinigameStartParams startParams = base.GetStartParams(isRestored, bonusId);
            // A restored bonus is judged by the start game response, a live one by the current
            // spin response.
            startParams.IsInGameBonus = IsInGameBonus(isRestored ? StartGameResponse : CurrentResponse);
            return startParams;
        }

        protected override async Task StartBonusAsync(bool isRestored, int bonusId = -1)
        {
            MinigameStartParams startParams = GetStartParams(isRestored, bonusId);
            if (!startParams.IsInGameBonus)
            {
                // A bonus that is not in-game is left wholly to the base start.
                await base.StartBonusAsync(isRestored, bonusId);
                return;
            }

            await ProcessInGameBonusAsync(startParams);
            // If the component was disposed during the bonus, or no start game response comes
            // back, no finished event is sent and the slot is not resumed.
            if (_isDisposed || await GetStartGameResponse() == null)
            {
                return;
            }

            // The finished event's BonusId is the round the bonus started in.
            MachineEnvironment.EventAggregator.SendMessage(new SlotEvents.BonusFinished() { BonusId = startParams.StartRound });
            ResumeSlot(true);
        }
    }
}
