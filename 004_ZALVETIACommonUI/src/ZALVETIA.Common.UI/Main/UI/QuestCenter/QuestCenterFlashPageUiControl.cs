/*
 * Drives the flash quest page scene. It resolves a tree of named nodes, fills the progress bar and
 * mission text, exposes icon, character, ribbon and reward holders for callers to populate, and
 * forwards named events to the page's several state machines. The single main button raises either
 * ClaimBtnClickedEvent or PlayBtnClickedEvent depending on the typeButton state at click time, so
 * callers choose its role by sending TypeButton_CollectBtn or TypeButton_LetsGoBtn beforehand. The
 * click handler is attached in OnInitialize and detached in Dispose.
 */
using System;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Fsm;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter {
    [SceneResource("QuestCenter/FlashPage/scene.object", AsyncStates.DoNotPreload)]
    public class QuestCenterFlashPageUiControl : UiControl, IQuestCenterPageUiControl {
        /// <summary>
        /// Root state machine for the page's hide, intro, static, outro and disableChase events;
        /// all other lookups start from it or from nodes found under it.
        /// </summary>
        protected ControlNode                 _statesFlashPage;
        protected ContainerNode               _characterFlashHolder;
        protected ContainerNode               _characterHolder;
        protected ProgressBarNode             _progressMission;
        protected ControlNode                 _statesInfoBtn;
        protected ContainerNode               _holderForIcon;
        protected MultilineBitmapTextNode     _missionTxt;
        protected ControlNode                 _defaultImage;
        protected LinearLayoutGroupNode       _rewardsLinePrize;
        protected MultilineBitmapTextNode     _coinsTxt;
        protected ContainerNode               _newStyleRibbonHolder;
        protected ControlNode                 _statesButton;
        /// <summary>
        /// Label on the progress bar showing either a count or a percentage, set by
        /// SetupProgressBarUi.
        /// </summary>
        protected BitmapTextNode              _missionLevel;
        protected ButtonNode                  _infoButton;
        protected ControlNode                 _iconStates;
        protected ContainerNode               _defaultImageHolder;
        /// <summary>
        /// The one clickable action button, whose meaning depends on the state of _typeButton.
        /// </summary>
        protected ButtonNode                  _mainButton;
        protected ButtonNode                  _skipButton;
        protected ContainerNode               _questTypeIconPlaceholder;
        protected ContainerNode               _machineIcon;
        /// <summary>
        /// State node under the main button; its collectBtn state makes a click a claim, and any
        /// other state makes it a play.
        /// </summary>
        protected ControlNode                 _typeButton;
        protected SpriteNode                  _holderBtnLetsGo;
        protected SpriteNode                  _holderBtnCollect;

        public ContainerNode MissionIconHolder => _questTypeIconPlaceholder;

        public ContainerNode MachineIconHolder => _machineIcon;
        
        public ContainerNode CharacterHolder => _characterHolder;

        public ContainerNode RibbonHolder => _newStyleRibbonHolder;

        public LinearLayoutGroupNode RewardLineHolder => _rewardsLinePrize;
        
        public ContainerNode DefaultRewardHolder => _defaultImageHolder;

        /// <summary>
        /// Event names used by this page's state machines. CollectBtn is the one checked by the
        /// click handler, and the others match the literals sent by the wrapper methods.
        /// </summary>
        public static class States {
            public const string HidePage = "hidePage";
            public const string IntroPage = "introPage";
            public const string StaticPage = "staticPage";
            public const string OutroPage = "outroPage";
            public const string DisableChase = "disableChase";
            public const string ShowInfoBtn = "showInfoBtn";
            public const string HideInfoBtn = "hideInfoBtn";
            public const string Up = "up";
            public const string Icon = "icon";
            public const string IconMachine = "iconMachine";
            public const string Empty = "empty";
            public const string Show = "show";
            public const string TwoButton = "twoButton";
            public const string OneButton = "oneButton";
            public const string LetsGoBtn = "letsGoBtn";
            public const string CollectBtn = "collectBtn";
        }

        /// <summary>
        /// Raised on a main button click whenever typeButton is not in the collectBtn state.
        /// </summary>
        public event Action PlayBtnClickedEvent;
        /// <summary>
        /// Raised on a main button click while typeButton is in the collectBtn state.
        /// </summary>
        public event Action ClaimBtnClickedEvent;

        public QuestCenterFlashPageUiControl(AbstractNode rootNode) : base(rootNode) {
        }

        //Init logics
        protected override void OnInitialize() {
            base.OnInitialize();
            // Paired with the removal in Dispose.
            _mainButton.Clicked += OnMainButtonClicked;
        }

        /// <summary>
        /// Shows progress as a count when the target is small and as a percentage otherwise; a null
        /// target leaves both the bar and the label unchanged.
        /// </summary>
        public void SetupProgressBarUi(CompletionTargetModel target) {
            if (target == null)
                return;
            
            // Example: Required 20 with Achieved 7 gives the shortened forms of 7 and 20 joined by
            // a slash, while Required 5000 with Progress 30 gives 30%. A Required of exactly 100
            // still uses the count form.
            if (target.Required <= 100) {
                var achived = target.Achieved.ToShortenedString();
                var required = target.Required.ToShortenedString();
                _missionLevel.TextRenderer.Text = $"{achived}/{required}";
            } else {
                _missionLevel.TextRenderer.Text = $"{target.Progress}%";
            }
            
            // Both branches set the bar, scaling Progress by 1/100, so 45 becomes 0.45.
            _progressMission.Numeric.Value = target.Progress / 100f;
        }

        public void SetMissionText(string description) {
            _missionTxt.TextRenderer.Text = description;
        }
        
        /// <summary>
        /// The state is read at click time, so a role change sent before the click decides which
        /// event fires; with no subscriber, the click does nothing.
        /// </summary>
        void OnMainButtonClicked() {
            if (_typeButton.IsInState(States.CollectBtn)) {
                ClaimBtnClickedEvent?.Invoke();
            } else {
                PlayBtnClickedEvent?.Invoke();
            }
        }

        protected override void Dispose(bool disposing) {
            // Detaches the handler added in OnInitialize before base disposal.
            _mainButton.Clicked -= OnMainButtonClicked;
            
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each wrapper below sends one literal event name, matching a States constant, to one
        /// node's state machine, without checking the current state.
        /// </summary>
        public void StatesFlashPage_HidePage()
        {
            _statesFlashPage.StateMachine.SendEvent("hidePage");
        }

        public void StatesFlashPage_IntroPage()
        {
            _statesFlashPage.StateMachine.SendEvent("introPage");
        }

        public void StatesFlashPage_StaticPage()
        {
            _statesFlashPage.StateMachine.SendEvent("staticPage");
        }

        public void StatesFlashPage_OutroPage()
        {
            _statesFlashPage.StateMachine.SendEvent("outroPage");
        }

        public void StatesFlashPage_DisableChase()
        {
            _statesFlashPage.StateMachine.SendEvent("disableChase");
        }

        public void StatesInfoBtn_ShowInfoBtn()
        {
            _statesInfoBtn.StateMachine.SendEvent("showInfoBtn");
        }

        public void StatesInfoBtn_HideInfoBtn()
        {
            _statesInfoBtn.StateMachine.SendEvent("hideInfoBtn");
        }

        public void InfoButton_Up()
        {
            _infoButton.StateMachine.SendEvent("up");
        }

        public void IconStates_Icon()
        {
            _iconStates.StateMachine.SendEvent("icon");
        }

        public void IconStates_IconMachine()
        {
            _iconStates.StateMachine.SendEvent("iconMachine");
        }

        public void DefaultImage_Empty()
        {
            _defaultImage.StateMachine.SendEvent("empty");
        }

        public void DefaultImage_Show()
        {
            _defaultImage.StateMachine.SendEvent("show");
        }

        public void StatesButton_TwoButton()
        {
            _statesButton.StateMachine.SendEvent("twoButton");
        }

        public void StatesButton_OneButton()
        {
            _statesButton.StateMachine.SendEvent("oneButton");
        }

        public void MainButton_Up()
        {
            _mainButton.StateMachine.SendEvent("up");
        }

        public void TypeButton_LetsGoBtn()
        {
            _typeButton.StateMachine.SendEvent("letsGoBtn");
        }

        /// <summary>
        /// OnMainButtonClicked raises ClaimBtnClickedEvent only while typeButton is in the
        /// collectBtn state.
        /// </summary>
        public void TypeButton_CollectBtn()
        {
            _typeButton.StateMachine.SendEvent("collectBtn");
        }

        public void SkipButton_Up()
        {
            _skipButton.StateMachine.SendEvent("up");
        }

        /// <summary>
        /// Lookups are chained, each searching under a node found earlier, so reordering can read a
        /// field before it is set: _typeButton needs _mainButton, which needs _statesButton.
        /// </summary>
        protected override void InitializeComponents()
        {
            _statesFlashPage = _sceneObject.FindById<ControlNode>("statesFlashPage");
            _characterFlashHolder = _statesFlashPage.FindById<ContainerNode>("characterFlashHolder");
            _characterHolder = _statesFlashPage.FindById<ContainerNode>("characterHolder");
            _progressMission = _statesFlashPage.FindById<ProgressBarNode>("progressMission");
            _statesInfoBtn = _statesFlashPage.FindById<ControlNode>("statesInfoBtn");
            _holderForIcon = _statesFlashPage.FindById<ContainerNode>("holderForIcon");
            _missionTxt = _statesFlashPage.FindById<MultilineBitmapTextNode>("missionTxt");
            _defaultImage = _statesFlashPage.FindById<ControlNode>("defaultImage");
            _rewardsLinePrize = _statesFlashPage.FindById<LinearLayoutGroupNode>("rewardsLinePrize");
            _coinsTxt = _statesFlashPage.FindById<MultilineBitmapTextNode>("coinsTxt");
            _newStyleRibbonHolder = _statesFlashPage.FindById<ContainerNode>("newStyleRibbonHolder");
            _statesButton = _statesFlashPage.FindById<ControlNode>("statesButton");
            _missionLevel = _progressMission.FindById<BitmapTextNode>("missionLevel");
            _infoButton = _statesInfoBtn.FindById<ButtonNode>("infoButton");
            _iconStates = _holderForIcon.FindById<ControlNode>("iconStates");
            _defaultImageHolder = _defaultImage.FindById<ContainerNode>("defaultImageHolder");
            _mainButton = _statesButton.FindById<ButtonNode>("mainButton");
            _skipButton = _statesButton.FindById<ButtonNode>("skipButton");
            _questTypeIconPlaceholder = _iconStates.FindById<ContainerNode>("questTypeIconPlaceholder");
            _machineIcon = _iconStates.FindById<ContainerNode>("machineIcon");
            _typeButton = _mainButton.FindById<ControlNode>("typeButton");
            _holderBtnLetsGo = _typeButton.FindById<SpriteNode>("holderBtnLetsGo");
            _holderBtnCollect = _typeButton.FindById<SpriteNode>("holderBtnCollect");
            base.InitializeComponents();
        }
    }
}
