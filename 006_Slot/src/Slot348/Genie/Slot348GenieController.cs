/*
 * Drives the genie and lamp animations by posting named state-machine events to one scene control
 * node, and plays or stops a lamp sound. The node and sound are looked up lazily on first use, so
 * the scene must be loaded before any method is called. The Async methods return tasks that finish
 * with the posted event and honour the token. The other methods post their event and return at
 * once. Prize reveal starts the sound looping; lamp wild award, genie appear and re-spin trigger
 * stop it before posting.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;


namespace TelmeRia.Slot.Slot.Slot348.Genie
{
    public class Slot348GenieController
    {
        /// <summary>
        /// Scene id of the control node that receives every state-machine event below.
        /// </summary>
        private const string GenieNodeId = "Jinny";

        private const string LampMoveSound = "lamp_move_sound";

        private const string LampSpin = "lamp_spin";
        private const string LampRevealPrize = "lamp_spin_11";

        private const string LampAwardWild = "lamp_wild";

        private const string GenieAppear = "show_0";
        private const string GenieAwardScat = "show_scat";
        private const string GenieAwardWild = "show_wild";
        private const string GenieAwardSocialJackpot = "award_sjp";
        private const string GenieHide = "hide";

        private const string GenieIdle = "idle_1";
        private const string LampIdle = "idle_0";

        private readonly Lazy<ControlNode> _genieControlNode;
        private readonly Lazy<SoundPlayerNode> _lampSoundNode;

        public Slot348GenieController(ISlotSceneProvider sceneProvider)
        {
            // Lazy defers FindById until the first call, then reuses the found node for this
            // controller's lifetime.
            _genieControlNode = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>(GenieNodeId));
            _lampSoundNode = new Lazy<SoundPlayerNode>(() => sceneProvider.SlotScene.FindById<AbstractNode>(LampMoveSound).ExtractSound());
        }


        public Task OnRegularWildsWinAnimAsync(CancellationToken token)
        {
            _lampSoundNode.Value.Stop();
            // The sound is stopped first, so the looping reveal sound does not run into the wild
            // award.
            return _genieControlNode.Value.PostStateMachineEventSafeAsync(LampAwardWild, token).WithCancellation(token);
        }


        public void OnPrizeRevealAnim()
        {
            _genieControlNode.Value.PostStateMachineEvent(LampRevealPrize);
            // Looping is set before Play, so the sound keeps repeating until one of the stopping
            // methods calls Stop.
            _lampSoundNode.Value.Player.Looping = true;
            _lampSoundNode.Value.Play();
        }

        public void OnFreeSpinWildsWinAnim()
        {
            // Unlike the lamp wild award, this does not stop the lamp sound.
            _genieControlNode.Value.PostStateMachineEvent(GenieAwardWild);
        }

        public Task OnSocialJackpotAwardAsync(CancellationToken token)
        {
            return _genieControlNode.Value.PostStateMachineEventSafeAsync(GenieAwardSocialJackpot, token).WithCancellation(token);
        }

        public void OnRegularSpinAnim()
        {
            _genieControlNode.Value.PostStateMachineEvent(LampSpin);
        }

        public Task OnGenieAppearAsync(CancellationToken token)
        {
            _lampSoundNode.Value.Stop();
            return _genieControlNode.Value.PostStateMachineEventSafeAsync(GenieAppear, token).WithCancellation(token);
        }

        public Task OnReSpinTriggerAnimAsync(CancellationToken token)
        {
            _lampSoundNode.Value.Stop();
            return _genieControlNode.Value.PostStateMachineEventSafeAsync(GenieAwardScat, token).WithCancellation(token);
        }

        public void OnIdleGenie()
        {
            _genieControlNode.Value.PostStateMachineEvent(GenieIdle);
        }

        public void OnFeaturesEnd()
        {
            _genieControlNode.Value.PostStateMachineEvent(GenieHide);
        }
        
        public void OnIdleLamp()
        {
            _genieControlNode.Value.PostStateMachineEvent(LampIdle);
        }
    }
}
