/*
 * Shows or hides the slots-are-full notice on the hatching gifts carousel by posting hide and show
 * events to the slotsAreFullStates node, which InitializeComponents finds.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.HatchingGifts
{
    [SceneResource("BottomPanelCarousel/HatchingGifts/slotsAreFull.object", AsyncStates.ScenePreload)]
    public class HatchingGiftsCarouselSlotsFullUiControl : UiControl
    {

        public static class States
        {
            /// <summary>
            /// State of node: slotsAreFullStates
            /// </summary>
            public const string Hide = "hide";

            /// <summary>
            /// State of node: slotsAreFullStates
            /// </summary>
            public const string Show = "show";
        }

        public HatchingGiftsCarouselSlotsFullUiControl(AbstractNode rootNode)
            : base(rootNode)
        {

        }

        public void Show()
        {
            // Show acts only from the hide state. If the node is already showing, or is in any
            // other state, nothing is sent.
            if (_slotsAreFullStates.IsInState("hide"))
                SlotsAreFullStates_Show();
        }

        public void Hide()
        {
            // Hide mirrors Show: the hide event is sent only from the show state.
            if (_slotsAreFullStates.IsInState("show"))
                SlotsAreFullStates_Hide();
        }

        public void SlotsAreFullStates_Hide()
        {
            // The raw methods post their event without any state check, unlike Show and Hide.
            this._slotsAreFullStates.StateMachine.SendEvent(States.Hide);
        }

        public void SlotsAreFullStates_Show()
        {
            this._slotsAreFullStates.StateMachine.SendEvent(States.Show);
        }


        protected ControlNode _slotsAreFullStates;
        protected override void InitializeComponents()
        {
            _slotsAreFullStates = _sceneObject.FindById<ControlNode>("slotsAreFullStates");
            base.InitializeComponents();
            
        }
        
    }
}
