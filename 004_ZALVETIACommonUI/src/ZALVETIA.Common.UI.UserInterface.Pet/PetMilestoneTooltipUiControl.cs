/*
 * Fills and toggles a milestone tooltip. InitializeComponents finds a tooltipStates node and three
 * text nodes inside it. Write-only properties format values into those texts, and Show and Hide
 * send the matching events to the tooltip's state machine.
 */
using System;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using Monosyne.Fsm;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;
namespace ZALVETIA.Common.UI.UserInterface.Pet
{
    [DynamicSceneResource("PetCommon/ProgressBar/{coins}.object")]
    public class PetMilestoneTooltipUiControl : UiControl
    {
        protected ControlNode _tooltipStates;
        protected BitmapTextNode _pointsText;
        protected BitmapTextNode _amountText;
        protected BitmapTextNode _timerText;

        /// <summary>
        /// Has no getter; the value is pushed into the text renderer as a number rather than kept
        /// in the control.
        /// </summary>
        public int RequiredPoints
        {
            set
            {
                _pointsText.TextRenderer.Number = value;
            }
        }

        /// <summary>
        /// Formatted with ToShortenedString, so the text may differ from the full value.
        /// </summary>
        public double RewardAmount
        {
            set
            {
                _amountText.TextRenderer.Text = value.ToShortenedString();
            }
        }

        /// <summary>
        /// Rendered with ToTimeString; nothing here refreshes it, so the text changes only when the
        /// property is set again.
        /// </summary>
        public TimeSpan PromotionTimeSpan
        {
            set
            {
	            _timerText.TextRenderer.Text = value.ToTimeString();
            }
        }
        
        public PetMilestoneTooltipUiControl(AbstractNode rootNode) 
            : base(rootNode)
        {

        }

        public void Show()
        {
	        TooltipStates_Show();
        }

        public void Hide()
        {
	        TooltipStates_Hide();
        }

        #region private StateManagers

        public static class States
        {
            public const string Init = "init";
            public const string Show = "show";
            public const string Hide = "hide";
        }

        /// <summary>
        /// Neither Show nor Hide sends "init"; only a direct call to this helper does.
        /// </summary>
        public void TooltipStates_Init()
        {
            _tooltipStates.StateMachine.SendEvent("init");
        }
        
        public void TooltipStates_Show()
        {
            _tooltipStates.StateMachine.SendEvent("show");
        }
        
        public void TooltipStates_Hide()
        {
            _tooltipStates.StateMachine.SendEvent("hide");
        }
        #endregion

        #region InitializeComponents

        /// <summary>
        /// All three text nodes are searched inside _tooltipStates, so that lookup must come first.
        /// </summary>
        protected override void InitializeComponents()
        {
            _tooltipStates = _sceneObject.FindById<ControlNode>("tooltipStates");
            _pointsText = _tooltipStates.FindById<BitmapTextNode>("pointsText");
            _amountText = _tooltipStates.FindById<BitmapTextNode>("amountText");
            _timerText = _tooltipStates.FindById<BitmapTextNode>("timerText");
            base.InitializeComponents();
        }
        #endregion
    }
}
