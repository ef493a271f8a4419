/*
 * One level of the progress bar, backed by a node whose state machine is driven by named events.
 * Restore and Reset jump to a state. GetFillAction builds an action that optionally plays a sound
 * and then waits for the fill state.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System;

namespace TelmeRia.Slot.Slot.Slot154.BreakingTiles
{
    public class Slot154LevelItem : ILevelItem
    {
        protected readonly ControlNode _scene;
        private readonly SoundPlayerNode _sound;
        /// <summary>
        /// Virtual so a subclass can use a different fill state name.
        /// </summary>
        protected virtual string AnimState => "anim";

        public AbstractNode TargetHolder { get; }

        public int Index { get; }

        public Slot154LevelItem(ControlNode scene, SoundPlayerNode sound, int index, AbstractNode targetHolder)
        {
            _scene = scene;
            _sound = sound;
            TargetHolder = targetHolder;

            Index = index;
        }

        public void Restore()
        {
            _scene.PostStateMachineEvent("restore");
        }

        public void Reset()
        {
            _scene.PostStateMachineEvent("default");
        }

        public AbstractIntervalAction GetFillAction(int offset)
        {
            AbstractIntervalAction soundAction;
            
            // Only the item filled with offset 0 plays the sound; the others get a zero-length
            // action, so every item still returns the same two-step sequence.
            if (offset != 0)
            {
                soundAction = new EmptyIntervalAction(0f);
            }
            else
            {
                soundAction = new FuncIntervalAction(() => _sound.Play());
            }

            var fillAction = _scene.PostStateMachineEventAndWait(AnimState, 0);

            // The sound starts before the fill animation is posted and awaited.
            return new SequenceInterval(
                soundAction,
                fillAction);
        }
    }
}
