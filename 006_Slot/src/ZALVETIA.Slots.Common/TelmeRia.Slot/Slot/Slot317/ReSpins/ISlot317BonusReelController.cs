using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot.Slot.Slot317.ReSpins
{
    /// <summary>
    /// Slot317 bonus reel controller.
    /// </summary>
    internal interface ISlot317BonusReelController
    {
        /// <summary>
        /// Starts flow of bonus reel roll.
        /// </summary>
        Task StartSpinAsync(CancellationToken token);

        /// <summary>
        /// Spins bonus reel.
        /// </summary>
        Task SpinBonusReelAsync(CancellationToken token);

        /// <summary>
        /// Processes win and bonus reel.
        /// </summary>
        Task<double> ProcessWinAsync(double rsWinAmount, double fsWinAmount, CancellationToken token);

        /// <summary>
        /// Gets multiplier for the bonus.
        /// </summary>
        int GetBonusReelMultiplier();

        /// <summary>
        /// Updates counter of bonus tokens.
        /// </summary>
        void UpdateCount();

        /// <summary>
        /// Resets the bonus reel token.
        /// Hides if state was active.
        /// </summary>
        void Reset();

        /// <summary>
        /// Processes win.
        /// </summary>
        Task<double> ProcessNoBonusReelAsync(double winAmount, CancellationToken token);

        /// <summary>
        /// Processes multiplier win.
        /// </summary>
        Task<double> ProcessMultiplierWinAsync(double rsWinAmount, double fsWinAmount, int multiplier,
            CancellationToken token);

        /// <summary>
        /// Processes jackpot win.
        /// </summary>
        Task<double> ProcessJackpotWinAsync(double winAmount, IList<IconIndex> jackpotIcons,
            CancellationToken token);

        /// <summary>
        /// Processes jackpot win from server indexing.
        /// </summary>
        Task<double> ProcessJackpotAsync(int jackpotId, double winAmount, CancellationToken token);

        /// <summary>
        /// Processes simple win.
        /// </summary>
        Task<double> ProcessCoinsWinAsync(double rsWinAmount, double fsWinAmount, double coinsWinAmount,
            CancellationToken token);
    }
}
