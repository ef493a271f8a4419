/*
 * Adjusts sounds when a respin starts and ends. On start, the respin sound node is sent
 * "sound_play". Then the free-spins background is stopped during auto spins, or sent
 * "without_sound_fs" during free spins. On end, "default" is sent to the respin node, and the
 * background is either played again or sent "default" and then "show". Both scene nodes are looked
 * up on first use and cached.
 */
using System.Linq;
using TelmeRia.Core.EventArgs.ReSpins;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Start = TelmeRia.Core.EventArgs.ReSpins.Start;
using End = TelmeRia.Core.EventArgs.ReSpins.End;

namespace TelmeRia.Slot.Slot.Slot86
{
    public class Slot86SoundComponent : SlotComponent, IListener<Start>, IListener<End>
    {
        private readonly SlotStateListenerComponent _stateListener;
        private readonly IEventAggregator _eventAggregator;
        private readonly System.Lazy<ControlNode> _reSpinSound;
        private readonly System.Lazy<SoundPlayerNode> _freeSpinsBg;

        public Slot86SoundComponent(SlotStateListenerComponent stateListener, ISlotSceneProvider sceneProvider, IEventAggregator eventAggregator)
        {
            this._stateListener = stateListener;
            this._eventAggregator = eventAggregator;
            // Lazy looks up the node once, on the first Value access, so the slot scene must be
            // loaded before the first respin event.
            this._reSpinSound = new System.Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("respin_sound"));
            // A missing "fs_bg" node or player yields null, and every later background call is
            // skipped through the null-conditional operator. That null is cached for the
            // component's lifetime.
            this._freeSpinsBg = new System.Lazy<SoundPlayerNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("fs_bg")?.FindByType<SoundPlayerNode>().FirstOrDefault());
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Registers for both respin Start and respin End events, since this class implements
            // both listener interfaces.
            _eventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            _eventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        public async void Handle(Start message)
        {
            // The sound changes wait until the start message's awaiter completes. Because the
            // handler is async void, the sender does not wait for them.
            await message.Awaiter.Task;
            
            SetReSpinSoundState("sound_play");

            // Auto spins are checked before free spins, so when both flags are set only the
            // auto-spin branch runs.
            if (_stateListener.IsAutoSpins)
            {
                _freeSpinsBg.Value?.Stop();
            }
            else if (_stateListener.IsFreeSpins)
            {
                _freeSpinsBg.Value?.PostStateMachineEvent("without_sound_fs");
            }
        }

        public void Handle(End message)
        {
            SetReSpinSoundState("default");
            
            if (_stateListener.IsAutoSpins)
            {
                _freeSpinsBg.Value?.Play();
            }
            else if (_stateListener.IsFreeSpins)
            {
                // "default" is posted before "show", so the background's state machine is reset
                // first and then shown.
                _freeSpinsBg.Value?.PostStateMachineEvent("default");
                _freeSpinsBg.Value?.PostStateMachineEvent("show");
            }
        }

        private void SetReSpinSoundState(string state)
        {
            // The event is posted only when the node has a state machine. The node itself must
            // exist, since Value is dereferenced directly.
            if (_reSpinSound.Value.StateMachine != null)
            {
                _reSpinSound.Value.PostStateMachineEvent(state);
            }
        }
    }
}
