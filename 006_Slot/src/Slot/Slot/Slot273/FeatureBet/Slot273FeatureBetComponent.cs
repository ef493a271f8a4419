/*
 * Lets the player pick a feature bet from a popup, stores the chosen index in
 * BetManager.FeatureBetId and lights jackpot nodes to match. Initialize resolves the scatter and
 * bonus conditions and the jackpot nodes that the later handlers read. Subscribe wires the
 * handlers to game state machine events. The first entry into the init game state may open the
 * popup on its own. Leaving the bonus states, stopping, or moving from bonus to regular spin
 * re-enables the indicator when a regular spin without scatter applies. Init and make-request
 * entries show or hide the feature bet panel depending on whether the response carries free spins.
 */
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.Jackpot;
using TelmeRia.Slot.Components.FeatureBet;
using TelmeRia.Slot.Scene;
using Slots.Common.API.Model.Machine.Features;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.StagesBase;
using Monosyne.Events;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using TelmeRia.Slot.Slot.Slot221;

namespace TelmeRia.Slot.Slot.Slot273.FeatureBet
{
    internal class Slot273FeatureBetComponent : FeatureBetComponent<Slot249.FeatureBet.Slot249FeatureBetIndicator>
    {
        private readonly IStageHolder _stageHolder;
        private readonly ISlotUiControlFactory _factory;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly Slot273FeatureBetPanelController _panelController;
        private readonly IProgressController _progressController;
        private readonly ISlot273JackpotPanelConfig _config;

        private ICondition<SpinResponse> _scatterGameCondition;
        private ICondition _bonusGameCondition;
        /// <summary>
        /// Holds the most recently created popup, replaced on each opening, so OnFeatureSelected
        /// can detach itself from it.
        /// </summary>
        private Slot273FeatureBetPopup _popup;

        /// <summary>
        /// Filled in Initialize in the order of JackpotNodeIDs; UpdateJackpotPanel lights nodes by
        /// position, so that order decides which jackpots light first.
        /// </summary>
        private readonly IList<AbstractNode> _jackpotNodes = new List<AbstractNode>();

        /// <summary>
        /// Stays false until the popup has been shown once, so the first opening shows no
        /// preselected bet.
        /// </summary>
        private bool _isOnceOpened;
        
        public Slot273FeatureBetComponent(IConditionProvider conditionProvider,
            ISlotUiControlFactory factory,
            ISlotSceneProvider slotSceneProvider,
            IStageHolder stageHolder,
            IResponseProvider<SpinResponse> responseProvider,
            IGameStateMachine<SpinResponse> stateMachine,
            Slot273FeatureBetPanelController panelController,
            IProgressController progressController,
            ISlot273JackpotPanelConfig config) : base(conditionProvider)
        {
            _factory = factory;
            _stageHolder = stageHolder;
            _stateMachine = stateMachine;
            _panelController = panelController;
            _progressController = progressController;
            _slotSceneProvider = slotSceneProvider;
            _responseProvider = responseProvider;
            _config = config;
        }

        public override void Initialize()
        {
            base.Initialize();

            _scatterGameCondition = _conditionProvider.GetGenericCondition<SpinResponse>("IsScatter");
            _bonusGameCondition = _conditionProvider.GetCondition<ICondition>("IsBonus");
            //initialize jackpot panel                        
            var jackpotRoot = _slotSceneProvider.SlotScene.FindById<AbstractNode>("jackpot");
            foreach (string item in _config.JackpotNodeIDs)
                _jackpotNodes.Add(jackpotRoot.FindById<AbstractNode>(item));
            // Applies the jackpot lighting for the stored feature bet at startup, before the
            // player has opened the popup.
            UpdateJackpotPanel(BetManager.FeatureBetId);
        }

        public override void Subscribe()
        {
            base.Subscribe();

            // OnInitialize removes itself when it runs, so only the first entry into the init game
            // state is handled.
            _stateMachine.GetInitGame().Entered += OnInitialize;
            _stateMachine.GetBonus().Exited += UpdateEnablingIndicator;
            _stateMachine.GetBonusRecovery().Exited += UpdateEnablingIndicator;
            // Both init and make-request entries go through OnInitEntering, which shows or hides
            // the panel on every request based on the free spins in the response.
            _stateMachine.GetInitGame().ParamedEntering += OnInitEntering;
            _stateMachine.GetMakeRequest().ParamedEntering += OnInitEntering;
            _stateMachine.GetEndOfFreeSpins().Entered += OnRegularStateEntered;
            _stateMachine.GetBonusToRegularSpin().Triggered += OnBonusToRegularSpin;
        }

        public override void Unsubscribe()
        {
            // Removing OnInitialize again is harmless if it already detached itself, since
            // removing an absent delegate from a C# event does nothing.
            _stateMachine.GetInitGame().Entered -= OnInitialize;
            _stateMachine.GetBonus().Exited -= UpdateEnablingIndicator;
            _stateMachine.GetBonusRecovery().Exited -= UpdateEnablingIndicator;
            _stateMachine.GetInitGame().ParamedEntering -= OnInitEntering;
            _stateMachine.GetMakeRequest().ParamedEntering -= OnInitEntering;
            _stateMachine.GetEndOfFreeSpins().Entered -= OnRegularStateEntered;
            _stateMachine.GetBonusToRegularSpin().Triggered -= OnBonusToRegularSpin;

            base.Unsubscribe();
        }

