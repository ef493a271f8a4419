/*
 * Plays a named welcome sound once, on the first entry into the init-game state, unless that
 * starting response has free spins. Initialize looks the sound up in the sound scene and Subscribe
 * attaches the handler. The handler detaches itself on its first call, so later init entries stay
 * silent. Unsubscribe also detaches it for the case where the state was never entered.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;

using System;
using Slots.Common.Utils.Machines;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Components;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;

namespace TelmeRia.Slot.Slot.Slot119
{
    public class Slot119WelcomeSoundComponent : SlotComponent
    {
        readonly string _soundName;

        readonly ISlotSceneProvider _slotSceneProvider;

        readonly IGameStateMachine<SpinResponse> _stateMachine;

        SoundPlayerNode _startSound;

        public Slot119WelcomeSoundComponent(string soundName, ISlotSceneProvider slotSceneProvider, IGameStateMachine<SpinResponse> stateMachine)
        {
            _soundName = soundName;
            _slotSceneProvider = slotSceneProvider;
            _stateMachine = stateMachine;
        }

        public override void Initialize()
        {
            base.Initialize();
            // OnGameStart checks this for null, so a missing sound only skips playback.
            _startSound = _slotSceneProvider.SoundScene.FindSound(_soundName);
		}

        public override void Subscribe()
        {
            base.Subscribe();
            _stateMachine.GetInitGame().ParamedEntered += OnGameStart;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetInitGame().ParamedEntered -= OnGameStart;
            base.Unsubscribe();
        }

        void OnGameStart(SpinResponse current, SpinResponse previous)
        {
            // Detaching first makes the handler one-shot, even when no sound is played.
            _stateMachine.GetInitGame().ParamedEntered -= OnGameStart;

            if (_startSound != null && current.FreeSpins.Count == 0)
                TelmeRia.Shared.Utils.PlaySound(_startSound);
        }
    }
}
