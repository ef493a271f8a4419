/*
 * A purchase page for extra picks. It shows the picks count, an optional coin reward and the
 * price, and takes a background image and benefit icons from callers. A buy click is re-raised as
 * BuyBtnClicked. Through IOddsHolderUiControl it exposes itself as Content and exposes the odds
 * disclosure holder. InitializeComponents binds every node under the "popup" node, and the setters
 * read those fields, so they need it to have run first. The page's result type is int.
 */
using System;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Slots.Common;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.StagesBase;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UI.UserInterface.OddsDisclosure;
using ZALVETIA.Common.UserInterface.BenefitIcons;
using System.Globalization;

namespace ZALVETIA.Common.UI.UserInterface.ExtraPicks
{
    [DynamicSceneResource("{XBlastPaymentPage}/PaymentPage/scene.object")]
    public class ExtraPicksPaymentPage : PopupV3Layout<int>, IExtraPicksPaymentPage, IOddsHolderUiControl
    {
        public event Action BuyBtnClicked;
        public UiControl Content => this;
        /// <summary>
        /// _oddsDisclosureHolder is a ControlNode returned as a ContainerNode.
        /// </summary>
        public ContainerNode OddsDisclosureHolder => _oddsDisclosureHolder;

        protected BoundsLayoutElementNode _popup;

        protected ControlNode _bgHolderStates;
        protected ButtonNode _closeBtn;
        protected ButtonNode _buyBtn;
        protected BitmapTextNode _coinsRewardTxt;
        protected BitmapTextNode _extraPicksTxt;
        protected ControlNode _benefitsIconsHolder;
        protected ControlNode _oddsDisclosureHolder;

        protected ContainerNode _bgHolder;
        protected BitmapTextNode _valueTxt;
        public ExtraPicksPaymentPage(ContainerNode node) : base(node)
        {

        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Subscribed with a lambda, so this handler cannot be removed by reference. A click
            // with no subscribers does nothing.
            _buyBtn.Clicked += ()=>BuyBtnClicked?.Invoke();
        }

        public void AddBenefitIcons(BenefitIconsUiControl benefitIcons)
        {
            _benefitsIconsHolder.AddChild(benefitIcons);
        }

        /// <summary>
        /// Zero or a negative value hides the coin label instead of showing it. For example, 0
        /// turns the label off, while 2500 turns it on and writes the value comma-separated. NaN
        /// fails the &lt;= 0 test, so it takes the shown branch.
        /// </summary>
        public void SetCoinsValue(double quantity)
        {
            if (quantity <= 0)
            {
                _coinsRewardTxt.Active = false;
                return;
            }
            _coinsRewardTxt.Active = true;
            _coinsRewardTxt.TextRenderer.Text = quantity.ToCommaSeparatedString();
        }

        /// <summary>
        /// Uses invariant culture and no grouping, unlike the coin label. For example, 4.99 becomes
        /// "4.99" and 1234.5 becomes "1234.5" whatever the user's locale.
        /// </summary>
        public void SetCost(double cost)
        {
            _valueTxt.TextRenderer.Text = cost.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Sets the renderer's Number instead of Text, so the renderer does the formatting.
        /// </summary>
        public void SetExtraPicksValue(int value)
        {
            _extraPicksTxt.TextRenderer.Number = value;
        }

        /// <summary>
        /// Switches to the HolderBg state first and then adds the image under _bgHolder. Every call
        /// adds one more child.
        /// </summary>
        public void SetBg(WebImageNode imageNode)
        {
            BgHolderStates_HolderBg();
            _bgHolder.AddChild(imageNode);
        }

        public static class States
        {
            public const string RegularBg = "regularBg";
            public const string HolderBg = "holderBg";
            public const string NoSoundHover = "noSoundHover";
            public const string YesSoundHover = "yesSoundHover";
            public const string Up = "up";
        }

        public void BgHolderStates_RegularBg()
        {
            _bgHolderStates.StateMachine.SendEvent(States.RegularBg);
        }

        public void BgHolderStates_HolderBg()
        {
            _bgHolderStates.StateMachine.SendEvent(States.HolderBg);
        }

        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.StateMachine.SendEvent(States.NoSoundHover);
        }

        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.StateMachine.SendEvent(States.YesSoundHover);
        }

        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent(States.Up);
        }

        public void BuyBtn_Up()
        {
            _buyBtn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// The ids are looked up with these exact strings, including the capitalised "CloseBtn",
        /// "BuyBtn" and "OddsDisclosureHolder". _bgHolder and _valueTxt come last because they are
        /// searched for inside nodes bound above them.
        /// </summary>
        protected override void InitializeComponents()
        {
            _popup = _sceneObject.FindById<BoundsLayoutElementNode>("popup");

            _bgHolderStates = _popup.FindById<ControlNode>("bgHolderStates");
            _closeBtn = _popup.FindById<ButtonNode>("CloseBtn");
            _buyBtn = _popup.FindById<ButtonNode>("BuyBtn");
            _coinsRewardTxt = _popup.FindById<BitmapTextNode>("coinsRewardTxt");
            _extraPicksTxt = _popup.FindById<BitmapTextNode>("extraPicksTxt");
            _benefitsIconsHolder = _popup.FindById<ControlNode>("benefitsIconsHolder");
            _oddsDisclosureHolder = _popup.FindById<ControlNode>("OddsDisclosureHolder");

            _bgHolder = _bgHolderStates.FindById<ContainerNode>("bgHolder");
            _valueTxt = _buyBtn.FindById<BitmapTextNode>("valueTxt");

            base.InitializeComponents();
        }
    }
}
