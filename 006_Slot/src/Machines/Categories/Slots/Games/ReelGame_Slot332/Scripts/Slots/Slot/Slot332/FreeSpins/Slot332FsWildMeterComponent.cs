/*
 * Keeps the wild meters in step with the free-spin state machine. The constructor fetches the
 * "EndOfFreeSpins" and "FreeSpinRecovery" states and the Scatter-to-FreeSpin transition; Subscribe
 * attaches handlers to them and Dispose detaches the same handlers. Entering free spins by scatter
 * or by recovery hides the trigger indicator, colours the main meter by mode id and sets its
 * counter. The two entry paths differ only in their source: the spin model for a scatter start,
 * the start-game model for recovery. Entering the end state clears the drawn lines and restores
 * the base-game meters.
 */
using System;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot332.Model;
using TelmeRia.Slot.Slot.Slot332.Wild;
using TelmeRia.Slot.Slot.Slot332.Wild.View;
using Monosyne.Fsm;
using Slots.Common;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot332.FreeSpins
{
    public class Slot332FsWildMeterComponent : SlotComponent
    {
        private readonly IStageHolder _stageHolder;
        private readonly GameFeatureManager _featureManager;
        private readonly Slot332WildDataProvider _dataProvider;
        private readonly IReelsLinesObject _lineRenderer;
        private readonly Slot332TriggerIndicatorController _triggerIndicatorController;
        private readonly Slot332FreeSpinsWildMeterController _wildMeterController;
        private readonly Slot332RisingMainWildMeterController _risingMainWildMeterController;
        private readonly Slot332FsMainWildMeterController _fsMainWildMeterController;

        private readonly IResponseProvider<Slot332MaasSpinModel> _spinModelProvider;
        private readonly IResponseProvider<Slot332StartGameModel> _startModelProvider;

        /// <summary>
        /// Looked up once in the constructor; the handlers attach to these instances.
        /// </summary>
        private readonly BaseState _endFs;
        private readonly BaseState _fsRecovery;

        private readonly AbstractTransition _scatterToFreeSpins;

        public Slot332FsWildMeterComponent(
            IStageHolder stageHolder,
            GameFeatureManager featureManager,
            Slot332WildDataProvider dataProvider,
            IReelsLinesObject lineRenderer,
            Slot332TriggerIndicatorController triggerIndicatorController,
            Slot332FreeSpinsWildMeterController wildMeterController,
            Slot332RisingMainWildMeterController risingMainWildMeterController,
            Slot332FsMainWildMeterController fsMainWildMeterController,
            IResponseProvider<Slot332MaasSpinModel> spinModelProvider,
            IResponseProvider<Slot332StartGameModel> startModelProvider,
            IGameStateMachine stm
        )
        {
            _stageHolder = stageHolder;
            _featureManager = featureManager;
            _dataProvider = dataProvider;
            _lineRenderer = lineRenderer;
            _triggerIndicatorController = triggerIndicatorController;
            _wildMeterController = wildMeterController;
            _risingMainWildMeterController = risingMainWildMeterController;
            _fsMainWildMeterController = fsMainWildMeterController;
            _spinModelProvider = spinModelProvider;
            _startModelProvider = startModelProvider;

            _endFs = stm.GetState<BaseState>("EndOfFreeSpins");
            _fsRecovery = stm.GetState<BaseState>("FreeSpinRecovery");
            _scatterToFreeSpins = stm.GetTransition<ScatterToFreeSpin<SpinResponse>>("Scatter", "FreeSpin");
        }

        /// <summary>
        /// The handlers fire only after Subscribe, and Dispose removes all three.
        /// </summary>
        public override void Subscribe()
        {
            base.Subscribe();
            _endFs.Entered += OnEndFreeSpinsAsync;
            _fsRecovery.Entered += FsRecoveryProcess;
            _scatterToFreeSpins.Finished += FsStartProcess;
        }

        private void FsStartProcess()
        {
            _triggerIndicatorController.Hide();
            // SetColor throws KeyNotFoundException for a mode id outside its table, and in that
            // case the counter is not set.
            _fsMainWildMeterController.SetColor(_spinModelProvider.Current.FreeSpinModeId);
            _risingMainWildMeterController.SetWildCounter(_spinModelProvider.Current.TotalWildCount);
        }

        private void FsRecoveryProcess()
        {
            _triggerIndicatorController.Hide();
            // Recovery reads the start-game model because no spin has been played on this path
            // yet.
            _fsMainWildMeterController.SetColor(_startModelProvider.Current.FreeSpinModeId);
            _risingMainWildMeterController.SetWildCounter(_startModelProvider.Current.TotalWildCount);
        }

        /// <summary>
        /// Despite its name, this handler is synchronous. The stage token is passed only to the
        /// trigger indicator. If that call throws OperationCanceledException, the exception is
        /// caught, but the meter steps after it are skipped.
        /// </summary>
        private void OnEndFreeSpinsAsync()
        {
            try
            {
                _lineRenderer.DrawableLines.Clear();
                var token = _stageHolder.CurrentStage.StageCancellationToken;


                _triggerIndicatorController.Show(token);
                _wildMeterController.ShowWildMeters();
                // The meters are shown first, and then each one is reset to its per-tag default.
                _wildMeterController.SetDefaultValues();
                // The main meter's counter comes from the current progress for the "main" tag at
                // the total feature value.
                _risingMainWildMeterController.SetWildCounter(
                    _dataProvider.GetCurrentProgressByBet(_featureManager.TotalFeatureValue, "main")
                );
                _risingMainWildMeterController.Show();
            }
            catch (OperationCanceledException)
            {
            }
        }

        public override void Dispose()
        {
            _endFs.Entered -= OnEndFreeSpinsAsync;
            _fsRecovery.Entered -= FsRecoveryProcess;
            _scatterToFreeSpins.Finished -= FsStartProcess;
            base.Dispose();
        }
    }
}
