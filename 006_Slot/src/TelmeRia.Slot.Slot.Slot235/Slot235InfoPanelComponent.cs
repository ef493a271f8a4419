/*
 * Keeps the info panel, the free-spin counter and the stage goal in step with the game. Initialize
 * finds the scene nodes. Two sources then drive updates: entries into the init-game and
 * make-request states, and aggregated events for free spins, respins, bets, new adventures and new
 * levels. The panel look is set by posting a state name, and the counter text is written at the
 * same time. The goal shows the stage's top multiplier times the current total feature value, and
 * the goal node's level state is posted again only when the level changes.
 */
using System.Linq;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Slot.Slot235.Characters;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using FreeSpinsEvents = TelmeRia.Core.EventArgs.FreeSpins;
using Start = TelmeRia.Slot.Events.RespinEvents.Start;

namespace TelmeRia.Slot.Slot.Slot235
{
    internal class Slot235InfoPanelComponent : SlotComponent, IListener<Slot235Events.NewAdventureStarted>,
        IListener<Slot235Events.NewLevelAchieved>, IListener<BetChanged>, IListener<FreeSpinsEvents.End>,
        IListener<Start>, IListener<FreeSpinsEvents.UpdateCount>
    {
        private const string InfoPanelName = "info_panel";
        private const string FreeSpinsCounterId = "fs_counter";
        private const string DefaultModeStateId = "info_0";
        private const string GoalTextName = "goal_text";
        private const string GoalObjectName = "goal";

        private readonly IEventAggregator _eventAggregator;
        private readonly IMultipliersProvider _multipliersProvider;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        private ControlNode _infoPanel;
        private BitmapTextNode _freeSpinsCounter;
        private BitmapTextNode _goalText;
        private AbstractNode _goal;

        /// <summary>
        /// -1 marks that no level has been shown yet, so the first update with a real level posts
        /// its state.
        /// </summary>
        private int _currentLevel = -1;

        public Slot235InfoPanelComponent(IEventAggregator eventAggregator, IMultipliersProvider multipliersProvider, IGameStateMachine<SpinResponse> stateMachine)
        {
            _eventAggregator = eventAggregator;
            _multipliersProvider = multipliersProvider;
            _stateMachine = stateMachine;
        }

        public override void Initialize()
        {
            base.Initialize();

            _infoPanel = MachineEnvironment.SlotScene.FindById<ControlNode>(InfoPanelName);
            _freeSpinsCounter = MachineEnvironment.SlotScene.FindById<BitmapTextNode>(FreeSpinsCounterId);
            _goal = MachineEnvironment.SlotScene.FindById<AbstractNode>(GoalObjectName);
            _goalText = MachineEnvironment.SlotScene.FindById<BitmapTextNode>(GoalTextName);
        }

        public override void Subscribe()
        {
            base.Subscribe();

            _eventAggregator.AddListener(this);
            // State-entry handlers are attached here and detached in Unsubscribe in the same
            // pairs.
            _stateMachine.GetInitGame().ParamedEntered += OnInitGame;
            _stateMachine.GetMakeRequest().ParamedEntered += OnMakeRequest;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetInitGame().ParamedEntered -= OnInitGame;
            _stateMachine.GetMakeRequest().ParamedEntered -= OnMakeRequest;
            _eventAggregator.RemoveListener(this);

            base.Unsubscribe();
        }

        private void OnInitGame(SpinResponse current, SpinResponse previous)
        {
            var panelMode = GetPanelMode(current.FreeSpins.Count, CurrentResponse.ReSpinCount > 0);
            SetPanelMode(panelMode, current.FreeSpins.Count);
            UpdateCurrentGoalValue(current.GameStage);
        }

        private void OnMakeRequest(SpinResponse current, SpinResponse previous)
        {
            // Works from the previous response and changes the panel only while that response
            // still had free spins, showing its count.
            var panelMode = GetPanelMode(previous.FreeSpins.Count, previous.ReSpinCount > 0);
            if (previous.FreeSpins.Count > 0)
            {
                SetPanelMode(panelMode, previous.FreeSpins.Count);
            }
        }

        private void SetPanelMode(string state, int freespinsCount = 0)
        {
            // The counter node may be missing from the scene, in which case only the panel state
            // is posted.
            if (_freeSpinsCounter != null)
            {
                _freeSpinsCounter.TextRenderer.Text = freespinsCount.ToString();
            }

            _infoPanel.PostStateMachineEvent(state);
        }

        private void UpdateCurrentGoalValue(int levelId)
        {
            UpdateAward(levelId);
            // The award text is refreshed on every call, but the level state only on a change, so
            // calling twice with level 2 posts level_2 once.
            if (levelId == _currentLevel) return;

            _goal.PostStateMachineEvent($"level_{levelId}");
            _currentLevel = levelId;
        }

        private void UpdateAward(int stageId)
        {
            // A top multiplier of 50 and a total feature value of 200 give 10000, which is written
            // with comma grouping.
            var value = _multipliersProvider.GetTopMultiplierForStage(stageId) * MachineEnvironment.BetManager.TotalFeatureValue;
            _goalText.TextRenderer.Text = value.ToCommaSeparatedString();
        }

        public void Handle(Start message)
        {
            // When a respin starts, the panel switches to default and the counter is reset to 0.
            SetPanelMode("default");
        }

        private string GetPanelMode(int freeSpinsCount, bool isReSpinMode)
        {
            // info_0 is returned only when no free spins remain and no respin is running; 0 free
            // spins without a respin gives info_0, and 3 free spins gives default.
            return (freeSpinsCount <= 0 && !isReSpinMode) ? DefaultModeStateId : "default";
        }

        public void Handle(FreeSpinsEvents.End message)
        {
            // When free spins end, the panel returns to info_0 and the counter is reset to 0.
            SetPanelMode(DefaultModeStateId);
        }

        public void Handle(FreeSpinsEvents.UpdateCount message)
        {
            var mode = GetPanelMode(message.CurrentFreeSpins, CurrentResponse.ReSpinCount > 0);
            SetPanelMode(mode, message.CurrentFreeSpins);
        }

        public void Handle(Slot235Events.NewAdventureStarted message)
        {
            SetPanelMode("default");
        }

        public void Handle(BetChanged message)
        {
            // A bet change rescales the award for the current stage and leaves the level state
            // alone.
            UpdateAward(CurrentResponse.GameStage);
        }

        public void Handle(Slot235Events.NewLevelAchieved message)
        {
            UpdateCurrentGoalValue(message.Level);
        }
    }
}
