/*
 * Places jackpot and multiplier animations for Slot205 bug feature results onto reel cells and
 * controls the feature's sound nodes. Initialize must run first: it indexes every holder node
 * under each reel_anim container by reel and line, and it resolves the sound nodes.
 * GetReelAnimAction takes a pooled control, attaches it to the matching holder and records it.
 * StopAnimations later hides those recorded controls, detaches them and returns them to the pool.
 * Dispose clears the cell index and disposes both the pool and any controls still in use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.Utils;
using TelmeRia.Slot.Components.RandomFeature;
using Slots.Common.API.Model.Machine;
using TelmeRia.Slot.Slot.Slot205.Bugs.Animations.Jackpot;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot205.Bugs.Animations
{
    internal class Slot205ReelAnimationsController : IDisposable
    {
        private const string AnimHolderPattern = "holder_{0}";
        private const string ReelAnimPattern = "reel_anim_{0}";
        private const string FullStackSoundId = "full_stack_sound";
        private const string JackpotSoundId = "jackpot_sound";
        private const string RingSoundId = "ring_sound";
        private const string DropSoundId = "drop_sound";
        private const string MaxSoundId = "x10_sound";

        private readonly ContainerNode _scene;
        private readonly ContainerNode _sounds;
        private readonly Slot205ReelAnimationsPool _animationsPool;
        /// <summary>
        /// Reel and line are positions in the FindAllByPattern results, so cell numbering follows
        /// the order that method returns, not any number in the node names.
        /// </summary>
        private readonly List<Slot205ReelAnimObject> _reelAnimObjects = new List<Slot205ReelAnimObject>();
        /// <summary>
        /// Controls currently attached to holders; they stay listed until StopAnimations or
        /// Dispose.
        /// </summary>
        private readonly List<Slot205JackpotAnimationControl> _jackpotAnimations = new List<Slot205JackpotAnimationControl>();
        private readonly List<Slot205MultiplierAnimationControl> _multiplierAnimations = new List<Slot205MultiplierAnimationControl>();

        private ControlNode _maxSound;
        private ControlNode _ringSound;
        private ControlNode _dropSound;
        private ControlNode _jackpotSound;
        private SoundPlayerNode _fullStackSound;

        public Slot205ReelAnimationsController(ContainerNode scene, ContainerNode sounds, ISlotUiControlFactory controlFactory)
        {
            _scene = scene;
            _sounds = sounds;
            // Five only sets each stack's starting size; when a stack is empty, more controls are
            // created on demand.
            _animationsPool = new Slot205ReelAnimationsPool(controlFactory, 5);
        }

        public void Initialize()
        {
            // Outer index i becomes the reel and inner index j becomes the line, so the third
            // holder under the second container is cell (1, 2).
            List<ContainerNode> reelAnimNodes = _scene.FindAllByPattern<ContainerNode>(ReelAnimPattern);
            for (int i = 0; i < reelAnimNodes.Count; i++)
            {
                List<ControlNode> animHolderNodes = reelAnimNodes[i].FindAllByPattern<ControlNode>(AnimHolderPattern);
                for (int j = 0; j < animHolderNodes.Count; j++)
                {
                    _reelAnimObjects.Add(new Slot205ReelAnimObject(i, j, animHolderNodes[j]));
                }
            }

            _maxSound = _scene.FindById<ControlNode>(MaxSoundId);
            _ringSound = _scene.FindById<ControlNode>(RingSoundId);
            _dropSound = _scene.FindById<ControlNode>(DropSoundId);
            _jackpotSound = _scene.FindById<ControlNode>(JackpotSoundId);
            // This sound is taken from the separate sounds container and played directly, while
            // the other four are state-machine nodes driven by on/off events.
            _fullStackSound = _sounds.FindById<AbstractNode>(FullStackSoundId).GetSound();
        }

        public AbstractIntervalAction GetReelAnimAction(RandomFeatureTriggerInfo<IMultiWheelFeatureItem> resultItem, int multiplierValue)
        {
            int reel = resultItem.Reel;
            int line = resultItem.Line;
            // First throws InvalidOperationException when no holder matches the cell, for example
            // when Initialize has not run or the scene has no holder there.
            ControlNode anchor = _reelAnimObjects.First(x => x.Reel == reel && x.Line == line).Holder;

            if (resultItem.Feature.FeatureType == RandomFeatureType.JACKPOT)
            {
                // For jackpot results, multiplierValue is used as an index into BugColors, so it
                // must be a valid index there.
                string color = Slot205Constants.BugColors[multiplierValue];
                Slot205JackpotAnimationControl animation = _animationsPool.GetJackpotAnimation();
                _jackpotAnimations.Add(animation);
                anchor.AddChild(animation);

                return resultItem.Line == 3
                    ? animation.ShowJackpot(color)
                    : animation.ShowDefault(color);
            }
            else
            {
                Slot205MultiplierAnimationControl animation = _animationsPool.GetMultiplierAnimation();
                _multiplierAnimations.Add(animation);
                anchor.AddChild(animation);

                // Multiplier results show their value directly; the returned action is for the
                // caller to run.
                return animation.Show(multiplierValue);
            }
        }

        public void StopAnimations()
        {
            // Each control is hidden, detached from its holder when that holder is a
            // ContainerNode, and pushed back to the pool. The list is then cleared so the next
            // spin starts empty.
            _jackpotAnimations.ForEach(animation =>
            {
                animation.Hide();
                (animation.Parent as ContainerNode)?.RemoveChild(animation);
                _animationsPool.FreeJackpotAnimation(animation);
            });
            _jackpotAnimations.Clear();

            _multiplierAnimations.ForEach(animation =>
            {
                animation.Hide();
                (animation.Parent as ContainerNode)?.RemoveChild(animation);
                _animationsPool.FreeMultiplierAnimation(animation);
            });
            _multiplierAnimations.Clear();
        }
        /// <summary>
        /// Sends off before on, so a node already on goes through a fresh off-to-on transition.
        /// </summary>
        public void RestartFlySound()
        {
            _dropSound.PostStateMachineEvent("off");
            _dropSound.PostStateMachineEvent("on");
        }

        public void RestartMaximizedSound()
        {
            _maxSound.PostStateMachineEvent("off");
            _maxSound.PostStateMachineEvent("on");
        }
        
        public void RestartJackpotSound()
        {
            _jackpotSound.PostStateMachineEvent("off");
            _jackpotSound.PostStateMachineEvent("on");
        }

        /// <summary>
        /// Unlike the restart methods, this posts a single event and can leave the ring sound on.
        /// </summary>
        public void EnableRingSound(bool enable)
        {
            _ringSound.PostStateMachineEvent(enable ? "on" : "off");
        }

        public void PlayFullStackSound()
        {
            _fullStackSound.Play();
        }

        /// <summary>
        /// Controls still in use are not in the pool, so they are disposed separately after the
        /// pool.
        /// </summary>
        public void Dispose()
        {
            _reelAnimObjects.Clear();

            _animationsPool.Dispose();

            _jackpotAnimations.ForEach(animation => animation.Dispose());
            _jackpotAnimations.Clear();

            _multiplierAnimations.ForEach(animation => animation.Dispose());
            _multiplierAnimations.Clear();
        }
    }
}
