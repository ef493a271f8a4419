/*
 * Shows and hides the tooltip for the buy-gems button through a single state machine with the
 * events empty, intro, static and outro. ShowTooltip and HideTooltip check the current state
 * first, so repeated calls neither restart the intro nor replay the outro.
 */
using Monosyne.Fsm.Extensions;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using Monosyne.Fsm;

namespace ZALVETIA.Common.UI.UserInterface.Common
{
    [SceneResource("Common/GemsBalance/buyGemsButtonTooltip.object")]
    public class GemsBuyButtonTooltipUiControl : UiControl
    {
        public static class States
        {
            public const string Empty = "empty";
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
        }

        protected ControlNode _buyGemsTooltipStates;

        /// <summary>
        /// True while the machine is in intro or static, so empty and outro count as hidden. The
        /// literals match States.Intro and States.Static.
        /// </summary>
        private bool IsBuyGemsTooltipShown
        {
            get
            {
                return _buyGemsTooltipStates.IsInState("intro") || _buyGemsTooltipStates.IsInState("static");
            }
        }

        public GemsBuyButtonTooltipUiControl(AbstractNode rootNode) : base(rootNode)
        {

        }

        /// <summary>
        /// Sends Intro only from a hidden state, for example from empty. If the machine is already
        /// in intro or static, the call does nothing.
        /// </summary>
        public void ShowTooltip()
        {
            if (!IsBuyGemsTooltipShown)
            {
                BuyGemsTooltipStates_Intro();
            }
        }

        /// <summary>
        /// Sends Outro only while the tooltip is shown. If the machine is in empty or outro, the
        /// call does nothing.
        /// </summary>
        public void HideTooltip()
        {
            if (IsBuyGemsTooltipShown)
            {
                BuyGemsTooltipStates_Outro();
            }
        }

        public void BuyGemsTooltipStates_Empty()
        {
            _buyGemsTooltipStates.StateMachine.SendEvent(States.Empty);
        }

        public void BuyGemsTooltipStates_Intro()
        {
            _buyGemsTooltipStates.StateMachine.SendEvent(States.Intro);
        }

        public void BuyGemsTooltipStates_Static()
        {
            _buyGemsTooltipStates.StateMachine.SendEvent(States.Static);
        }

        public void BuyGemsTooltipStates_Outro()
        {
            _buyGemsTooltipStates.StateMachine.SendEvent(States.Outro);
        }

        protected override void InitializeComponents()
        {
            _buyGemsTooltipStates = _sceneObject.FindById<ControlNode>("buyGemsTooltipStates");

            base.InitializeComponents();
        }
    }
}
