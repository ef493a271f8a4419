/*
 * Shows how many points remain until a milestone in a tooltip. SetLeftPoints writes the count as
 * text, and Show and Hide send intro and outro to the tooltip's state node. InitializeComponents
 * resolves that state node together with the text node inside it.
 */
namespace ZALVETIA.Common.UI.UserInterface.QuestCenter.BingePage
{
    using Monosyne.Ext;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;
    using SceneObject = Monosyne.Scene.V3.ControlNode;

    [NotUniquePerMoment(4)]
    [SceneResource("QuestCenter/BingePage/tooltipDelta.object")]
    public class QuestCenterMilestoneDeltaTooltipUiControl : UiControl
    {
        public static class States
        {
            public const string Intro = "intro";
            public const string Outro = "outro";
        }

        protected ControlNode                _tooltipMilestoneStates;

        protected BitmapTextNode             _pointsLeftTxt;

        public QuestCenterMilestoneDeltaTooltipUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public void SetLeftPoints(int pointsLeft)
        {
            // int.ToString gives plain digits with no grouping; for example, 1500 becomes "1500"
            // and -5 becomes "-5".
            _pointsLeftTxt.TextRenderer.Text = pointsLeft.ToString();
        }

        public void Show() => TooltipMilestoneStates_Intro();
        
        public void Hide() => TooltipMilestoneStates_Outro();


        public void TooltipMilestoneStates_Intro()
        {
            _tooltipMilestoneStates.StateMachine.SendEvent("intro");
        }

        public void TooltipMilestoneStates_Outro()
        {
            _tooltipMilestoneStates.StateMachine.SendEvent("outro");
        }

        protected override void InitializeComponents()
        {
            _tooltipMilestoneStates = _sceneObject.FindById<ControlNode>("tooltipMilestoneStates");
            // The text node is searched under the state node, so it must be found after that node.
            _pointsLeftTxt = _tooltipMilestoneStates.FindById<BitmapTextNode>("pointsLeftTxt");

            base.InitializeComponents();
        }
    }

}
