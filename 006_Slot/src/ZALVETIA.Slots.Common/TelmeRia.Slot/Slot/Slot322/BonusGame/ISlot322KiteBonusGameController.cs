using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Model;

namespace TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Controller
{
    /// <summary>
    /// Slot SlotKiteBonusGameController.
    /// </summary>
    [System.Obsolete]
    public interface ISlot322KiteBonusGameController
    {
        /// <summary>
        /// Shows the prize animation.
        /// </summary>
        Task ShowBonusAsync(double dragonAmount, CancellationToken token, bool isGoldenKite = false);

        Task PlayGoldenKitesMovingAnimationAsync(List<Bonus322RewardModel> rewards, CancellationToken token);

        /// <summary>
        /// Shows the prize moving animation.
        /// </summary>
        Task PlayKitesMovingAnimationAsync(Slot322BonusResult bonusModel, int prizeId, CancellationToken token,
            bool isGoldenKite = false);

        /// <summary>
        /// Shows the prize animation after bonus ends.
        /// </summary>
        Task ShowPrizeAnimationAsync(CancellationToken token);

        /// <summary>
        /// Hides the bonus.
        /// </summary>
        Task HideBonusAsync(CancellationToken token);
    }
}
