/*
 * Backs the quest center tile on the lobby dashboard. It reports touches on its click area through
 * OnAreaClicked, fills a progress bar with a caption and a mission line, and switches the tile
 * between default, comeback and loading looks. The image and timer holders are exposed so other
 * code can place content inside them. The progress caption switches between a count and a
 * percentage depending on the target size, while the bar itself always uses the percentage. All
 * nodes are found under _questCenterStates in InitializeComponents, which must run before
 * OnInitialize hooks the click area.
 */
using System;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter
{
    [SceneResource("LobbyCustomization/Dashboard/questCenter.object", AsyncStates.Optional)]
    public class QuestCenterTallIconUiControl : LayoutElementUiControl
    {
        #region Constants

        /// <summary>
        /// Targets with a required count up to and including this value show achieved over
        /// required; larger targets show a percentage instead.
        /// </summary>
        private const int MaximumTargetWithoutPercent = 100;

        #endregion

        #region Protected Fields

        protected ControlNode _questCenterStates;
        protected WidgetNode _clickArea;
        protected ProgressBarNode _progressBar;
        protected MultilineBitmapTextNode _pbValue;
        protected ContainerNode _imgHolder;
        protected MultilineBitmapTextNode _dqText;
        protected ControlNode _baseTimerStates;
        protected ContainerNode _timerHolder;
        protected ContainerNode _progress;

        #endregion

        #region Public Properties

        public ContainerNode ImageHolder => _imgHolder;

        public ContainerNode TimerHolder => _timerHolder;

        #endregion

        #region Public Events

        public event Action OnAreaClicked;

        #endregion

        #region Public Constructors

        public QuestCenterTallIconUiControl(BoundsLayoutElementNode rootNode)
            : base(rootNode)
        { }

        #endregion

        #region Public Methods

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Every TouchEvent raised by the click area invokes OnAreaClicked, with no filter on
            // the touch phase, and then Ignore is called on the event.
            _clickArea.TouchEvent += (sceneObject, e) =>
            {
                OnAreaClicked?.Invoke();
                e.Ignore();
            };
        }

        public void SetProgressBarText(CompletionTargetModel target)
        {
            // A null target leaves both the caption and the bar as they were.
            if (target == null)
            {
                return;
            }

            // Example: Required 80 with Achieved 20 shows the two shortened counts around a slash;
            // Required 500 with Progress 40 shows "40 %".
            if (target.Required <= MaximumTargetWithoutPercent)
            {
                string achievedStr = target.Achieved.ToShortenedString();
                string requiredStr = target.Required.ToShortenedString();
                _pbValue.TextRenderer.Text = $"{achievedStr} / {requiredStr}";
            }
            else
            {
                _pbValue.TextRenderer.Text = $"{target.Progress} %";
            }

            // Progress is read on a 0 to 100 scale and divided in float, so 40 gives 0.4 and 33
            // gives 0.33.
            _progressBar.Numeric.Value = target.Progress / 100f;
        }

        public void SetMissionText(string missionText)
        {
            // Null or empty input keeps the previous mission text rather than clearing it.
            if (missionText.IsNullOrEmpty())
            {
                return;
            }
            // ToUpper without arguments uses the current culture's casing rules.
            _dqText.TextRenderer.Text = missionText.ToUpper();
        }

        public void ShowComebackState()
        {
            QuestCenterStates_ComeBack();
        }

        public void ShowDefaultState()
        {
            QuestCenterStates_Default();
        }

        public void ShowLoadingState()
        {
            QuestCenterStates_Loading();
        }

        #region Generated STATEMACHINE Methods

        #region Public API

        public static class States
        {
            public const string Default = "default";
            public const string ComeBack = "comeBack";
            public const string Loading = "loading";
            public const string Show = "show";
            public const string Hide = "hide";
        }

        public void QuestCenterStates_Default()
        {
            _questCenterStates.StateMachine.SendEvent(States.Default);
        }

        public void QuestCenterStates_ComeBack()
        {
            _questCenterStates.StateMachine.SendEvent(States.ComeBack);
        }

        public void QuestCenterStates_Loading()
        {
            _questCenterStates.StateMachine.SendEvent(States.Loading);
        }

        public void BaseTimerStates_Show()
        {
            _baseTimerStates.StateMachine.SendEvent(States.Show);
        }

        public void BaseTimerStates_Hide()
        {
            _baseTimerStates.StateMachine.SendEvent(States.Hide);
        }

        #endregion

        #region Protected Methods

        protected override void InitializeComponents()
        {
            // Every node except _progress is searched under _questCenterStates; _progress is
            // looked up under _progressBar, so the bar must be found first.
            this._questCenterStates = _sceneObject.FindById<ControlNode>("questCenterStates");
            this._clickArea = _questCenterStates.FindById<WidgetNode>("clickArea");
            this._progressBar = _questCenterStates.FindById<ProgressBarNode>("progressBar");
            this._pbValue = _questCenterStates.FindById<MultilineBitmapTextNode>("pbValue");
            this._imgHolder = _questCenterStates.FindById<ContainerNode>("imgHolder");
            this._dqText = _questCenterStates.FindById<MultilineBitmapTextNode>("dqText");
            this._baseTimerStates = _questCenterStates.FindById<ControlNode>("baseTimerStates");
            this._timerHolder = _questCenterStates.FindById<ContainerNode>("timerHolder");
            this._progress = _progressBar.FindById<ContainerNode>("progress");
            base.InitializeComponents();
        }

        #endregion

        #endregion
        #endregion
    }
}
