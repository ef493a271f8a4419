/*
 * Shows the player's gems balance, holds a gems icon, and offers a buy-gems button whose clicks
 * and enabled state are exposed to callers. InitializeComponents finds the nodes by id and then
 * calls the base. The buy button is found inside _buyGemsStates, whose state machine takes ShowBtn
 * and HideBtn. The button's own state machine takes Up and Disabled.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Controllers;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene;
using Slots.Common.Screen;
using System;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Fsm.Extensions;
using Slots.Common.Scene.Resources;
using Monosyne.Ext;
using Monosyne.Fsm;

namespace ZALVETIA.Common.UI.UserInterface.Common
{
    [SceneResource("Common/GemsBalance/gemsArea.object")]
    public class GemsAreaUiControl : UiControl
    {
        public static class States
        {
            public const string ShowBtn = "showBtn";
            public const string HideBtn = "hideBtn";
            public const string Up = "up";
            public const string Disabled = "disabled";
        }

        protected LinearLayoutGroupNode _gemsIconHolder;
        protected BitmapTextNode _gemsAmount;
        protected ControlNode _buyGemsStates;
        protected ContainerNode _buyGemsButtonTooltipHolder;
        protected ButtonNode _buyGemsBtn;

        /// <summary>
        /// Add and remove are forwarded straight to _buyGemsBtn.Clicked, so the button holds the
        /// subscribers. Subscribing while _buyGemsBtn is still null throws NullReferenceException.
        /// </summary>
        public event Action GemsStoreButtonClicked
        {
            add
            {
                _buyGemsBtn.Clicked += value;
            }

            remove
            {
                _buyGemsBtn.Clicked -= value;
            }
        }

        public ContainerNode BuyGemsButtonTooltipHolder
        {
            get
            {
                return _buyGemsButtonTooltipHolder;
            }
        }

        /// <summary>
        /// Compares against the literal "up", which is the same text as States.Up. Any other state,
        /// such as disabled, reads as not enabled.
        /// </summary>
        public bool IsBuyGemsButtonEnabled
        {
            get
            {
                return _buyGemsBtn.IsInState("up");
            }
        }

        public GemsAreaUiControl(AbstractNode rootNode) : base(rootNode)
        {

        }

        /// <summary>
        /// A null icon is ignored. Otherwise the icon becomes a layout child of _gemsIconHolder,
        /// and nothing here removes an icon added earlier.
        /// </summary>
        public void RenderGemsIcon(LayoutElementUiControlBase icon)
        {
            if (icon != null)
            {
                _gemsIconHolder.AddLayoutElementAsChild(icon);
            }
        }

        /// <summary>
        /// Takes a double, formats it with ToCommaSeparatedString, and writes it through the
        /// single-line text renderer of _gemsAmount.
        /// </summary>
        public void UpdateGemsBalance(double value)
        {
            _gemsAmount.TextLineRenderer.Text = value.ToCommaSeparatedString();
        }

        public void BuyGemsStates_ShowBtn()
        {
            _buyGemsStates.StateMachine.SendEvent(States.ShowBtn);
        }

        public void BuyGemsStates_HideBtn()
        {
            _buyGemsStates.StateMachine.SendEvent(States.HideBtn);
        }

        public void BuyGemsBtn_Up()
        {
            _buyGemsBtn.StateMachine.SendEvent(States.Up);
        }

        public void BuyGemsBtn_Disabled()
        {
            _buyGemsBtn.StateMachine.SendEvent(States.Disabled);
        }

        /// <summary>
        /// _buyGemsStates is assigned before _buyGemsBtn because the button is searched for inside
        /// it. The tooltip holder id starts with a capital letter and is used exactly as written.
        /// </summary>
        protected override void InitializeComponents()
        {
            _gemsIconHolder = _sceneObject.FindById<LinearLayoutGroupNode>("gemsIconHolder");
            _gemsAmount = _sceneObject.FindById<BitmapTextNode>("gemsAmount");
            _buyGemsStates = _sceneObject.FindById<ControlNode>("buyGemsStates");
            _buyGemsButtonTooltipHolder = _sceneObject.FindById<ContainerNode>("BuyGemsButtonTooltipHolder");
            _buyGemsBtn = _buyGemsStates.FindById<ButtonNode>("buyGemsBtn");

            base.InitializeComponents();
        }
    }
}
