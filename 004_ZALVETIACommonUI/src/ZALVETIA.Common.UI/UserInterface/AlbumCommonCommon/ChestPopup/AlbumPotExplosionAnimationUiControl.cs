/*
 * Spares explosion animation control. It switches a state machine between default and anim.
 * Through an event filter, it raises ExplosionAnimationOnMiddle when the outer animation node
 * receives "flashAnimEvent".
 */
using System;
using Monosyne.Scene.V3;
using Monosyne.Fsm;
using Monosyne.Events.Filters;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.ChestPopup
{
    [DynamicSceneResource("{RomanRiddle}/PotPopup/sparesAnimation.object")]
    public class AlbumPotExplosionAnimationUiControl : UiControl
    {
        /// <summary>
        /// Has no default handler, so it is raised with a null-conditional call.
        /// </summary>
        public event Action ExplosionAnimationOnMiddle;
        protected ControlNode _sparesAnimationStates;

        protected ContainerNode _sparesOuterAnimation;
        
        public AlbumPotExplosionAnimationUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            // Clears every filter first, so this filter is the only one left on the node, whether
            // it was set in the scene or added by an earlier initialization.
            _sparesOuterAnimation.EventFilters.Clear();
            // The handler reads the event at fire time, so subscribers added after initialization
            // are still notified.
            _sparesOuterAnimation.EventFilters.Add(new EventFilterByEventName("flashAnimEvent",
                    () => { ExplosionAnimationOnMiddle?.Invoke(); }));
            base.OnInitialize();
        }

        public void SparesAnimationStates_Default() { _sparesAnimationStates.StateMachine.SendEvent(States.Default); }
        public void SparesAnimationStates_Anim() { _sparesAnimationStates.StateMachine.SendEvent(States.Anim); }

        protected override void InitializeComponents()
        {
             _sparesAnimationStates = _sceneObject.FindById<ControlNode>("sparesAnimationStates");
            // Found inside sparesAnimationStates, so that node must be looked up first.
            _sparesOuterAnimation = _sparesAnimationStates.FindById<ContainerNode>("sparesOuterAnimation");

            base.InitializeComponents();
        }

        public static class States
        {
            public const string Default = "default";
            public const string Anim = "anim";
        }
    }
}
