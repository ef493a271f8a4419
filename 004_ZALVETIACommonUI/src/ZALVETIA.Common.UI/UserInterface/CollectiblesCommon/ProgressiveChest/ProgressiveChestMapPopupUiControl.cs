/*
 * Drives a popup (result type bool) showing a map with five chest slots, a countdown timer, a
 * banner, and main, close, info and background buttons. The click events pass subscriptions
 * straight through to the button nodes, and the placeholder properties let callers insert their
 * own content. InitializeComponents resolves every node under contentStates, and OnInitialize then
 * packs the five chest holders and their state nodes into arrays, so ShowChest and SetChest can
 * address a slot by index. ShowChest plays one chest intro at a time and reports back through
 * callbacks, with a separate signal once the chest at the last milestone index has finished.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;
using System;
using System.Diagnostics.Contracts;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.ProgressiveChest
{
    [DynamicSceneResource("{LantavexAscension}/ProgressiveChestMapPopup/screen.object")]
    public class ProgressiveChestMapPopupUiControl
        : PopupV3Layout<bool>
    {
        /// <summary>
        /// Event names for the popup, button, timer, chest and banner state machines; they must
        /// match the names defined in the scene resource.
        /// </summary>
        public static class States
        {
            public const string HidePop = "hidePop";
            public const string IntroPop = "introPop";
            public const string StaticPop = "staticPop";
            public const string Up = "up";
            public const string Hide = "hide";
            public const string Show = "show";
            public const string HideChest = "hideChest";
            public const string IntroChest = "introChest";
            public const string StaticChest = "staticChest";
            public const string HideBanner = "hideBanner";
            public const string ShowBanner = "showBanner";
        }

        /// <summary>
        /// Filled in InitializeComponents from the scene tree, and used by the events and methods
        /// below.
        /// </summary>
        protected ControlNode _contentStates;
        protected ButtonNode _bgClose;
        protected ContainerNode _mapPlaceholder;
        protected ButtonNode _mainBtn;
        protected ButtonNode _closeBtn;
        protected ButtonNode _infoBtn;
        protected ControlNode _timerContent;
        protected RenderStatesNode _logoImage;
        protected ControlNode _chestHolder1States;
        protected ControlNode _chestHolder2States;
        protected ControlNode _chestHolder3States;
        protected ControlNode _chestHolder4States;
        protected ControlNode _chestHolder5States;
        protected ControlNode _bannerStates;
        protected ContainerNode _mainBtnPlaceholder;
        protected MultilineBitmapTextNode _mainBtnTxt;
        protected ColorCorrectionNode _closeBtnPlaceholder;
        protected ColorCorrectionNode _infoBtnPlaceholder;
        protected BitmapTextNode _hour;
        protected BitmapTextNode _min;
        protected BitmapTextNode _sec;
        protected ContainerNode _logoPlaceholder;
        protected LinearLayoutGroupNode _chestHolder1;
        protected LinearLayoutGroupNode _chestHolder2;
        protected LinearLayoutGroupNode _chestHolder3;
        protected RenderStatesNode _ms1_glow;
        protected LinearLayoutGroupNode _chestHolder4;
        protected LinearLayoutGroupNode _chestHolder5;
        protected BitmapTextNode _bannerContentTxt;
        protected BitmapTextNode _bannerTitleTxt;

        /// <summary>
        /// add and remove go straight to the button node, so handlers live on the button itself;
        /// subscribing before InitializeComponents has set _infoBtn would dereference null. The
        /// same holds for the three events below.
        /// </summary>
        public event System.Action InfoClicked
        {
            add => _infoBtn.Clicked += value;
            remove => _infoBtn.Clicked -= value;
        }

        public event System.Action CloseClicked
        {
            add => _closeBtn.Clicked += value;
            remove => _closeBtn.Clicked -= value;
        }

        public event System.Action MainClicked
        {
            add => _mainBtn.Clicked += value;
            remove => _mainBtn.Clicked -= value;
        }

        public event System.Action BgCloseClicked
        {
            add => _bgClose.Clicked += value;
            remove => _bgClose.Clicked -= value;
        }

        public ContainerNode BackgroundPlaceholder => _mapPlaceholder;

        /// <summary>
        /// The close and info placeholders are ColorCorrectionNode fields returned here as
        /// ContainerNode.
        /// </summary>
        public ContainerNode CloseButtonPlaceholder => _closeBtnPlaceholder;

        public ContainerNode InfoButtonPlaceholder => _infoBtnPlaceholder;

        public ContainerNode MainButtonPlaceholder => _mainBtnPlaceholder;

        public ContainerNode LogoPlaceholder => _logoPlaceholder;

        /// <summary>
        /// A custom numeric format that pads single digits with a leading zero, so 5 is shown as
        /// "05" and 42 stays "42".
        /// </summary>
        private const string TimeUnitFormat = "0#";
        /// <summary>
        /// Slot i holds chest holder i+1 (index 0 is chestHolder1). Both arrays are sized 5 and
        /// filled in OnInitialize, and ShowChest and SetChest check their indices against these
        /// lengths.
        /// </summary>
        private readonly ContainerNode[] _chestPlaceholders = new ContainerNode[5];
        private readonly ControlNode[] _chestHolderStates = new ControlNode[5];

        public ProgressiveChestMapPopupUiControl(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Relies on InitializeComponents having set the holder fields; an array entry copied
            // from a field that is still null would leave that slot null.
            _chestPlaceholders[0] = _chestHolder1;
            _chestPlaceholders[1] = _chestHolder2;
            _chestPlaceholders[2] = _chestHolder3;
            _chestPlaceholders[3] = _chestHolder4;
            _chestPlaceholders[4] = _chestHolder5;


            _chestHolderStates[0] = _chestHolder1States;
            _chestHolderStates[1] = _chestHolder2States;
            _chestHolderStates[2] = _chestHolder3States;
            _chestHolderStates[3] = _chestHolder4States;
            _chestHolderStates[4] = _chestHolder5States;

        }

        /// <summary>
        /// Calls onIntroFinished exactly once per call. onAllIntroFinished also fires when index
        /// equals lastMilestoneIndex, except that an out-of-range index never triggers it. For
        /// example, with lastMilestoneIndex 2, calls for 0, 1 and 2 report three intros and fire
        /// the all-finished callback only after chest 2.
        /// </summary>
        public void ShowChest(Action onIntroFinished, Action onAllIntroFinished, int index, int lastMilestoneIndex)
        {
            // An index outside 0..4 still counts as finished, so a caller walking through
            // milestones is never left waiting.
            if (index < 0 || index >= _chestHolderStates.Length)
            {
                onIntroFinished();
                return;
            }

            // A chest that is not in the hidden state has nothing to introduce, so it is reported
            // as finished at once, with no delay before onAllIntroFinished.
            if (!_chestHolderStates[index].IsInState(States.HideChest))
            {
                onIntroFinished();
                if (index == lastMilestoneIndex)
                {
                    onAllIntroFinished();
                }

                return;
            }

            // The filter is added before the intro event is sent, so the "introFinished" event
            // that the intro raises cannot be missed.
            _chestHolderStates[index].AddFilterOnce("introFinished", async () =>
            {
                onIntroFinished();
                if (index != lastMilestoneIndex)
                {
                    return;
                }

                // Leaves a 300 ms pause after the last chest's intro before signalling that all
                // intros are done; the other chests report without this wait.
                await Task.Delay(300);
                onAllIntroFinished();
            });
            _chestHolderStates[index].StateMachine.SendEvent(States.IntroChest);
        }

        /// <summary>
        /// Out-of-range indices are ignored without any callback or error.
        /// </summary>
        public void SetChest(int index, UiControl chest)
        {
            if (index < 0 || index >= _chestPlaceholders.Length)
            {
                return;
            }

            _chestPlaceholders[index].SetSingleChild(chest);
        }

        public Task ShowPopupAsync(CancellationToken cancellationToken)
        {
            // Posts introPop with the caller's token and returns the task, so the caller can await
            // it or cancel it.
            return _contentStates.PostStateMachineEventAsync(States.IntroPop, cancellationToken);
        }

        /// <summary>
        /// The Show*Button and ShowBanner methods each send one event and return at once.
        /// </summary>
        public void ShowInfoButton()
        {
            InfoBtn_Up();
        }

        public void ShowCloseButton()
        {
            CloseBtn_Up();
        }

        public void ShowMainButton()
        {
            MainBtn_Up();
        }

        /// <summary>
        /// Hours come from TotalHours, so they do not wrap at 24, while minutes and seconds are the
        /// component parts. For example, 1 day 2 h 5 min 9 s is shown as "26", "05", "09".
        /// </summary>
        public void UpdateTimer(TimeSpan timeLeft)
        {
            _hour.TextLineRenderer.Text = Math.Floor(timeLeft.TotalHours).ToString(TimeUnitFormat);
            _min.TextLineRenderer.Text = timeLeft.Minutes.ToString(TimeUnitFormat);
            _sec.TextLineRenderer.Text = timeLeft.Seconds.ToString(TimeUnitFormat);
        }

        public void SetMainButtonText(string mainButtonText)
        {
            _mainBtnTxt.TextRenderer.Text = mainButtonText;
        }

        public void SetBannerTitleText(string bannerTitleText)
        {
            _bannerTitleTxt.TextRenderer.Text = bannerTitleText;
        }

        public void SetBannerContentText(string bannerContentText)
        {
            _bannerContentTxt.TextRenderer.Text = bannerContentText;
        }

        public void ShowBanner()
        {
            BannerStates_ShowBanner();
        }

        /// <summary>
        /// Returns true for every back navigation and changes no node state.
        /// </summary>
        public override bool OnNavigateBack()
        {
            return true;
        }

        /// <summary>
        /// Each ContentStates_, button, timer, chest holder and banner method below sends exactly
        /// one name from States to its node's state machine.
        /// </summary>
        public void ContentStates_HidePop()
        {
            _contentStates.StateMachine.SendEvent(States.HidePop);
        }

        public void ContentStates_IntroPop()
        {
            _contentStates.StateMachine.SendEvent(States.IntroPop);
        }

        public void ContentStates_StaticPop()
        {
            _contentStates.StateMachine.SendEvent(States.StaticPop);
        }

        public void BgClose_Up()
        {
            _bgClose.StateMachine.SendEvent(States.Up);
        }

        public void MainBtn_Up()
        {
            _mainBtn.StateMachine.SendEvent(States.Up);
        }

        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent(States.Up);
        }

        public void InfoBtn_Up()
        {
            _infoBtn.StateMachine.SendEvent(States.Up);
        }

        public void TimerContent_Hide()
        {
            _timerContent.StateMachine.SendEvent(States.Hide);
        }

        public void TimerContent_Show()
        {
            _timerContent.StateMachine.SendEvent(States.Show);
        }

        /// <summary>
        /// These act on the same nodes as _chestHolderStates[0] through [4] in ShowChest, but the
        /// intro sent from here registers no completion callback.
        /// </summary>
        public void ChestHolder1States_HideChest()
        {
            _chestHolder1States.StateMachine.SendEvent(States.HideChest);
        }

        public void ChestHolder1States_IntroChest()
        {
            _chestHolder1States.StateMachine.SendEvent(States.IntroChest);
        }

        public void ChestHolder1States_StaticChest()
        {
            _chestHolder1States.StateMachine.SendEvent(States.StaticChest);
        }

        public void ChestHolder2States_HideChest()
        {
            _chestHolder2States.StateMachine.SendEvent(States.HideChest);
        }

        public void ChestHolder2States_IntroChest()
        {
            _chestHolder2States.StateMachine.SendEvent(States.IntroChest);
        }

        public void ChestHolder2States_StaticChest()
        {
            _chestHolder2States.StateMachine.SendEvent(States.StaticChest);
        }

        public void ChestHolder3States_HideChest()
        {
            _chestHolder3States.StateMachine.SendEvent(States.HideChest);
        }

        public void ChestHolder3States_IntroChest()
        {
            _chestHolder3States.StateMachine.SendEvent(States.IntroChest);
        }

        public void ChestHolder3States_StaticChest()
        {
            _chestHolder3States.StateMachine.SendEvent(States.StaticChest);
        }

        public void ChestHolder4States_HideChest()
        {
            _chestHolder4States.StateMachine.SendEvent(States.HideChest);
        }

        public void ChestHolder4States_IntroChest()
        {
            _chestHolder4States.StateMachine.SendEvent(States.IntroChest);
        }

        public void ChestHolder4States_StaticChest()
        {
            _chestHolder4States.StateMachine.SendEvent(States.StaticChest);
        }

        public void ChestHolder5States_HideChest()
        {
            _chestHolder5States.StateMachine.SendEvent(States.HideChest);
        }

        public void ChestHolder5States_IntroChest()
        {
            _chestHolder5States.StateMachine.SendEvent(States.IntroChest);
        }

        public void ChestHolder5States_StaticChest()
        {
            _chestHolder5States.StateMachine.SendEvent(States.StaticChest);
        }

        public void BannerStates_HideBanner()
        {
            _bannerStates.StateMachine.SendEvent(States.HideBanner);
        }

        public void BannerStates_ShowBanner()
        {
            _bannerStates.StateMachine.SendEvent(States.ShowBanner);
        }

        protected override void InitializeComponents()
        {
            // Code Contracts declares its postconditions at the top of the method; together they
            // state that every node field is non-null once this method returns.
            Contract.Ensures(_contentStates != null);
            Contract.Ensures(_bgClose != null);
            Contract.Ensures(_mapPlaceholder != null);
            Contract.Ensures(_mainBtn != null);
            Contract.Ensures(_closeBtn != null);
            Contract.Ensures(_infoBtn != null);
            Contract.Ensures(_timerContent != null);
            Contract.Ensures(_logoImage != null);
            Contract.Ensures(_chestHolder1States != null);
            Contract.Ensures(_chestHolder2States != null);
            Contract.Ensures(_chestHolder3States != null);
            Contract.Ensures(_chestHolder4States != null);
            Contract.Ensures(_chestHolder5States != null);
            Contract.Ensures(_bannerStates != null);
            Contract.Ensures(_mainBtnPlaceholder != null);
            Contract.Ensures(_mainBtnTxt != null);
            Contract.Ensures(_closeBtnPlaceholder != null);
            Contract.Ensures(_infoBtnPlaceholder != null);
            Contract.Ensures(_hour != null);
            Contract.Ensures(_min != null);
            Contract.Ensures(_sec != null);
            Contract.Ensures(_logoPlaceholder != null);
            Contract.Ensures(_chestHolder1 != null);
            Contract.Ensures(_chestHolder2 != null);
            Contract.Ensures(_chestHolder3 != null);
            Contract.Ensures(_ms1_glow != null);
            Contract.Ensures(_chestHolder4 != null);
            Contract.Ensures(_chestHolder5 != null);
            Contract.Ensures(_bannerContentTxt != null);
            Contract.Ensures(_bannerTitleTxt != null);

            // contentStates has to be found first because all the lookups below search under it or
            // under nodes found beneath it. The button children are searched under their buttons,
            // and the chest holders and _ms1_glow under their chest state nodes.
            _contentStates = _sceneObject.FindById<ControlNode>("contentStates");
            _bgClose = _contentStates.FindById<ButtonNode>("bgClose");
            _mapPlaceholder = _contentStates.FindById<ContainerNode>("mapPlaceholder");
            _mainBtn = _contentStates.FindById<ButtonNode>("mainBtn");
            _closeBtn = _contentStates.FindById<ButtonNode>("closeBtn");
            _infoBtn = _contentStates.FindById<ButtonNode>("infoBtn");
            _timerContent = _contentStates.FindById<ControlNode>("timerContent");
            _logoImage = _contentStates.FindById<RenderStatesNode>("logoImage");
            _chestHolder1States = _contentStates.FindById<ControlNode>("chestHolder1States");
            _chestHolder2States = _contentStates.FindById<ControlNode>("chestHolder2States");
            _chestHolder3States = _contentStates.FindById<ControlNode>("chestHolder3States");
            _chestHolder4States = _contentStates.FindById<ControlNode>("chestHolder4States");
            _chestHolder5States = _contentStates.FindById<ControlNode>("chestHolder5States");
            _bannerStates = _contentStates.FindById<ControlNode>("bannerStates");
            _mainBtnPlaceholder = _mainBtn.FindById<ContainerNode>("mainBtnPlaceholder");
            _mainBtnTxt = _mainBtn.FindById<MultilineBitmapTextNode>("mainBtnTxt");
            _closeBtnPlaceholder = _closeBtn.FindById<ColorCorrectionNode>("closeBtnPlaceholder");
            _infoBtnPlaceholder = _infoBtn.FindById<ColorCorrectionNode>("infoBtnPlaceholder");
            _hour = _timerContent.FindById<BitmapTextNode>("hour");
            _min = _timerContent.FindById<BitmapTextNode>("min");
            _sec = _timerContent.FindById<BitmapTextNode>("sec");
            _logoPlaceholder = _logoImage.FindById<ContainerNode>("logoPlaceholder");
            _chestHolder1 = _chestHolder1States.FindById<LinearLayoutGroupNode>("chestHolder1");
            _chestHolder2 = _chestHolder2States.FindById<LinearLayoutGroupNode>("chestHolder2");
            _chestHolder3 = _chestHolder3States.FindById<LinearLayoutGroupNode>("chestHolder3");
            _ms1_glow = _chestHolder4States.FindById<RenderStatesNode>("ms1_glow");
            _chestHolder4 = _chestHolder4States.FindById<LinearLayoutGroupNode>("chestHolder4");
            _chestHolder5 = _chestHolder5States.FindById<LinearLayoutGroupNode>("chestHolder5");
            _bannerContentTxt = _bannerStates.FindById<BitmapTextNode>("bannerContentTxt");
            _bannerTitleTxt = _bannerStates.FindById<BitmapTextNode>("bannerTitleTxt");
            // The base call runs last, so it sees all the fields already resolved.
            base.InitializeComponents();
        }
    }
}
