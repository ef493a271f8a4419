/*
 * Runs a paged tutorial popup from the "tutorial.object" scene, with its pages supplied by the
 * welcome-screen page factory passed to the base class. Callers push data through
 * InitializeRewards, InitializeDynamicAssets, InitializeHowToDynamicAssets and
 * InitializeScreensInfo. These methods only store values on PageFactory and build nothing
 * themselves. Paging is described to the base class by the page count, the pages holder, the
 * pagination state machine and the "radio{0}" state pattern. The Enable and Disable overrides turn
 * the arrow buttons' "up" and "disabled" states on and off. When a page is removed, its external
 * resources are released and its hide animation becomes the returned task. When a page changes,
 * its show animation is started but not awaited. UpdateTimer writes the countdown digits.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UI.UserInterface.Tournaments.WelcomeScreen;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Models;
using Slots.Common.RewardsCommon.FormulaBuilder;
using Slots.Common.RewardsCommon.SkuModel;
using Slots.Common.Scene.Resources;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Tournaments
{
    [SceneResource("Tournaments/Popup/tutorial.object")]
    public class TournamentsWelcomePopup : TutorialPopupBase<TournamentsWelcomeScreenPageItem, TournamentsWelcomeScreenPageFactory, Unit>
    {
        /// <summary>
        /// Every node field is null until InitializeComponents runs, so the accessors, the state
        /// helpers and OnInitialize's handler subscriptions depend on that lookup having happened
        /// first.
        /// </summary>
        protected ControlNode _mainContent;
        protected RenderStatesNode _placeholders;
        protected RenderStatesNode _timer;
        protected ControlNode _radioPagination;
        protected ButtonNode _clickLeftBtn;
        protected ButtonNode _clickRightBtn;
        protected ButtonNode _closeBtn;
        protected ButtonNode _infoBtn;
        protected ContainerNode _effectHolder;
        protected ContainerNode _frameHolder;
        protected ContainerNode _monitorHolder;
        protected ContainerNode _contentHolder;
        protected ContainerNode _logoHolder;
        protected ContainerNode _textTimeHolder;
        protected BitmapTextNode _hours;
        protected BitmapTextNode _minutes;
        protected BitmapTextNode _seconds;
        protected ContainerNode _delimeter;
        protected ContainerNode _bullet3Holder;
        protected ContainerNode _bullet2Holder;
        protected ContainerNode _bullet1Holder;
        protected ContainerNode _activeDotHolder;
        protected ContainerNode _btnArrowLeftRHolder;
        protected ContainerNode _btnArrowLeftPHolder;
        protected ContainerNode _btnArrowLeftHHolder;
        protected ContainerNode _btnArrowLeftDHolder;
        protected ContainerNode _btnArrowRHolder;
        protected ContainerNode _btnArrowPHolder;
        protected ContainerNode _btnArrowHHolder;
        protected ContainerNode _btnArrowDHolder;
        protected ContainerNode _btnCloseRHover;
        protected ContainerNode _btnClosePHover;
        protected ContainerNode _btnCloseHHolder;
        protected ContainerNode _btnInfoRHover;
        protected ContainerNode _btnInfoPHover;
        protected ContainerNode _btnInfoHHover;

        /// <summary>
        /// Event names sent to the scene state machines; each must match a state name defined in
        /// the scene resource, or the event has no matching state to enter.
        /// </summary>
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Radio0 = "radio0";
            public const string Radio1 = "radio1";
            public const string Radio2 = "radio2";
            public const string Up = "up";
            public const string Disabled = "disabled";
            public const string Default = "default";
        }

        /// <summary>
        /// The holder accessors expose containers inside the scene so that external code can attach
        /// images; each returns a field resolved in InitializeComponents.
        /// </summary>
        public ContainerNode LogoHolder => _logoHolder;

        public ContainerNode BackgroundHolder => _effectHolder;

        public ContainerNode BackgroundFrameHolder => _frameHolder;

        public ContainerNode BackgroundWindowHolder => _monitorHolder;

        public ContainerNode TextTimeImageHolder => _textTimeHolder;

        public ContainerNode PaginationBullet1Bg => _bullet1Holder;

        public ContainerNode PaginationBullet2Bg => _bullet2Holder;

        public ContainerNode PaginationBullet3Bg => _bullet3Holder;

        public ContainerNode PaginationDotHolder => _activeDotHolder;

        public ContainerNode PaginationRightArrowDHolder => _btnArrowDHolder;

        public ContainerNode PaginationRightArrowHHolder => _btnArrowHHolder;

        public ContainerNode PaginationRightArrowPHolder => _btnArrowPHolder;

        public ContainerNode PaginationRightArrowRHolder => _btnArrowRHolder;

        public ContainerNode PaginationLeftArrowDHolder => _btnArrowLeftDHolder;

        public ContainerNode PaginationLeftArrowHHolder => _btnArrowLeftHHolder;

        public ContainerNode PaginationLeftArrowPHolder => _btnArrowLeftPHolder;

        public ContainerNode PaginationLeftArrowRHolder => _btnArrowLeftRHolder;

        public ContainerNode ButtonInfoHHolder => _btnInfoHHover;

        public ContainerNode ButtonInfoPHolder => _btnInfoPHover;

        public ContainerNode ButtonInfoRHolder => _btnInfoRHover;

        public ContainerNode ButtonCloseHHolder => _btnCloseHHolder;

        public ContainerNode ButtonClosePHolder => _btnClosePHover;

        public ContainerNode ButtonCloseRHolder => _btnCloseRHover;

        /// <summary>
        /// Takes the page factory and passes it to the base class; PageFactory below is the
        /// instance that the Initialize* methods write into.
        /// </summary>
        public TournamentsWelcomePopup(ContainerNode node, Monosyne.Game game, TournamentsWelcomeScreenPageFactory pageFactory)
            : base(game, node, pageFactory)
        { }

        /// <summary>
        /// The page count is read from the pagination scene rather than from the data: it equals
        /// the number of child states under radioPagination's state machine, so adding or removing
        /// a page means changing those states in the scene.
        /// </summary>
        protected override int PagesCount => _radioPagination.StateMachine.Children.Count;

        protected override ContainerNode PagesHolder => _contentHolder;

        protected override Monosyne.Fsm.BaseState PagesStateMachine => _radioPagination.StateMachine;

        /// <summary>
        /// Filled with a page index, this gives the name of the pagination state for that page; for
        /// example, index 1 yields "radio1", the same string as States.Radio1.
        /// </summary>
        protected override string PagesStateNamePattern => "radio{0}";

        /// <summary>
        /// Base initialization runs first. The close and arrow buttons are then wired to the base
        /// Close, ClickPreviousButton and ClickNextButton handlers. No click handler is attached to
        /// the info button here.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            _closeBtn.Clicked += Close;
            _clickLeftBtn.Clicked += ClickPreviousButton;
            _clickRightBtn.Clicked += ClickNextButton;
        }

        public void ShowIntroAnimation()
        {
            MainContent_Show();
        }

        /// <summary>
        /// Hours come from TotalHours truncated to int, so whole days roll into the hour field: 1
        /// day 2 h 5 min 9 s gives "26", "05", "09". The "00" format pads to at least two digits
        /// but does not cap, so 125 hours shows "125". A negative span such as -30 minutes gives
        /// "00" hours and "-30" minutes, because the minute and second parts carry the sign.
        /// </summary>
        public void UpdateTimer(TimeSpan timeSpan)
        {
            _hours.TextRenderer.Text = string.Format("{0:00}", (int)timeSpan.TotalHours);
            _minutes.TextRenderer.Text = string.Format("{0:00}", timeSpan.Minutes);
            _seconds.TextRenderer.Text = string.Format("{0:00}", timeSpan.Seconds);
        }

        /// <summary>
        /// Stores the rewards and the formula builder on the factory so that pages can use them;
        /// nothing is rendered here.
        /// </summary>
        public void InitializeRewards(SkuRewards skuRewards, IRewardFormulaBuilder formulaBuilder)
        {
            PageFactory.SkuRewardsInfo = skuRewards;
            PageFactory.FormulaBuilder = formulaBuilder;
        }

        /// <summary>
        /// All seventeen parameters share the type WebImageNode. Swapping two arguments at a call
        /// site still compiles but routes an image to the wrong page slot, so callers must keep
        /// this exact order. Each value is passed straight to the same-named factory property.
        /// </summary>
        public void InitializeDynamicAssets(
            WebImageNode topIconImage,
            WebImageNode progressIconImage,
            WebImageNode userProgressBackgroundImage,
            WebImageNode thresholdThirdTextImage,
            WebImageNode thresholdFourthTextImage,
            WebImageNode arrowImageImage,
            WebImageNode arrowTextImageImage,
            WebImageNode thresholdPanelImage,
            WebImageNode welcomeStrokeImage,
            WebImageNode welcomeMainTextImage,
            WebImageNode welcomeRightTitleImage,
            WebImageNode welcomeLeftTitleImage,
            WebImageNode howToFirstTextImage,
            WebImageNode howToSecondTextImage,
            WebImageNode howToGetItHBtn,
            WebImageNode howToGetItPBtn,
            WebImageNode howToGetItRBtn)
        {
            PageFactory.TopIconImage = topIconImage;
            PageFactory.ProgressIconImage = progressIconImage;
            PageFactory.UserProgressBackgroundImage = userProgressBackgroundImage;
            PageFactory.ThresholdThirdTextImage = thresholdThirdTextImage;
            PageFactory.ThresholdFourthTextImage = thresholdFourthTextImage;
            PageFactory.ArrowImageImage = arrowImageImage;
            PageFactory.ArrowTextImageImage = arrowTextImageImage;
            PageFactory.ThresholdPanelImage = thresholdPanelImage;
            PageFactory.WelcomeStrokeImage = welcomeStrokeImage;
            PageFactory.WelcomeMainTextImage = welcomeMainTextImage;
            PageFactory.WelcomeRightTitleImage = welcomeRightTitleImage;
            PageFactory.WelcomeLeftTitleImage = welcomeLeftTitleImage;
            PageFactory.HowToFirstTextImage = howToFirstTextImage;
            PageFactory.HowToSecondTextImage = howToSecondTextImage;
            PageFactory.HowToGetItHBtn = howToGetItHBtn;
            PageFactory.HowToGetItPBtn = howToGetItPBtn;
            PageFactory.HowToGetItRBtn = howToGetItRBtn;
        }

        /// <summary>
        /// Hands the how-to page its single feature icon and three lists of images for the trigger
        /// rows. How the lists are indexed against TriggersInfo is decided by the factory, not
        /// here.
        /// </summary>
        public void InitializeHowToDynamicAssets(
            WebImageNode featureIconImage,
            IReadOnlyList<WebImageNode> triggerIconImages,
            IReadOnlyList<WebImageNode> triggerFeatureIconImages,
            IReadOnlyList<WebImageNode> triggerPanelBackgrounds)
        {
            PageFactory.FeatureIconImage = featureIconImage;
            PageFactory.TriggerIconImages = triggerIconImages;
            PageFactory.TriggerFeatureIconImages = triggerFeatureIconImages;
            PageFactory.TriggerPanelBackgrounds = triggerPanelBackgrounds;
        }

        /// <summary>
        /// Copies user identity, the score, the score threshold and the trigger list into the
        /// factory. Each TournamentTriggerInfo in the list has already had a zero score raised to 1
        /// by its constructor.
        /// </summary>
        public void InitializeScreensInfo(string avatarId, string userSnId, long score, long scoreThreshold, string userName, List<TournamentTriggerInfo> triggersInfo)
        {
            PageFactory.AvatarId = avatarId;
            PageFactory.UserSnId = userSnId;
            PageFactory.Score = score;
            PageFactory.ScoreThreshold = scoreThreshold;
            PageFactory.UserName = userName;
            PageFactory.TriggersInfo = triggersInfo;
        }

        /// <summary>
        /// External resources are released first, and only after that does the hide animation
        /// start. The page is therefore still animating out after its factory resources have been
        /// freed. The returned task is the page's hide animation task.
        /// </summary>
        protected override Task OnBeforePageRemovedAsync(TournamentsWelcomeScreenPageItem pageToBeRemoved, int index)
        {
            PageFactory.ReleasePageExternalResources(pageToBeRemoved);
            return pageToBeRemoved.HideAnimationAsync();
        }

        /// <summary>
        /// The task from base.OnPageChangedAsync and the show animation task are both discarded.
        /// The returned task completes immediately, without waiting for either of them.
        /// </summary>
        protected override Task OnPageChangedAsync(TournamentsWelcomeScreenPageItem addedPage, int index)
        {
            base.OnPageChangedAsync(addedPage, index);

            addedPage.ShowAnimationAsync();

            return Task.CompletedTask;
        }

        /// <summary>
        /// The four paging overrides translate the base class's enable and disable requests into
        /// button states: next is the right arrow and previous is the left arrow, with enable
        /// sending "up" and disable sending "disabled".
        /// </summary>
        protected override void EnableNextButton()
        {
            ClickRightBtn_Up();
        }

        protected override void DisableNextButton()
        {
            ClickRightBtn_Disabled();
        }

        protected override void EnablePreviousButton()
        {
            ClickLeftBtn_Up();
        }

        protected override void DisablePreviousButton()
        {
            ClickLeftBtn_Disabled();
        }

        /// <summary>
        /// The state helpers send a single named event synchronously to one node's state machine
        /// and return nothing to await.
        /// </summary>
        public void MainContent_Show()
        {
            _mainContent.StateMachine.SendEvent(States.Show);
        }

        public void MainContent_Hide()
        {
            _mainContent.StateMachine.SendEvent(States.Hide);
        }

        /// <summary>
        /// These set the pagination indicator directly to a fixed state, outside the base class's
        /// pattern-driven paging.
        /// </summary>
        public void RadioPagination_Radio0()
        {
            _radioPagination.StateMachine.SendEvent(States.Radio0);
        }

        public void RadioPagination_Radio1()
        {
            _radioPagination.StateMachine.SendEvent(States.Radio1);
        }

        public void RadioPagination_Radio2()
        {
            _radioPagination.StateMachine.SendEvent(States.Radio2);
        }

        public void ClickLeftBtn_Up()
        {
            _clickLeftBtn.StateMachine.SendEvent(States.Up);
        }

        public void ClickLeftBtn_Disabled()
        {
            _clickLeftBtn.StateMachine.SendEvent(States.Disabled);
        }

        public void ClickRightBtn_Up()
        {
            _clickRightBtn.StateMachine.SendEvent(States.Up);
        }

        public void ClickRightBtn_Disabled()
        {
            _clickRightBtn.StateMachine.SendEvent(States.Disabled);
        }

        /// <summary>
        /// Only the close button has an "up" helper. The info button has both "default" and "up"
        /// helpers.
        /// </summary>
        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent(States.Up);
        }

        public void InfoBtn_Default()
        {
            _infoBtn.StateMachine.SendEvent(States.Default);
        }

        public void InfoBtn_Up()
        {
            _infoBtn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// Lookups go top-down: first the direct children of mainContent, then the holders inside
        /// placeholders, timer, radioPagination and each button. Every parent field must be
        /// assigned before its children are searched. base.InitializeComponents runs last, after
        /// all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _mainContent = _sceneObject.FindById<ControlNode>("mainContent");
            _placeholders = _mainContent.FindById<RenderStatesNode>("placeholders");
            _timer = _mainContent.FindById<RenderStatesNode>("timer");
            _radioPagination = _mainContent.FindById<ControlNode>("radioPagination");
            _clickLeftBtn = _mainContent.FindById<ButtonNode>("clickLeftBtn");
            _clickRightBtn = _mainContent.FindById<ButtonNode>("clickRightBtn");
            _closeBtn = _mainContent.FindById<ButtonNode>("closeBtn");
            _infoBtn = _mainContent.FindById<ButtonNode>("infoBtn");
            _effectHolder = _placeholders.FindById<ContainerNode>("effectHolder");
            _frameHolder = _placeholders.FindById<ContainerNode>("frameHolder");
            _monitorHolder = _placeholders.FindById<ContainerNode>("monitorHolder");
            _contentHolder = _placeholders.FindById<ContainerNode>("contentHolder");
            _logoHolder = _placeholders.FindById<ContainerNode>("logoHolder");
            _textTimeHolder = _timer.FindById<ContainerNode>("textTimeHolder");
            _hours = _timer.FindById<BitmapTextNode>("hours");
            _minutes = _timer.FindById<BitmapTextNode>("minutes");
            _seconds = _timer.FindById<BitmapTextNode>("seconds");
            _delimeter = _timer.FindById<ContainerNode>("delimeter");
            _bullet3Holder = _radioPagination.FindById<ContainerNode>("bullet3Holder");
            _bullet2Holder = _radioPagination.FindById<ContainerNode>("bullet2Holder");
            _bullet1Holder = _radioPagination.FindById<ContainerNode>("bullet1Holder");
            _activeDotHolder = _radioPagination.FindById<ContainerNode>("activeDotHolder");
            _btnArrowLeftRHolder = _clickLeftBtn.FindById<ContainerNode>("btnArrowLeftRHolder");
            _btnArrowLeftPHolder = _clickLeftBtn.FindById<ContainerNode>("btnArrowLeftPHolder");
            _btnArrowLeftHHolder = _clickLeftBtn.FindById<ContainerNode>("btnArrowLeftHHolder");
            _btnArrowLeftDHolder = _clickLeftBtn.FindById<ContainerNode>("btnArrowLeftDHolder");
            _btnArrowRHolder = _clickRightBtn.FindById<ContainerNode>("btnArrowRHolder");
            _btnArrowPHolder = _clickRightBtn.FindById<ContainerNode>("btnArrowPHolder");
            _btnArrowHHolder = _clickRightBtn.FindById<ContainerNode>("btnArrowHHolder");
            _btnArrowDHolder = _clickRightBtn.FindById<ContainerNode>("btnArrowDHolder");
            _btnCloseRHover = _closeBtn.FindById<ContainerNode>("btnCloseRHover");
            _btnClosePHover = _closeBtn.FindById<ContainerNode>("btnClosePHover");
            _btnCloseHHolder = _closeBtn.FindById<ContainerNode>("btnCloseHHolder");
            _btnInfoRHover = _infoBtn.FindById<ContainerNode>("btnInfoRHover");
            _btnInfoPHover = _infoBtn.FindById<ContainerNode>("btnInfoPHover");
            _btnInfoHHover = _infoBtn.FindById<ContainerNode>("btnInfoHHover");

            base.InitializeComponents();
        }
    }
}
