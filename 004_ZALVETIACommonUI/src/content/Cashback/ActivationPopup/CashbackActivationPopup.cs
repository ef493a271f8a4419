/*
 * Shows the cashback activation popup, which closes with no result value. InitializeComponents
 * looks up the popup node and its two close buttons by id. OnInitialize and every state method use
 * those fields, so the lookup has to run first. Initialize then sends the popup a look for the
 * given cashback type. It also puts the matching close button into its up state.
 */
using ZALVETIA.Common.UserInterface.Popups;
using Facebook.Common;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.API.Model.Cashback;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Cashback
{
    [SceneResource("Cashback/ActivationPopup/scene.object")]
    public class CashbackActivationPopup: PopupV3<Unit>
    {
        /// <summary>
        /// Event names passed as strings to SendEvent on the popup and close-button state machines,
        /// so each has to match an event defined in the scene resource.
        /// </summary>
        public static class States
        {
            public const string PayBack = "pay_back";
            public const string MaxWin = "max_win";
            public const string XlWins = "xl_wins";
            public const string Leprechaun = "leprechaun";
            public const string Up = "up";
            public const string UpLep = "up_Lep";
        }

        public CashbackActivationPopup(ContainerNode node) : base(node)
        {
        }

        /// <summary>
        /// Leprechaun is the only type that uses the second close button, with up_Lep. Every other
        /// type uses the regular close button with up. Any type not listed falls back to the
        /// PayBack look.
        /// </summary>
        public void Initialize(CashbackType type)
        {
            switch (type)
            {
                case CashbackType.PayBack:
                    Popup_PayBack();
                    CloseBtn_Up();
                    break;
                case CashbackType.MaxWin:
                    Popup_MaxWin();
                    CloseBtn_Up();
                    break;
                case CashbackType.XLWins:
                    Popup_XlWins();
                    CloseBtn_Up();
                    break;
                case CashbackType.Leprechaun:
                    Popup_Leprechaun();
                    CloseBtnLep_UpLep();
                    break;
                default:
                    Popup_PayBack();
                    CloseBtn_Up();
                    break;
            }
        }

        /// <summary>
        /// Both buttons close with Unit.Nothing because the popup has no result. Wiring both means
        /// whichever button the current look shows will work.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            _closeBtn.Clicked += () => { Close(Unit.Nothing); };
            _closeBtn_lep.Clicked += () => { Close(Unit.Nothing); };
        }

        #region State changing methods

        public void Popup_PayBack() => _popup.StateMachine.SendEvent(States.PayBack);
        public void Popup_MaxWin() => _popup.StateMachine.SendEvent(States.MaxWin);
        public void Popup_XlWins() => _popup.StateMachine.SendEvent(States.XlWins);
        public void Popup_Leprechaun() => _popup.StateMachine.SendEvent(States.Leprechaun);
        public void CloseBtn_Up() => _closeBtn.StateMachine.SendEvent(States.Up);
        public void CloseBtnLep_UpLep() => _closeBtn_lep.StateMachine.SendEvent(States.UpLep);

        #endregion

        #region Variables

        protected ControlNode _popup;

        protected ButtonNode _closeBtn;

        protected RenderStatesNode _xl_letters_sweep;

        protected ButtonNode _closeBtn_lep;

        #endregion

        #region Initialize components

        protected override void InitializeComponents()
        {
            // Popup is found on the scene root and the other nodes inside it, so a missing Popup
            // id would break every later lookup.
            _popup = _sceneObject.FindById<ControlNode>("Popup");
            _closeBtn = _popup.FindById<ButtonNode>("closeBtn");
            _xl_letters_sweep = _popup.FindById<RenderStatesNode>("xl_letters_sweep");
            _closeBtn_lep = _popup.FindById<ButtonNode>("closeBtn_lep");


            base.InitializeComponents();
        }

        #endregion
    }
}
