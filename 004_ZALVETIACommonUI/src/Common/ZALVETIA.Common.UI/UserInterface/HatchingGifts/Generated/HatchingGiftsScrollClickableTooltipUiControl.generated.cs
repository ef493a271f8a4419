/*
 * Wraps a tooltip scene whose single animated node, scrollClickableTooltipStates, is resolved in
 * InitializeComponents. ShowTooltip and HideTooltip send its intro and outro events, and the four
 * wrappers send empty, intro, static or outro directly.
 */
using Monosyne.Scene.V3;
using Monosyne.Fsm;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;


namespace ZALVETIA.Common.UI.UserInterface.HatchingGifts
{
    [SceneResource("HatchingGifts/ScrollCenter/scrollClickableTooltip.object")]
    public class HatchingGiftsScrollClickableTooltipUiControl : UiControl 
    {
        public HatchingGiftsScrollClickableTooltipUiControl(AbstractNode rootNode) : base(rootNode)
        {

        }

        protected  ControlNode _scrollClickableTooltipStates;

        /// <summary>
        /// Showing is only an intro event. Nothing here checks the current state, so each call
        /// sends the event again.
        /// </summary>
        public void ShowTooltip() => 
            ScrollClickableTooltipStates_Intro();

        public void HideTooltip() => 
            ScrollClickableTooltipStates_Outro();

        public static class States
        {
            public const string Empty = "empty";
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
        }

        public void ScrollClickableTooltipStates_Empty() =>
            _scrollClickableTooltipStates.StateMachine.SendEvent(States.Empty);
        public void ScrollClickableTooltipStates_Intro() =>
            _scrollClickableTooltipStates.StateMachine.SendEvent(States.Intro);
        public void ScrollClickableTooltipStates_Static() =>
            _scrollClickableTooltipStates.StateMachine.SendEvent(States.Static);
        public void ScrollClickableTooltipStates_Outro() =>
            _scrollClickableTooltipStates.StateMachine.SendEvent(States.Outro);

        /// <summary>
        /// The one node field stays null until this runs, so any show, hide or state call made
        /// earlier dereferences null.
        /// </summary>
        protected override void InitializeComponents()
        {
            _scrollClickableTooltipStates = _sceneObject.FindById<ControlNode>("scrollClickableTooltipStates");

            base.InitializeComponents();
        }
    }
}
