/*
 * Controls the hatching gifts carousel icon by posting event strings to three state-machine nodes
 * found in the scene. scrollReadyFxStates runs a glow effect, hatchingGiftsBtn is the button, and
 * itemState, nested in the button, takes the item-kind events. ShowGlowAnimation and
 * HideGlowAnimation wrap the glow events with checks on the current state, so repeated calls do
 * not send the same event again. ScrollHolder exposes a container inside itemState so other code
 * can place content there. All node fields stay null until InitializeComponents has run.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Monosyne.Ext;
using ZALVETIA.Common.UI.UserInterface.UserCenter.CenterCarousel;

namespace ZALVETIA.Common.UI.UserInterface.HatchingGifts
{
    [SceneResource("BottomPanelCarousel/HatchingGifts/hatchingGifts.object", AsyncStates.ScenePreload)]
    public class HatchingGiftsCarouselIconUiControl : UiControl, IUserCenterCarouselIcon
    {

        public static class States
        {
            /// <summary>
            /// State of node: scrollReadyFxStates
            /// </summary>
            public const string Empty = "empty";

            /// <summary>
            /// State of node: scrollReadyFxStates
            /// </summary>
            public const string Intro = "intro";

            /// <summary>
            /// State of node: scrollReadyFxStates
            /// </summary>
            public const string Outro = "outro";

            /// <summary>
            /// State of node: hatchingGiftsBtn
            /// </summary>
            public const string Up = "up";

            /// <summary>
            /// State of node: itemState
            /// </summary>
            public const string Default = "default";

            /// <summary>
            /// State of node: itemState
            /// </summary>
            public const string NoScroll = "noScroll";

            /// <summary>
            /// State of node: itemState
            /// </summary>
            public const string HatchingScroll = "hatchingScroll";

            /// <summary>
            /// State of node: itemState
            /// </summary>
            public const string BonusScroll = "bonusScroll";

            /// <summary>
            /// State of node: itemState
            /// </summary>
            public const string Maintenance = "maintenance";
        }

        public HatchingGiftsCarouselIconUiControl(AbstractNode rootNode)
            : base(rootNode)
        {

        }

        public ContainerNode ScrollHolder
        {
            get { return _scrollHolder; }
        }

        public void ShowGlowAnimation()
        {
            // Intro is sent only from outro or empty. While already in intro, or in any other
            // state, the call does nothing. The literals match States.Outro and States.Empty.
            if (_scrollReadyFxStates.IsInState("outro") || _scrollReadyFxStates.IsInState("empty"))
                ScrollReadyFxStates_Intro();
        }

        public void HideGlowAnimation()
        {
            // Outro is sent only while in intro, so hiding twice, or hiding before the glow was
            // shown, leaves the state unchanged.
            if (_scrollReadyFxStates.IsInState("intro"))
                ScrollReadyFxStates_Outro();
        }


        public void ScrollReadyFxStates_Empty()
        {
            this._scrollReadyFxStates.StateMachine.SendEvent(States.Empty);
        }

        public void ScrollReadyFxStates_Intro()
        {
            this._scrollReadyFxStates.StateMachine.SendEvent(States.Intro);
        }

        public void ScrollReadyFxStates_Outro()
        {
            this._scrollReadyFxStates.StateMachine.SendEvent(States.Outro);
        }

        public void HatchingGiftsBtn_Up()
        {
            this._hatchingGiftsBtn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// The itemState methods send their event unconditionally, unlike the glow helpers above,
        /// so any guard against repeats is left to the state machine or the caller.
        /// </summary>
        public void ItemState_Default()
        {
            this._itemState.StateMachine.SendEvent(States.Default);
        }

        public void ItemState_NoScroll()
        {
            this._itemState.StateMachine.SendEvent(States.NoScroll);
        }

        public void ItemState_HatchingScroll()
        {
            this._itemState.StateMachine.SendEvent(States.HatchingScroll);
        }

        public void ItemState_BonusScroll()
        {
            this._itemState.StateMachine.SendEvent(States.BonusScroll);
        }

        public void ItemState_Maintenance()
        {
            this._itemState.StateMachine.SendEvent(States.Maintenance);
        }


        protected ControlNode _scrollReadyFxStates;
        protected ButtonNode _hatchingGiftsBtn;
        protected ControlNode _itemState;
        protected ContainerNode _scrollHolder;
        protected override void InitializeComponents()
        {
            _scrollReadyFxStates = _sceneObject.FindById<ControlNode>("scrollReadyFxStates");
            _hatchingGiftsBtn = _sceneObject.FindById<ButtonNode>("hatchingGiftsBtn");
            // Lookups are chained here. itemState is searched under hatchingGiftsBtn and
            // scrollHolder under itemState, so this order must be kept. Only scrollReadyFxStates
            // and hatchingGiftsBtn are searched from the scene root.
            _itemState = _hatchingGiftsBtn.FindById<ControlNode>("itemState");
            _scrollHolder = _itemState.FindById<ContainerNode>("scrollHolder");
            base.InitializeComponents();
            
        }
        
    }
}
