/*
 * Contract for the kite bonus screen: its scene node and awaitable, cancellable animations for the
 * intro, hiding, wins and kite moves.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Model;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Ui
{
    /// <summary>
    /// Plays is kite bonus ui.
    /// </summary>
    public interface ISlot322KiteBonusUi
    {
        AbstractNode Scene { get; }

        Task PlayIntroAnimationAsync(double dragonAmount, CancellationToken token, bool isGoldenKite = false);

        Task PlayHideAnimationAsync(CancellationToken token);

        Task ShowWinAnimationAsync(CancellationToken token);

        /// <summary>
        /// Unlike the intro, isGoldenKite has no default here, so every caller passes it.
        /// </summary>
        Task MoveKitesAsync(Slot322BonusResult bonusModel, int prizeId, CancellationToken token, bool isGoldenKite);

        Task MoveGoldenKitesAsync(List<Bonus322RewardModel> rewards, CancellationToken token);
    }
}
