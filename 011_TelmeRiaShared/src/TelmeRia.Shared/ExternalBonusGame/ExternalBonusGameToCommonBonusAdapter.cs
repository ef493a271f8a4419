using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.StartBonus;

namespace TelmeRia.Shared.ExternalBonusGame
{
    /// <summary>Plays the machine's external bonus game as its common bonus: the start bonus component's minigame.</summary>
    public class ExternalBonusGameToCommonBonusAdapter : IExternalBonusGameMachineLaunchController
    {
        private readonly IBonusGameLauncher _bonusGameLauncher;

        public ExternalBonusGameToCommonBonusAdapter(IBonusGameLauncher bonusGameLauncher)
        {
            _bonusGameLauncher = bonusGameLauncher;
        }

        public Task ProcessBonusAsync(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            return _bonusGameLauncher.StartBonusAsync();
        }
    }
}
