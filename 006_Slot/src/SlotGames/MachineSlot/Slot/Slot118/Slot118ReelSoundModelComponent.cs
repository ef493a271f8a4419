/*
 * Wraps the machine's regular and free-spin reel sound models in Slot118ReelSoundModel instances
 * that also carry per-icon anticipator sounds, and switches both models to a game zone's sounds as
 * the state machine enters the engine-switch state. ProcessEnvironment has to run before any
 * subscribed handler fires, because the handlers call SwitchSound on the two models it creates. An
 * entry through initialization or free-spin recovery switches to the active zone and sets a skip
 * flag, so the Entered handler that follows does not switch again. Any other entry switches to the
 * next zone.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Slot.Slot118.Transitions;
using Monosyne.Scene.V3;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot118
{
    internal class Slot118ReelSoundModelComponent : EnvironmentComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        protected readonly Slot118Config _customConfig;
        private readonly Slot118GameZoneManager _gameZoneManager;

        protected Slot118ReelSoundModel _freeSpinSoundModel;
        protected Slot118ReelSoundModel _regularSpinSoundModel;
        /// <summary>
        /// One dictionary per anticipation icon of the first game config, in that config's order.
        /// Each maps a reel index to the sound player of that icon's anticipator.
        /// </summary>
        protected List<Dictionary<int, SoundPlayerNode>> _anticipators;
        /// <summary>
        /// Set by the init/recovery transition handler. The next OnSwitchEngineEntered call clears
        /// it and returns without switching.
        /// </summary>
        private bool _skipSwitchSound;

        public Slot118ReelSoundModelComponent(IGameStateMachine<SpinResponse> stateMachine, Slot118Config customConfig, Slot118GameZoneManager gameZoneManager)
        {
            _stateMachine = stateMachine;
            _customConfig = customConfig;
            _gameZoneManager = gameZoneManager;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stateMachine.GetTransition<Slot118InitToSwitchEngine<SpinResponse>>(StateNames.SLOT_INIT_GAME, StateNames.SLOT_SWITCH_ENGINE_STATE).Triggered += OnInitToSwitchEngineTriggered;
            _stateMachine.GetTransition<Slot118FreeSpinRecoveryToSwitchEngine<SpinResponse>>(Slot118CoreStateNames.FREE_SPIN_RECOVERY, Slot118CoreStateNames.SWITCH_ENGINE).Triggered += OnInitToSwitchEngineTriggered;
            _stateMachine.GetResponseState(StateNames.SLOT_SWITCH_ENGINE_STATE).Entered += OnSwitchEngineEntered;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetTransition<Slot118InitToSwitchEngine<SpinResponse>>(StateNames.SLOT_INIT_GAME, StateNames.SLOT_SWITCH_ENGINE_STATE).Triggered -= OnInitToSwitchEngineTriggered;
            _stateMachine.GetTransition<Slot118FreeSpinRecoveryToSwitchEngine<SpinResponse>>(Slot118CoreStateNames.FREE_SPIN_RECOVERY, Slot118CoreStateNames.SWITCH_ENGINE).Triggered -= OnInitToSwitchEngineTriggered;
            _stateMachine.GetResponseState(StateNames.SLOT_SWITCH_ENGINE_STATE).Entered -= OnSwitchEngineEntered;
            base.Unsubscribe();
        }

        public override void ProcessEnvironment()
        {
            _anticipators = new List<Dictionary<int, SoundPlayerNode>>();
            var multiEngineSlotEnvironment = (MultiEngineMachineEnvironment)MachineEnvironment;
            var firstGameConfig = multiEngineSlotEnvironment.MultiGameConfigs.First();
            // The reel count comes from the first engine's params only, so each dictionary covers
            // just that engine's reels.
            var reelsCount = multiEngineSlotEnvironment.MultiSlotParams.Params[0].ReelCount;
            var slotScene = MachineEnvironment.SlotScene;

            for (var i = 0; i < firstGameConfig.AnticipationConfig.AnticipationIcons.Length; i++)
            {
                var icon = firstGameConfig.AnticipationConfig.AnticipationIcons[i];
                var sounds = new Dictionary<int, SoundPlayerNode>();
                for (var j = 0; j < reelsCount; j++)
                {
                    // The set index is the first icon of the first MixedAnticipationIcons set that
                    // contains the icon, and First throws if no set contains it. The node name
                    // depends only on that value, so every reel j gets the same node's sound
                    // player. For example, a set [5, 7] and icon 7 give "reel_0_anticipator_5" for
                    // all reels.
                    var setIndex = _customConfig.MixedAnticipationIcons.First(x => x.Contains(icon)).First();
                    var anticipatorNode = slotScene.BfSearch($"reel_0_anticipator_{setIndex}");
                    // A missing node leaves that icon's dictionary empty rather than failing.
                    if (anticipatorNode != null)
                    {
                        sounds[j] = anticipatorNode.FindByType<SoundPlayerNode>().First();
                    }
                }

                _anticipators.Add(sounds);
            }

            ((GameEnvironment)MachineEnvironment).RegularSpinSoundModel = _regularSpinSoundModel = new Slot118ReelSoundModel(((GameEnvironment)MachineEnvironment).RegularSpinSoundModel, _anticipators, MachineEnvironment.SoundsScene);
            ((GameEnvironment)MachineEnvironment).FreeSpinSoundModel = _freeSpinSoundModel = new Slot118ReelSoundModel(((GameEnvironment)MachineEnvironment).FreeSpinSoundModel, _anticipators, MachineEnvironment.SoundsScene);
        }

        private void OnInitToSwitchEngineTriggered(Monosyne.Events.Event obj)
        {
            // Uses ActiveGameZone here, whereas the Entered handler switches to NextGameZone.
            var nextGameZone = _gameZoneManager.ActiveGameZone;
            _freeSpinSoundModel.SwitchSound(nextGameZone);
            _regularSpinSoundModel.SwitchSound(nextGameZone);
            _skipSwitchSound = true;
        }
        private void OnSwitchEngineEntered()
        {
            if (_skipSwitchSound)
            {
                _skipSwitchSound = false;
                return;
            }
            var nextGameZone = _gameZoneManager.NextGameZone;
            _freeSpinSoundModel.SwitchSound(nextGameZone);
            _regularSpinSoundModel.SwitchSound(nextGameZone);
        }
    }
}
