/*
 * Plays a dust animation on a named scene container as a reels effect. The container is looked up
 * once in Initialize, so GetEffectAction needs Initialize to have run first.
 */
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Components.ReelsEffects
{
    public class DustEffectComponent : SlotComponent, IReelsEffect
    {
        private readonly string _dustEffectContainerName;
        private ControlNode _dustContainer;

        public DustEffectComponent( string dustEffectContainerName )
        {
            _dustEffectContainerName = dustEffectContainerName;
        }

        public override void Initialize()
        {
            base.Initialize();

            _dustContainer = MachineEnvironment.SlotScene.FindById<ControlNode>( _dustEffectContainerName );
        }

        public AbstractIntervalAction GetEffectAction()
        {
            // The sequence posts hide, then anim, then hide, waiting on each in turn, so the dust
            // is hidden both before and after the animation.
            return new SequenceInterval( new AbstractIntervalAction[] { _dustContainer.PostStateMachineEventAndWait( "hide", 0 ),
                                         _dustContainer.PostStateMachineEventAndWait( "anim", 0 ),
                                         _dustContainer.PostStateMachineEventAndWait( "hide", 0 ) } );
        }
    }
}
