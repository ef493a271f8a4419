/*
 * Plays the chest spares (explosion) animation and tells listeners when it reaches its middle.
 * InitializeComponents finds the state machine node and, under it, the outer animation container.
 * OnInitialize attaches a filter to that container that raises ExplosionAnimationOnMiddle whenever
 * a flashAnimEvent passes through it. Callers start the animation with SparesAnimationStates_Anim
 * and return to the default state with SparesAnimationStates_Default.
 */
using System;
using Monosyne.Events.Filters;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.ChestPopup
{
    #region Resource Settings
    [SceneResource("GenericAlbum/ChestPopup/sparesAnimation.object")]
    #endregion

    #region class GenericAlbumChestExplosionAnimationUiControl


    public class GenericAlbumChestExplosionAnimationUiControl : UiControl
    {
        #region Fields
        protected ControlNode _sparesAnimationStates;
        protected ContainerNode _sparesOuterAnimation;

        #endregion

        #region Constructor

        /// <summary>
        /// Raised from the flashAnimEvent filter set up in OnInitialize; with no subscribers
        /// nothing happens.
        /// </summary>
        public event Action ExplosionAnimationOnMiddle;

        public GenericAlbumChestExplosionAnimationUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        #endregion

        #region Methods

        protected override void OnInitialize()
        {
            // Clearing first leaves this filter as the container's only one, so repeated
            // initialization cannot stack filters and raise the event several times per flash, and
            // any filters already on the container are dropped.
            _sparesOuterAnimation.EventFilters.Clear();
            _sparesOuterAnimation.EventFilters.Add(new EventFilterByEventName("flashAnimEvent", () =>
            {
                ExplosionAnimationOnMiddle?.Invoke();
            }));
            base.OnInitialize();
        }
        public void SparesAnimationStates_Default()
        {
            _sparesAnimationStates.StateMachine.SendEvent("default");
        }

        public void SparesAnimationStates_Anim()
        {	
            _sparesAnimationStates.StateMachine.SendEvent("anim");
        }
        #endregion


        #region AbstractUiControl members

        protected override void InitializeComponents()
        {
            _sparesAnimationStates = _sceneObject.FindById<ControlNode>("sparesAnimationStates");
            _sparesOuterAnimation = _sparesAnimationStates.FindById<ContainerNode>("sparesOuterAnimation");
            base.InitializeComponents();
        }


        #endregion
        #region Supporting classes
        public static class States
        {
            public const string Default = "default";
            public const string Anim = "anim";
        }

        #endregion
    }

    #endregion
}
