/*
 * Wraps a tooltip scene node whose visibility is driven by a state machine. Show and Hide forward
 * to wrappers that send the "show" or "hide" event to the tooltipMilestone node, and SetLeftPoints
 * writes text into its textPoints child. Both nodes are assigned only in InitializeComponents, so
 * these calls need it to have run first.
 */
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Crafting.Milestones
{
    [NotUniquePerMoment(8)]
    [SceneResource("Crafting/MainPage/tooltip.object")]
    public class CraftingMilestoneTooltipUiControl : UiControl
    {
		public static class States
		{
			public const string Default = "default";
			public const string Show = "show";
			public const string Hide = "hide";
		}

        protected ControlNode _tooltipMilestone;
        protected BitmapTextNode _textPoints;

        public CraftingMilestoneTooltipUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public void Show()
        {
            TooltipMilestone_Show();
        }

        public void Hide()
        {
            TooltipMilestone_Hide();
        }

        public void SetLeftPoints(string points)
        {
            // Replaces the whole text with the caller's string and applies no formatting here.
            _textPoints.TextRenderer.Text = points;
        }

		public void TooltipMilestone_Default()
		{
			this._tooltipMilestone.StateMachine.SendEvent("default");
		}
		public void TooltipMilestone_Show()
		{
			this._tooltipMilestone.StateMachine.SendEvent("show");
		}
		public void TooltipMilestone_Hide()
		{
			this._tooltipMilestone.StateMachine.SendEvent("hide");
		}

        protected override void InitializeComponents()
        {
            // textPoints is searched under tooltipMilestone, so that node has to be found first.
            this._tooltipMilestone = this._sceneObject.FindById<ControlNode>("tooltipMilestone");
            this._textPoints = this._tooltipMilestone.FindById<BitmapTextNode>("textPoints");
            base.InitializeComponents();
        }
    }
}
