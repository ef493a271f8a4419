/*
 * Changes the inherited feature bet behaviour for this machine so that stop handling and the
 * indicator are held back during re-spin and free spin play. The constructor fetches three
 * conditions by name, so the condition registrar must have registered them first. Subscribe hooks
 * EnableIndicator to the exit of the end-of-re-spins state and Unsubscribe removes that hook, so
 * the two calls should be made in pairs.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot221.FeatureBet;
using Monosyne.Fsm;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot320.FeatureBet
{
    internal class Slot320FeatureBetComponent : Slot221FeatureBetComponent
    {
        #region Private Fields

        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        private readonly IResponseProvider<SpinResponse> _responseProvider;

        private readonly ICondition _rsTriggerCondition;

        private readonly ICondition _rsCondition;

        private readonly ICondition _hasNextRsSession;

        #endregion

        /// <summary>
        /// This has the same value as Slot320Constants.AnimIconsHolder.
        /// </summary>
        protected override string AnimIconsHolderName => "anim_icons_holder_0";

        #region Ctor

        public Slot320FeatureBetComponent(IGameStateMachine<SpinResponse> stateMachine,
            IResponseProvider<SpinResponse> responseProvider,
            IConditionProvider conditionProvider,
            SlotPopupController popupController,
            ISlotUiControlFactory uiControlFactory,
            ISlotSceneProvider sceneProvider,
            IStageHolder stageHolder,
            IMachineOpenPopupManager openPopupManager) : base(conditionProvider, popupController, uiControlFactory, sceneProvider, stageHolder, openPopupManager)
        {
            _stateMachine = stateMachine;
            _responseProvider = responseProvider;
            _rsTriggerCondition = conditionProvider.GetCondition<ICondition>("IsReSpinsStart");
            _rsCondition = conditionProvider.GetCondition<ICondition>("IsReSpins");
            _hasNextRsSession = conditionProvider.GetCondition<ICondition>("HasNextReSpinsSession");
        }

        #endregion

        public override void Subscribe()
        {
            // The base subscriptions run first, and Unsubscribe undoes them in the reverse order.
            base.Subscribe();
            (_stateMachine.GetEndOfReSpins() as AbstractState).Exited += EnableIndicator;
        }

        public override void Unsubscribe()
        {
            (_stateMachine.GetEndOfReSpins() as AbstractState).Exited -= EnableIndicator;
            base.Unsubscribe();
        }

        protected override void StopEntered()
        {
            // Stop handling is skipped when the response starts or continues re-spins or has any
            // free spins. For example, a FreeSpins list with 3 entries returns here.
            bool isReSpinsTrigger = _rsTriggerCondition.Or(_rsCondition).IsSatisfied();
            bool isFreeSpins = _responseProvider.Current.FreeSpins.Count > 0;
            if (isReSpinsTrigger || isFreeSpins)
            {
                return;
            }
            base.StopEntered();
        }

        protected override void EnableIndicator()
        {
            // When re-spins end, the indicator stays off while another re-spin session follows or
            // free spins remain, so it comes back only after the whole feature sequence.
            if (_hasNextRsSession.IsSatisfied() || _responseProvider.Current.FreeSpins.Count > 0)
            {
                return;
            }
            base.EnableIndicator();
        }
    }
}
