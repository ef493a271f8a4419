/*
 * Shows a purchase-confirmation popup whose result is a bool. It offers a coin amount for a price,
 * with one of three art variants picked at random. After the components are found, the caller must
 * pass the cost package to PostInitialize. That call picks the art, writes the price and amount
 * texts, and moves the coin icon to fit the amount text. Clicking the get-it button closes the
 * popup with true.
 */
using System;
using ZALVETIA.Common.Model.Utils;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.Scene.Resources;

// ReSharper disable once CheckNamespace
namespace ZALVETIA.Common.UserInterface.Popups
{
    [SceneResource("Popups/General/sceneAreYouSure.object")]
    public class AreYouSurePaymentPopup : PopupV3Layout<bool>
    {
        /// <summary>
        /// One Random shared by every instance of this popup, rather than a new one created each
        /// time the popup opens.
        /// </summary>
        private static readonly Random _random = new Random();

        /// <summary>
        /// Set only by PostInitialize; InitializeRandomArt reads its Cost and Amount, so it must
        /// not be null.
        /// </summary>
        private AreYouSureCoinsCostPackage _costPackage;

        protected ControlNode _areYouSure;
        protected ButtonNode _closeBtn;
        protected ButtonNode _getItButton;
        protected ControlNode _randomArt;
        protected BitmapTextNode _areYouSureCoinsContainer;
        protected ControlNode _valueCoin;
        protected BitmapTextNode _priceTxt;
        protected ControlNode _popup_bounds;
        protected BitmapTextNode _btnName;
        protected BitmapTextNode _descriptionTxt;

        public AreYouSurePaymentPopup(ContainerNode node) : base(node)
        {
        }

        /// <summary>
        /// Must run after InitializeComponents, because it writes to text nodes found there.
        /// </summary>
        public void PostInitialize(AreYouSureCoinsCostPackage costPackage)
        {
            _costPackage = costPackage;

            InitializeRandomArt();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Only the get-it button is wired here, and it gives the result true.
            _getItButton.Clicked += () => Close(true);
        }

        private void InitializeRandomArt()
        {
            // The upper bound is exclusive, so Next(0, 3) returns 0, 1 or 2, and each value picks
            // one art state.
            switch (_random.Next(0, 3))
            {
                case 0:
                    RandomArt_WouldnItBeAmazingToWin();
                    break;
                case 1:
                    RandomArt_ThisIsYourChance();
                    break;
                case 2:
                    RandomArt_WaitYouCanGet();
                    break;
            }

            // The first "$" is literal text and F2 keeps two decimals. For example, a Cost of 5
            // shows "for just $5.00", with the decimal separator of the current culture.
            _priceTxt.TextRenderer.Text = $"for just ${_costPackage.Cost:F2}";

            _areYouSureCoinsContainer.TextRenderer.Text = " " + _costPackage.Amount.ToCommaSeparatedString();
            // Called after the amount text is set, so that it works with the new text in the
            // container.
            UIUtils.ChangeCoinPosition(_valueCoin, _valueCoin.TransformModel.Position, _areYouSureCoinsContainer);
        }

        public static class States
        {
            public const string NoSoundHover = "noSoundHover";
            public const string YesSoundHover = "yesSoundHover";
            public const string Up = "up";
            public const string WaitYouCanGet = "WaitYouCanGet";
            public const string WouldnItBeAmazingToWin = "WouldnItBeAmazingToWin";
            public const string ThisIsYourChance = "ThisIsYourChance";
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

        public void GetItButton_NoSoundHover()
        {
            _getItButton.StateMachine.SendEvent(States.NoSoundHover);
        }

        public void GetItButton_YesSoundHover()
        {
            _getItButton.StateMachine.SendEvent(States.YesSoundHover);
        }

        public void GetItButton_Up()
        {
            _getItButton.StateMachine.SendEvent(States.Up);
        }

        public void RandomArt_WaitYouCanGet()
        {
            _randomArt.StateMachine.SendEvent(States.WaitYouCanGet);
        }

        public void RandomArt_WouldnItBeAmazingToWin()
        {
            _randomArt.StateMachine.SendEvent(States.WouldnItBeAmazingToWin);
        }

        public void RandomArt_ThisIsYourChance()
        {
            _randomArt.StateMachine.SendEvent(States.ThisIsYourChance);
        }

        /// <summary>
        /// Lookups are made under AreYouSure, except for the button label and the description,
        /// which come from their own parent nodes found above.
        /// </summary>
        protected override void InitializeComponents()
        {
            _areYouSure = _sceneObject.FindById<ControlNode>("AreYouSure");
            _closeBtn = _areYouSure.FindById<ButtonNode>("CloseBtn");
            _getItButton = _areYouSure.FindById<ButtonNode>("GetItButton");
            _randomArt = _areYouSure.FindById<ControlNode>("RandomArt");
            _areYouSureCoinsContainer = _areYouSure.FindById<BitmapTextNode>("AreYouSureCoinsContainer");
            _valueCoin = _areYouSure.FindById<ControlNode>("ValueCoin");
            _priceTxt = _areYouSure.FindById<BitmapTextNode>("priceTxt");
            _popup_bounds = _areYouSure.FindById<ControlNode>("popup_bounds");
            _btnName = _getItButton.FindById<BitmapTextNode>("BtnName");
            _descriptionTxt = _randomArt.FindById<BitmapTextNode>("descriptionTxt");
            base.InitializeComponents();
        }
    }
}
