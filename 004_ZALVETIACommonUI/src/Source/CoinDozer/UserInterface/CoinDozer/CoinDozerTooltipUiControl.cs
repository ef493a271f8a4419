/*
 * Shows a reward tooltip that switches between a coin layout and an item layout and plays default,
 * intro and outro states on its outer node. Node references are set only in InitializeComponents,
 * so every other method needs it to have run first.
 */
using JetBrains.Annotations;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.PaymentsV2;

namespace ZALVETIA.Common.UI.UserInterface.CoinDozer
{
    [NotUniquePerMoment(50)]
    [SceneResource("CoinDozer/CoinDozer/toolTip.object")]
    public class CoinDozerTooltipUiControl : UiControl
    {
        //Protected members

        protected ControlNode _toolTip;
        protected ContainerNode _intro;
        
        protected ControlNode _toolTipStates;
        protected BitmapTextNode _coinText;
        protected BitmapTextNode _skuName;
        protected LinearLayoutGroupNode _skuHolder;


        //Public constructors

        public CoinDozerTooltipUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }


        //Public methods
        
        public void SetRewardsIcon([NotNull] LayoutElementUiControlBase layoutElementUiControl)
        {
            // Clearing the holder first keeps a single icon in it, so repeated calls replace the
            // icon instead of stacking icons.
            _skuHolder.RemoveAllChildren();
            _skuHolder.AddLayoutElementAsChild(layoutElementUiControl);
        }

        /// <summary>
        /// This writes the local transform, so x and y are relative to the parent node, not world
        /// coordinates.
        /// </summary>
        public void SetPosition(float x, float y)
        {
            TransformModel.PositionX = x;
            TransformModel.PositionY = y;
        }
        
        public void SetRewardsDescription(SkuId skuId, string text)
        {
            // A zero SkuId means a plain coin reward: SetRewardsDescription(0, "500") switches to
            // the coin layout and writes the text there, while any other id switches to the item
            // layout and writes the item name field.
            if (skuId == 0)
            {
                ToolTipStates_Coin();
                _coinText.ChangeText(text);
            }
            else
            {
                ToolTipStates_Sku();
                _skuName.ChangeText(text);
            }
        }
        
        public void ToolTip_Default()
        {
            _toolTip.StateMachine.SendEvent(States.Default);
        }

        public void ToolTip_Intro()
        {
            _toolTip.StateMachine.SendEvent(States.Intro);
        }

        public void ToolTip_Outro()
        {
            _toolTip.StateMachine.SendEvent(States.Outro);
        }
        
        public void ToolTipStates_Coin()
        {
            _toolTipStates.StateMachine.SendEvent(States.Coin);
        }
        
        public void ToolTipStates_Sku()
        {
            _toolTipStates.StateMachine.SendEvent(States.Sku);
        }
        
        //Protected methods
        protected override void InitializeComponents()
        {
            // Each lookup searches inside the node found just before it (toolTip, then intro, then
            // toolTipStates), so this order must be kept.
            _toolTip = _sceneObject.FindById<ControlNode>("toolTip");
            _intro = _toolTip.FindById<ContainerNode>("intro");

            _toolTipStates = _intro.FindById<ControlNode>("toolTipStates");
            _coinText = _toolTipStates.FindById<BitmapTextNode>("coinText");
            _skuName = _toolTipStates.FindById<BitmapTextNode>("skuName");
            _skuHolder = _toolTipStates.FindById<LinearLayoutGroupNode>("skuHolder");
            
            base.InitializeComponents();
        }


        //Declaration section

        public static class States
        {
            /// <summary>
            /// These are the event names sent to the two state machines: Default, Intro and Outro
            /// go to the outer tooltip, and Coin and Sku go to the inner states node.
            /// </summary>
            public const string Default = "default";
            public const string Intro = "intro";
            public const string Outro = "outro";
            public const string Coin = "coin";
            public const string Sku = "sku";
        }
    }
}
