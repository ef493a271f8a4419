/*
 * Controls a bottom panel button that hosts user center tab buttons. It resolves nodes from the
 * bottom panel scene and drives a loading icon state machine, a tip bubble with a count, and a
 * timer split into hour, minute and second texts. Intro and Outro animate the loading icon, then
 * forward the same call to children of the button holder that implement IBottomPanelItem, so tab
 * buttons placed there join the panel's transitions. ShowTipBubbleWithCount chooses the tip bubble
 * size from the count; ShowTipBubble chooses it from the length of the converted text.
 */
using System;
using System.Linq;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;
using ZALVETIA.Common.UI.UserInterface.LobbyCustomization.BottomPanel;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.TabButtons
{
    [NotUniquePerMoment(6)]
    [SceneResource("Panels/BottomPanel/BottomPanelButton.object")]
    public class UserCenterTabButtonHolderUiControl :
        LayoutElementUiControl,
        IUserCenterTabButtonHolderUiControl,
        IBottomPanelItem
    {
        #region Private constants

        /// <summary>
        /// Counts up to 9 use the little bubble, and counts up to 99 use the medium bubble with the
        /// full number. Anything larger is written as "99+".
        /// </summary>
        private const int MaximumSupportedNoForTipBubbleLittleState = 9;
        private const int MaximumSupportedNoForTipBubbleMediumState = 99;
        /// <summary>
        /// The longest text, in characters, that ShowTipBubble still fits in the little bubble.
        /// </summary>
        private const int CharacterCapacityForTipBubbleLittleState = 1;

        #endregion

        #region Nodes

        #region Protected fields

        protected BoundsLayoutElementNode _bottomPanelButton;
        protected ControlNode _loadingIconStates;
        protected ContainerNode _tabButton;

        protected ContainerNode _buttonHolder;

        protected ControlNode _timer;
        protected ControlNode _tipBubble;
        protected LinearLayoutGroupNode _griphixPlaceholder;
        protected BitmapTextNode _hours;
        protected BitmapTextNode _minutes;
        protected BitmapTextNode _seconds;
        protected BitmapTextNode _tipBubbleText;
        protected ContainerNode _tooltipHolder;

        #endregion

        #region Public properties

        /// <summary>
        /// Holder for tab button controls; its IBottomPanelItem children receive Intro and Outro.
        /// </summary>
        public ContainerNode ButtonHolder => _buttonHolder;
        /// <summary>
        /// Exposes the layout group found under id "griphixPlaceholder".
        /// </summary>
        public LinearLayoutGroupNode BadgeHolder => _griphixPlaceholder;
        public ContainerNode TooltipHolder => _tooltipHolder;

        #endregion

        #endregion

        #region Class constructors

        public UserCenterTabButtonHolderUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Trace: 0 hides the bubble and leaves the old text in place. 7 gives little "7", 42 gives
        /// medium "42", and 150 gives medium "99+". Negative counts are not above 9, so -3 gives
        /// little "-3".
        /// </summary>
        public void ShowTipBubbleWithCount(int count)
        {
            if (count == 0)
            {
                TipBubble_Hide();
                return;
            }

            var textToShow = count.ToString();
            if (count > MaximumSupportedNoForTipBubbleLittleState)
            {
                TipBubble_Medium();
                if (count > MaximumSupportedNoForTipBubbleMediumState)
                {
                    textToShow = $"{MaximumSupportedNoForTipBubbleMediumState}+";
                }
            }
            else
            {
                TipBubble_Little();
            }

            _tipBubbleText.TextLineRenderer.Text = textToShow;
        }

        /// <summary>
        /// Each part goes to its own text node. Hours are TotalHours truncated to int, so days fold
        /// in: 1 day 1 h 2 min 3 s shows 25, 02 and 03.
        /// </summary>
        public void UpdateTimer(TimeSpan timeSpan)
        {
            _hours.TextLineRenderer.Text = $"{(int) timeSpan.TotalHours:00}";
            _minutes.TextLineRenderer.Text = $"{timeSpan.Minutes:00}";
            _seconds.TextLineRenderer.Text = $"{timeSpan.Seconds:00}";
        }

        public void HideTipBubble()
        {
            TipBubble_Hide();
        }

        /// <summary>
        /// The size follows the converted string, not the number: a converter returning "5" picks
        /// little, and one returning "99+" picks medium. A count of 0 never reaches the converter.
        /// The text is written before the size state is sent.
        /// </summary>
        public void ShowTipBubble(int count, Func<int, string> countConverterFunc)
        {
            if (count == 0)
            {
                TipBubble_Hide();
                return;
            }

            var textToShow = countConverterFunc(count);
            _tipBubbleText.TextLineRenderer.Text = textToShow;
            if (textToShow.Length <= CharacterCapacityForTipBubbleLittleState)
            {
                TipBubble_Little();
            }
            else
            {
                TipBubble_Medium();
            }
        }

        public void ShowTimer()
        {
            Timer_Show();
        }

        public void HideTimer()
        {
            Timer_Hide();
        }

        public void SetLoadingState()
        {
            LoadingIconStates_Loading();
        }

        public void SetReadyState()
        {
            LoadingIconStates_Ready();
        }

        /// <summary>
        /// The loading icon gets its event before the children. Only entries in the button holder's
        /// Children that implement IBottomPanelItem are forwarded; the others are skipped.
        /// </summary>
        public void Intro()
        {
            LoadingIconStates_Intro();
            _buttonHolder.Children.OfType<IBottomPanelItem>()
                ?.ForEach(child => child.Intro());
        }

        public void Outro()
        {
            LoadingIconStates_Outro();
            _buttonHolder.Children.OfType<IBottomPanelItem>()
                ?.ForEach(child => child.Outro());
        }

        /// <summary>
        /// Static and Empty affect only the loading icon, not the button holder's children.
        /// </summary>
        public void Static()
        {
            LoadingIconStates_Static();
        }

        public void Empty()
        {
            LoadingIconStates_Empty();
        }

        #endregion

        #region States

        /// <summary>
        /// Event names for the state machines below. The methods pass matching literals rather than
        /// these constants.
        /// </summary>
        public static class States
        {
            public const string Ready = "ready";
            public const string Loading = "loading";
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
            public const string Empty = "empty";
            public const string Hide = "hide";
            public const string Show = "show";
            public const string Little = "little";
            public const string Medium = "medium";
        }

        public void LoadingIconStates_Ready()
        {
            _loadingIconStates.StateMachine.SendEvent("ready");
        }

        public void LoadingIconStates_Loading()
        {
            _loadingIconStates.StateMachine.SendEvent("loading");
        }

        public void LoadingIconStates_Intro()
        {
            _loadingIconStates.StateMachine.SendEvent("intro");
        }

        public void LoadingIconStates_Static()
        {
            _loadingIconStates.StateMachine.SendEvent("static");
        }

        public void LoadingIconStates_Outro()
        {
            _loadingIconStates.StateMachine.SendEvent("outro");
        }

        public void LoadingIconStates_Empty()
        {
            _loadingIconStates.StateMachine.SendEvent("empty");
        }

        public void Timer_Hide()
        {
            _timer.StateMachine.SendEvent("hide");
        }

        public void Timer_Show()
        {
            _timer.StateMachine.SendEvent("show");
        }

        public void TipBubble_Hide()
        {
            _tipBubble.StateMachine.SendEvent("hide");
        }

        public void TipBubble_Little()
        {
            _tipBubble.StateMachine.SendEvent("little");
        }

        public void TipBubble_Medium()
        {
            _tipBubble.StateMachine.SendEvent("medium");
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Lookups go top down from BottomPanelButton through loadingIconStates and TabButton, with
        /// the hour, minute and second texts under timer and tipBubbleText under TipBubble. Base
        /// initialization runs after every field is assigned.
        /// </summary>
        protected override void InitializeComponents()
        {
            _bottomPanelButton = _sceneObject.FindById<BoundsLayoutElementNode>("BottomPanelButton");
            _loadingIconStates = _bottomPanelButton.FindById<ControlNode>("loadingIconStates");
            _tabButton = _loadingIconStates.FindById<ContainerNode>("TabButton");
            _buttonHolder = _tabButton.FindById<ContainerNode>("buttonHolder");
            _timer = _tabButton.FindById<ControlNode>("timer");
            _tipBubble = _tabButton.FindById<ControlNode>("TipBubble");
            _griphixPlaceholder = _tabButton.FindById<LinearLayoutGroupNode>("griphixPlaceholder");
            _tooltipHolder = _tabButton.FindById<ContainerNode>("tooltipHolder");
            _hours = _timer.FindById<BitmapTextNode>("hours");
            _minutes = _timer.FindById<BitmapTextNode>("minutes");
            _seconds = _timer.FindById<BitmapTextNode>("seconds");
            _tipBubbleText = _tipBubble.FindById<BitmapTextNode>("tipBubbleText");

            base.InitializeComponents();
        }

        #endregion
    }
}
