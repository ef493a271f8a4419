using System.Threading;
using System.Threading.Tasks;
using Slots.Common.ExternalBonus;

namespace TelmeRia.Shared.ExternalBonusGame
{
    /// <summary>
    /// Plays the machine's external bonus games, those its data provider gives, one after another through the bonus
    /// launcher (IExternalBonusGameLaunchController). No launcher is in the build: without one the games are skipped.
    /// </summary>
    public class ExternalBonusGameMachineLaunchController : IExternalBonusGameMachineLaunchController
    {
        private readonly IExternalBonusGameDataProvider _dataProvider;
        private readonly IExternalBonusGameLaunchController _launchController;

        public ExternalBonusGameMachineLaunchController(IExternalBonusGameDataProvider dataProvider,
            IExternalBonusGameLaunchController launchController = null)
        {
            _dataProvider = dataProvider;
            _launchController = launchController;
        }

        public async Task ProcessBonusAsync(CancellationToken token)
        {
            foreach (var data in _dataProvider.GetData())
            {
                token.ThrowIfCancellationRequested();
                if (_launchController != null)
                {
                    await _launchController.PlayBonusAsync(data, token);
                }
            }
        }
    }
}
