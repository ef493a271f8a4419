/*
 * Drives the character by posting state machine events to one child node, which is found by id
 * "character" when components are initialized. Move and Default post without waiting. Every other
 * method returns the event's task so the caller can await the animation. Several event names are
 * built with a number or a random suffix.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot310.Map.UiControls.Character
{
    /// <summary>
    /// The character walking the slot 310 map: its animations are the states of its scene node, named as the map's
    /// sound control names the character's sounds (Move_{direction}_Repeat, Idle_{id}, Reaction_..., Lose_...).
    /// </summary>
    [NotUniquePerMoment(1)]
    [SceneResource("game310/slot/tilemap/character.object")]
    public class Slot310CharacterUiControl : UiControl
    {
        private const string ReactionWin1 = "Reaction_Win_1";
        private const string Reveal0 = "Reveal_0";

        /// <summary>
        /// Null until InitializeComponents runs, so none of the methods here should be called
        /// before then.
        /// </summary>
        protected ControlNode _character;

        public Slot310CharacterUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public void Move(string direction)
        {
            // For example, direction "Left" posts "Move_Left_Repeat"; the direction is inserted
            // exactly as given.
            _character.PostStateMachineEvent($"Move_{direction}_Repeat");
        }

        public void Default()
        {
            _character.PostStateMachineEvent("default");
        }

        public Task IdleAsync(int id, CancellationToken token)
        {
            return _character.PostStateMachineEventAsync($"Idle_{id}", token);
        }

        public Task WinAsync(CancellationToken token)
        {
            return _character.PostStateMachineEventAsync("Reaction_Win_0", token);
        }

        public Task WinAfterDigAsync(CancellationToken token)
        {
            // Builds "Reaction_Win_1_" followed by the value of RandomUtils.Next(0, 1).
            return _character.PostStateMachineEventAsync($"{ReactionWin1}_{RandomUtils.Next(0, 1)}", token);
        }

        public async Task DigAsync(CancellationToken token)
        {
            // The two reveal events run one after the other. Reveal_1 is posted only after the
            // first event's task completes, and not at all if that task is cancelled or throws.
            await _character.PostStateMachineEventAsync($"{Reveal0}_{RandomUtils.Next(0, 1)}", token);
            await _character.PostStateMachineEventAsync("Reveal_1", token);
        }

        public Task LoseAfterDigAsync(CancellationToken token)
        {
            return _character.PostStateMachineEventAsync("Reaction_Lose_1", token);
        }

        public Task WinNothingAsync(int id, CancellationToken token)
        {
            return _character.PostStateMachineEventAsync($"Reaction_Blank_{id}", token);
        }

        public Task OutOfBoundAsync(string animation, CancellationToken token)
        {
            // The event name comes from the caller unchanged.
            return _character.PostStateMachineEventAsync(animation, token);
        }

        public Task LoseOutAsync(CancellationToken token)
        {
            return _character.PostStateMachineEventAsync("Lose_Out", token);
        }

        public Task LoseResetAsync(CancellationToken token)
        {
            return _character.PostStateMachineEventAsync("Lose_Reset", token);
        }

        protected override void InitializeComponents()
        {
            _character = _sceneObject.FindById<ControlNode>("character");
            base.InitializeComponents();
        }
    }
}
