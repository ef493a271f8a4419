/*
 * Ties the quest system to the game state machine and to the quest background node. Initialize
 * builds a GameQuestManager over the left and right quest nodes and seeds it from the start-game
 * response. It starts in free-spin mode when that response is a scatter or has free spins. The
 * start and end of free spins, and a finished progressive bonus, make the manager re-read quest
 * info and re-init. Each time the background gets "default" and then a state chosen from config,
 * by quest index in the regular game or by game stage in free spins. Run updates quests after
 * regular spins and holds the awaiter until that update ends.
 */
using TelmeRia.Core;
using TelmeRia.Slot.Components;
using Monosyne.Scene.V3;
using Slots.Common.Utils;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using TelmeRia.Slot.Slot.Slot223.Progressive.Quest;
using TelmeRia.Slot.SlotCommon.Slot223;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot223.Progressive
{
    internal class Slot223ProgressiveComponent : ListenerSlotComponent, IListener<Slot223Events.QuestChanged>, IListener<SlotEvents.ProgressiveBonusCompleted>, IRunnerComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly Slot223Config _slotConfig;

        private readonly IActivityEngineDetector _fsDetector = new FreeSpinsActivityEngineDetector();
        private GameQuestManager _questManager;
        private AbstractNode _questsBg;

        public Slot223ProgressiveComponent(IGameStateMachine<SpinResponse> stateMachine, Slot223Config slotConfig)
        {
            _stateMachine = stateMachine;
            _slotConfig = slotConfig;
        }

        public override void Initialize()
        {
            base.Initialize();
            _questsBg = MachineEnvironment.SlotScene.FindById<AbstractNode>("challenge_bg");
            var questLeft = MachineEnvironment.SlotScene.FindById<AbstractNode>("challenge_feature_left");
            var questRight = MachineEnvironment.SlotScene.FindById<AbstractNode>("challenge_feature_right");
            _questManager = new GameQuestManager(_slotConfig, MachineEnvironment.EventAggregator, MachineEnvironment.Game.FramePulse, MachineEnvironment.SlotScene, questLeft, questRight);
             // Quest info is loaded from the start response before Init, so Init sees the resumed
             // state.
             _questManager.InitQuestInfo(StartGameResponse);
            _questManager.Init(StartGameResponse.IsScatter || StartGameResponse.FreeSpins.Count > 0);
        }

        public void Handle(Slot223Events.QuestChanged e)
        {
            // Posting "default" first resets the background before the target state; free-spin
            // start and end follow the same two-step order.
            _questsBg.PostStateMachineEvent("default");
            // Outside free spins the state comes from the regular-game array by the event's quest
            // index; during free spins it comes from the super-free-spins array by game stage.
            if (!_fsDetector.IsActive(null, LastResponse, PreviousResponse))
            {
                _questsBg.PostStateMachineEvent(_slotConfig.Slot.RegularGameQuestBgStates[e.QuestIndex]);
                return;
            }
            _questsBg.PostStateMachineEvent(GetSuperFsBgState());
        }

        public void Handle(SlotEvents.ProgressiveBonusCompleted e)
        {
            _questManager.UpdateQuestInfo(CurrentResponse);
            // A finished progressive bonus always returns the manager to regular mode.
            _questManager.Init(false);
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Unsubscribe removes these same handlers before calling base.Unsubscribe.
            _stateMachine.GetStopToBeginFreeSpin().Triggered += OnFreeSpinsStarted;
            _stateMachine.GetEndOfFreeSpins().Exited += OnFreeSpinsEnded;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetStopToBeginFreeSpin().Triggered -= OnFreeSpinsStarted;
            _stateMachine.GetEndOfFreeSpins().Exited -= OnFreeSpinsEnded;
            base.Unsubscribe();
        }

        private void OnFreeSpinsStarted(Monosyne.Events.Event e)
        {
            _questManager.UpdateQuestInfo(CurrentResponse);
            _questManager.Init(true);
            _questsBg.PostStateMachineEvent("default");
            _questsBg.PostStateMachineEvent(GetSuperFsBgState()); 
        }

        private void OnFreeSpinsEnded()
        {
            _questManager.UpdateQuestInfo(CurrentResponse);
            _questManager.Init(false);
            _questsBg.PostStateMachineEvent("default");
            _questsBg.PostStateMachineEvent(GetRegularFsBgState()); 
        }

        private string GetRegularFsBgState()
        {
            // The manager's current quest index must lie within RegularGameQuestBgStates.
            return _slotConfig.Slot.RegularGameQuestBgStates[_questManager.CurrentQuestIndex];
        }

        private string GetSuperFsBgState()
        {
            // The last response's game stage indexes the array, so a stage outside its bounds
            // throws.
            return _slotConfig.Slot.SuperFreeSpinsQuestBgStates[LastResponse.GameStage];
        }

        /// <summary>
        /// Callers cannot await an async void method, so the awaiter's AddRef/Release pair holds
        /// the caller until the update finishes. During free spins the method returns without
        /// touching the awaiter.
        /// </summary>
        public async void Run(Awaiter<bool> awaiter)
        {
            if(_fsDetector.IsActive(null, CurrentResponse, PreviousResponse))
                return;
            // Quest info is refreshed synchronously, before the awaiter is taken.
            _questManager.UpdateQuestInfo(CurrentResponse);
            awaiter.AddRef();
            await _questManager.UpdateAsync(CurrentResponse);
            awaiter.Release();
        }
    }
}
