/*
 * Resumes a bonus game on recovery by handing the whole job, with its cancellation token, to the
 * external bonus game launch controller and returning that controller's task unchanged.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.ExternalBonusGame;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot383.Workers
{
    public class Slot383BonusRecoveryWorker: IWorker
    {
        private readonly IExternalBonusGameMachineLaunchController _externalBonusGameMachineLaunchController;
        
        public Slot383BonusRecoveryWorker(IExternalBonusGameMachineLaunchController externalBonusGameMachineLaunchController)
        {
            _externalBonusGameMachineLaunchController = externalBonusGameMachineLaunchController;
        }
    
        public Task DoWorkAsync(CancellationToken token)
        {
            return _externalBonusGameMachineLaunchController.ProcessBonusAsync(token);
        }
    }
}
