/*
 * Prepares the machine for a free spins round. It turns off the progress feature, puts the free
 * spins counter into its starting state and switches the bet to the average bet. It then chooses
 * between the super free spins display and the regular counter display. The work is synchronous
 * and is done before the returned task is handed back. The end worker in this document undoes
 * these steps, so the two are expected to run in begin-then-end order around each round.
 */
namespace TelmeRia.Slot.Slot.Slot307.FreeSpins
{
    using TelmeRia.Core.Conditions;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Slot.AverageBet;
    using TelmeRia.Shared.Slot.WorkersInfra.Workers;
    using TelmeRia.Slot.Slot.Slot286.FreeSpins;
    using TelmeRia.Slot.Slot.Slot307.Progress;

    using System.Threading;
    using System.Threading.Tasks;

    public class Slot307BeginFreeSpinsWorker : IWorker
    {
        private readonly IAverageBetController                      _averageBetController;
        private readonly Slot286FreeSpinsCounterController          _counterController;
        private readonly Slot307SuperFreeSpinsCounterController     _superFreeSpinsController;
        private readonly ISlot307ProgressController                 _progressController;
        private readonly IResponseProvider<SpinResponse>     _responseProvider;
        /// <summary>
        /// Resolved once by the name IsSuperFreeSpinsMode and checked again on every run.
        /// </summary>
        private readonly ICondition                                 _superFreeSpinsCondition;

        public Slot307BeginFreeSpinsWorker(IAverageBetController             averageBetController,
                                          IResponseProvider<SpinResponse> responseProvider,
                                          IConditionProvider                conditionProvider,
                                          Slot286FreeSpinsCounterController  counterController,
                                          Slot307SuperFreeSpinsCounterController superFreeSpinsController,
                                          ISlot307ProgressController                 progressController)
        {
            _averageBetController = averageBetController;
            _responseProvider = responseProvider;
            _counterController = counterController;
            _superFreeSpinsController = superFreeSpinsController;
            _progressController = progressController;
            _superFreeSpinsCondition = conditionProvider.GetCondition<ICondition>(nameof(Slot307ConditionConstants.IsSuperFreeSpinsMode));
        }

        #region Methods

        public Task DoWorkAsync(CancellationToken token)
        {
            _progressController.SetEnabled(false);
            _counterController.SetStartFreeSpins();
            _averageBetController.SetAverageBet();

            // Exactly one display state is set. Super mode receives the free spin mode id of the
            // current spin response, while the regular path only shows the counter.
            if (_superFreeSpinsCondition.IsSatisfied())
                _superFreeSpinsController.SetSuperFreeSpinsState(_responseProvider.Current.freeSpinModeId);
            else
                _counterController.SetShowState();

            return Task.CompletedTask;
        }

        #endregion
    }
}
