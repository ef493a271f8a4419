/*
 * Shows the cashback collect popup. Its result is true when the player presses reactivate and
 * false when they press collect. InitializeComponents resolves the node tree from the scene root
 * downward. OnInitialize wires the two buttons and sends show to the root node. Initialize writes
 * the coin amount and drives three state machines: the content (regular or leprechaun), the
 * regular sub-variant, and a paired buttons-and-text state chosen by the reactivate flag.
 */
using ZALVETIA.Common.UserInterface.Popups;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.API.Model.Cashback;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Cashback
{
    [SceneResource("Cashback/CollectPopup/scene.object")]
    public class CashbackCollectPopup: PopupV3<bool>
    {
        /// <summary>
        /// Event names sent to the various nodes' state machines. Some names, such as collect and
        /// up, are reused across different nodes.
        /// </summary>
        public static class States
        {
            public const string Hide = "hide";
            public const string Show = "show";
            public const string Regular = "regular";
            public const string Leprechaun = "leprechaun";
            public const string PayBack = "pay_back";
            public const string MaxWin = "max_win";
            public const string XlWins = "xl_wins";
            public const string Collect = "collect";
            public const string Enjoy = "enjoy";
            public const string PlayPaddy = "playPaddy";
            public const string StopPaddy = "stopPaddy";
            public const string CollectAndReactivate = "collect_and_reactivate";
            public const string Up = "up";
            public const string Up1 = "up1";
        }

        public CashbackCollectPopup(ContainerNode node) : base(node)
        {
        }

        /// <summary>
        /// Sets the amount text first, so it is in place whichever content branch is chosen below.
        /// </summary>
        public void Initialize(CashbackType type, long coinsAmount, bool needShowReactivateButton)
        {
            _cashbackValue.TextRenderer.Text = coinsAmount.ToCommaSeparatedString();

            // Leprechaun only switches the content node and never sends an event to _regular.
            // Types not listed get the regular PayBack look.
            switch (type)
            {
                case CashbackType.PayBack:
                    CashBackContent_Regular();
                    Regular_PayBack();
                    break;
                case CashbackType.MaxWin:
                    CashBackContent_Regular();
                    Regular_MaxWin();
                    break;
                case CashbackType.XLWins:
                    CashBackContent_Regular();
                    Regular_XlWins();
                    break;
                case CashbackType.Leprechaun:
                    CashBackContent_Leprechaun();
                    break;
                default:
                    CashBackContent_Regular();
                    Regular_PayBack();
                    break;
            }

            // One flag sets both the buttons and the text, so they always change as a pair:
            // collect_and_reactivate goes with collect text, and collect alone goes with enjoy
            // text. _textContainer sits under _regular, so the text event goes to the regular
            // branch even for Leprechaun.
            if (needShowReactivateButton)
            {
                ButtonsContainer_CollectAndReactivate();
                TextContainer_Collect();
            }
            else
            {
                ButtonsContainer_Collect();
                TextContainer_Enjoy();
            }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Close's argument is the popup result. Collect returns false. Reactivate returns
            // true, so the caller knows to start cashback again.
            _collectBtn.Clicked += () => { Close(false); };
            _reactivateBtn.Clicked += () => { Close(true); };

            // Each initialization ends by sending show to the root cashBack node, so the caller
            // does not have to show it separately.
            CashBack_Show();
        }

        #region State changing methods

        public void CashBack_Hide() => _cashBack.StateMachine.SendEvent(States.Hide);
        public void CashBack_Show() => _cashBack.StateMachine.SendEvent(States.Show);
        public void CashBackContent_Regular() => _cashBackContent.StateMachine.SendEvent(States.Regular);

        public void CashBackContent_Leprechaun() =>
            _cashBackContent.StateMachine.SendEvent(States.Leprechaun);

        public void Regular_PayBack() => _regular.StateMachine.SendEvent(States.PayBack);
        public void Regular_MaxWin() => _regular.StateMachine.SendEvent(States.MaxWin);
        public void Regular_XlWins() => _regular.StateMachine.SendEvent(States.XlWins);
        public void TextContainer_Collect() => _textContainer.StateMachine.SendEvent(States.Collect);
        public void TextContainer_Enjoy() => _textContainer.StateMachine.SendEvent(States.Enjoy);

        public void PaddyStates_PlayPaddy() =>
            _paddyStates.StateMachine.SendEvent(States.PlayPaddy);

        public void PaddyStates_StopPaddy() =>
            _paddyStates.StateMachine.SendEvent(States.StopPaddy);

        public void ButtonsContainer_CollectAndReactivate() =>
            _buttonsContainer.StateMachine.SendEvent(States.CollectAndReactivate);

        public void ButtonsContainer_Collect() =>
            _buttonsContainer.StateMachine.SendEvent(States.Collect);

        public void CollectBtn_Up() => _collectBtn.StateMachine.SendEvent(States.Up);
        public void CollectBtn_Up1() => _collectBtn.StateMachine.SendEvent(States.Up1);
        public void ReactivateBtn_Up() => _reactivateBtn.StateMachine.SendEvent(States.Up);

        #endregion

        #region Variables

        protected ControlNode _cashBack;
        protected ControlNode _cashBackContent;
        protected ControlNode _buttonsContainer;
        protected BitmapTextNode _cashbackValue;
        protected ControlNode _regular;
        protected ContainerNode _leprechaun;
        protected ButtonNode _collectBtn;
        protected ButtonNode _reactivateBtn;
        protected ControlNode _textContainer;
        protected ControlNode _paddyStates;

        #endregion

        #region Initialize components

        /// <summary>
        /// Lookups cascade: each FindById runs on a parent found just before it. cashBack,
        /// buttonsContainer, cashBackContent, regular and leprechaun must all exist under these ids
        /// for their children to be found.
        /// </summary>
        protected override void InitializeComponents()
        {
            _cashBack = _sceneObject.FindById<ControlNode>("cashBack");
            _cashBackContent = _cashBack.FindById<ControlNode>("cashBackContent");
            _buttonsContainer = _cashBack.FindById<ControlNode>("buttonsContainer");

            _cashbackValue = _cashBack.FindById<BitmapTextNode>("cashbackValue");

            _collectBtn = _buttonsContainer.FindById<ButtonNode>("collectBtn");
            _reactivateBtn = _buttonsContainer.FindById<ButtonNode>("reactivateBtn");

            _regular = _cashBackContent.FindById<ControlNode>("regular");
            // Held only as a ContainerNode to reach paddyStates. Its visible variant is chosen
            // through _cashBackContent's state machine.
            _leprechaun = _cashBackContent.FindById<ContainerNode>("leprechaun");
            _textContainer = _regular.FindById<ControlNode>("textContainer");
            _paddyStates = _leprechaun.FindById<ControlNode>("paddyStates");

            base.InitializeComponents();
        }

        #endregion
    }
}
