using TelmeRia.Core.Actions;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.ExternalBonusGame
{
    /// <summary>
    /// On entering the "BonusRecovery" state (a slot opened in the middle of its external bonus game) the external
    /// bonus game plays again through the machine's launch controller, while the state machine waits.
    /// </summary>
    public class ExternalBonusRecoveryStateController : StateMachineStateControllerBase
    {
        private readonly IExternalBonusGameMachineLaunchController _launchController;
        private readonly IStageHolder _stageHolder;

        protected override string StateName => "BonusRecovery";

        public ExternalBonusRecoveryStateController(IExternalBonusGameMachineLaunchController launchController, IStageHolder stageHolder)
        {
            _launchController = launchController;
            _stageHolder = stageHolder;
        }

        internal override AbstractIntervalAction GetStateEnterAction()
        {
            return new LazyTaskAction(_launchController.ProcessBonusAsync, _stageHolder.CurrentStage.StageCancellationToken);
        }
    }
}
