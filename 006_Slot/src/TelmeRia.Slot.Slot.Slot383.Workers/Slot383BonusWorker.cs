/*
 * Runs the bonus entry sequence: the monkey scatter animation, then the wheel transition, then the
 * external bonus game. Each step is awaited before the next one starts, and all of them use the
 * same token. A cancellation or exception therefore stops the sequence at the step where it
 * happens.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.ExternalBonusGame;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot383.Monkey;
using TelmeRia.Slot.Slot.Slot383.Wheel.Ui;

namespace TelmeRia.Slot.Slot.Slot383.Workers
{
    public class Slot383BonusWorker: IWorker
    {
        private readonly Slot383MonkeyController _monkeyController;
        private readonly IExternalBonusGameMachineLaunchController _externalBonusGameMachineLaunchController;
        private readonly Slot383WheelTransitionController _wheelTransitionController;
        
        public Slot383BonusWorker(
            Slot383MonkeyController monkeyController,
            IExternalBonusGameMachineLaunchController externalBonusGameMachineLaunchController,
            Slot383WheelTransitionController wheelTransitionController)
        {
            _monkeyController = monkeyController;
            _externalBonusGameMachineLaunchController = externalBonusGameMachineLaunchController;
            _wheelTransitionController = wheelTransitionController;
        }
    
        public async Task DoWorkAsync(CancellationToken token)
        {
            await _monkeyController.ScatterAsync(token);
            
            await _wheelTransitionController.ShowAsync(token);
            
            // The bonus itself starts only after the transition has finished showing.
            await _externalBonusGameMachineLaunchController.ProcessBonusAsync(token);
        }
    }
}
