using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Shared.ExternalBonusGame
{
    /// <summary>
    /// After a bonus, the response's next external bonus game feature message (326's NextBonus state, entered while the
    /// response still holds an EXTERNAL_BONUS_GAME feature) is played as the bonus was: through the machine's launch controller.
    /// </summary>
    public class ExternalBonusProcessNextFeatureMessageWorker : IWorker
    {
        private readonly IExternalBonusGameMachineLaunchController _launchController;

        public ExternalBonusProcessNextFeatureMessageWorker(IExternalBonusGameMachineLaunchController launchController)
        {
            _launchController = launchController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _launchController.ProcessBonusAsync(token);
        }
    }
}