        private void OnInitialize()
        {
            // Detaching here keeps later returns to init game from reopening the popup.
            _stateMachine.GetInitGame().Entered -= OnInitialize;

            //OnStartCondition.IsSatisfied() == true means that we are on a game start
            if (!OnStartCondition.IsSatisfied() && !_scatterGameCondition.IsSatisfied(_responseProvider.Current) && !_bonusGameCondition.IsSatisfied())
                OnIndicatorPressed();
        }

        private void OnBonusToRegularSpin(Event e)
        {
            // The same regular-spin-and-no-scatter rule is used in StopEntered and
            // UpdateEnablingIndicator, so the indicator is re-enabled by the same test whichever
            // event arrives.
            if(RegularSpinCondition.IsSatisfied() && !_scatterGameCondition.IsSatisfied(_responseProvider.Current))
                EnableIndicator();
        }

        protected override void StopEntered()
        {
            if (RegularSpinCondition.IsSatisfied() && !_scatterGameCondition.IsSatisfied(_responseProvider.Current))
                EnableIndicator();
        }

        private void UpdateEnablingIndicator()
        {
            if (RegularSpinCondition.IsSatisfied() && !_scatterGameCondition.IsSatisfied(_responseProvider.Current))
                EnableIndicator();
        }

        protected override async void OnIndicatorPressed()
        {
            // With CancellationToken.None, any cancellation comes from inside the awaited calls;
            // it is swallowed because an exception leaving an async void method reaches no caller.
            var cancellationToken = CancellationToken.None;

            try
            {
                await ShowBetSelectionPopupAsync(cancellationToken);
                // Progress is refreshed only after the popup call has finished without
                // cancellation.
                _progressController.UpdateProgress();
            }
            catch (OperationCanceledException) { }
        }

        private void OnInitEntering(SpinResponse current, SpinResponse previous)
        {
            // Any free spins in the response hide the feature bet panel; otherwise it is shown.
            if (current.FreeSpins.Count > 0)
            {
                OnFreeSpinsStateEntered();
                return;
            }

            OnRegularStateEntered();
        }

        private void OnRegularStateEntered()
        {
            _panelController.Activate();
        }

        private void OnFreeSpinsStateEntered()
        {
            _panelController.Deactivate();
        }

        protected override Slot249.FeatureBet.Slot249FeatureBetIndicator CreateFeatureBetIndicator()
        {
            var node = _slotSceneProvider.SlotScene.FindById<AbstractNode>("feature_bet_indicator");
            var button = node.FindById<AbstractButtonNode>("fb_btn");
            // Builds the indicator from the feature_bet_indicator node and its fb_btn button; the
            // third argument is passed as null.
            return new Slot249.FeatureBet.Slot249FeatureBetIndicator(node, button, null);
        }

        private async Task ShowBetSelectionPopupAsync(CancellationToken token)
        {
            _popup = await _factory.CreateAndInitializeAsync<Slot273FeatureBetPopup>(token);
            _popup.ThrowCanceledIfNull();

            // Values are sorted by reel count, so popup button i is the i-th entry in this order.
            // Each is cast to long before multiplying, which keeps large products from overflowing
            // int; for example, BetValue 50 with FeatureValue 3 gives 150.
            List<long> betValues = BetManager.FeatureBetValues.OrderBy(i => i.Reels.Count).
                Select(i => (long)i.BetValue * BetManager.FeatureValue).ToList();

            _popup.SetFeatureBetValues(betValues);
            // Only reopenings mark the stored choice; the first opening leaves every button in its
            // initial state.
            if (_isOnceOpened)
            {
                _popup.SetSelectedValue(BetManager.FeatureBetId);
            }
            _isOnceOpened = true;

            // Subscribed anew on every opening; OnFeatureSelected removes it, so one popup reports
            // at most one choice here.
            _popup.Selected += OnFeatureSelected;

            await _stageHolder.CurrentStage.Screen.ShowPopupV3Async(_popup, token);
        }

        /// <summary>
        /// The id is the popup button index, which is the position in the sorted value list, and is
        /// stored as the feature bet id.
        /// </summary>
        private void OnFeatureSelected(int id)
        {
            _popup.Selected -= OnFeatureSelected;
            BetManager.FeatureBetId = id;
            UpdateJackpotPanel(id);
        }

        private void UpdateJackpotPanel(int id)
        {
            // Every node is dimmed first, so nodes lit by an earlier choice do not stay lit.
            foreach (AbstractNode item in _jackpotNodes)
                item.PostStateMachineEvent("dimmed");

            // The mapped count sets how many leading nodes are lit: with a value of 2, nodes 0 and
            // 1 go to default and the rest stay dimmed. The count must not exceed the number of
            // nodes, or the list indexer throws.
            int panelIndex = _config.JackpotPanelMap[id];
            for (int i = 0; i < panelIndex; i++)
                _jackpotNodes[i].PostStateMachineEvent("default");
        }
    }
}
