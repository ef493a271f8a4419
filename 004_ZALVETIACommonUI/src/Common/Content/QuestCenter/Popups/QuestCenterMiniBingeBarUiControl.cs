/*
 * Drives a compact binge progress bar made of a numeric bar, a points label, a clickable button
 * and state-machine nodes for the logo, prize, fill and flare visuals. InitializeComponents finds
 * every node by id, and OnInitialize then hooks the button, so the lookup must come first. Callers
 * set or animate the bar value, write the label and switch visuals through the delegated methods,
 * each of which sends one fixed event name to one node. Button clicks are relayed through
 * MiniBingeClicked.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter.Popups
{
    [SceneResource("QuestCenter/DailyPage/miniBingeBar.object", AsyncStates.LoadInBackground)]
    public class QuestCenterMiniBingeBarUiControl : UiControl
    {
        /// <summary>
        /// Exposes the label and the icon container so callers can fill them directly.
        /// </summary>
        public BitmapTextNode BingePointsValue => _pointsValue;
        public ContainerNode GroupIconHolder => _groupIconsHolder;
        /// <summary>
        /// Event names for all of the state nodes together. Each delegated method below sends one
        /// of these literals.
        /// </summary>
        public static class States
        {
            public const string Hide = "hide";
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
            public const string ProStatic = "proStatic";
            public const string ProIntro = "proIntro";
            public const string None = "none";
            public const string Animated = "animated";
            public const string Up = "up";
            public const string HideBtn = "hideBtn";
            public const string Logo = "logo";
            public const string LogoAnim = "logoAnim";
            public const string LogoMiniBinge = "logoMiniBinge";
            public const string Box = "box";
            public const string BoxAnim = "boxAnim";
            public const string Prime = "prime";
            public const string Basic = "basic";
        }

        /// <summary>
        /// A public delegate field rather than an event, so any caller can replace or clear it by
        /// assignment. While it is null, clicks do nothing.
        /// </summary>
        public Action MiniBingeClicked;

        protected ControlNode _progressStates;
        protected ProgressBarNode _progressBar;
        protected ButtonNode _miniBingeBtn;
        protected ControlNode _bingeLogoStates;
        protected ControlNode _prizeStates;
        protected ControlNode _progressFillStates;
        protected ControlNode _greenFlare;
        protected BitmapTextNode _pointsValue;
        protected ContainerNode _groupIconsHolder;

        public QuestCenterMiniBingeBarUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        #region protected IControlConstructor methods

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _miniBingeBtn.Clicked += OnMiniBingeClicked;
        }

        #endregion

        #region public methods

        /// <summary>
        /// Sets the bar at once with no animation, then rewrites the label.
        /// </summary>
        public void SetProgressBar(float percent, long bingePoints, int nextMilestoneBingePoints)
        {
            _progressBar.Numeric.Value = percent;
            SetBarPoints(bingePoints, nextMilestoneBingePoints);
        }

        public void SetBarPoints(long bingePoints, int nextMilestoneBingePoints)
        {
            // Shows raw counts, not the percentage. For example, 150 and 200 give "150/200".
            _pointsValue.TextRenderer.Text = $"{bingePoints}/{nextMilestoneBingePoints}";
        }

        /// <summary>
        /// Animates from the bar's current numeric value to value over animationDuration. The task
        /// from StartActionAsync is not awaited, so this returns at once and callers cannot wait
        /// for the animation to finish. The token is the only way to stop it.
        /// </summary>
        public void StartProgressBarAnimation(float value, int animationDuration, CancellationToken token)
        {
            var animateProgressBarAction = _progressBar.GetAnimateProgressBarValueAction(_progressBar.Numeric.Value, value, animationDuration);
            _progressBar.StartActionAsync(animateProgressBarAction, token);
        }

        #endregion

        #region Delegated parts

        #region node _progressStates

        /// <summary>
        /// These are synchronous sends that return no task. The _Async methods further down post
        /// the same events and can be awaited.
        /// </summary>
        public void ProgressStates_Hide() => _progressStates.StateMachine.SendEvent("hide");
        public void ProgressStates_Intro() => _progressStates.StateMachine.SendEvent("intro");
        public void ProgressStates_Static() => _progressStates.StateMachine.SendEvent("static");
        public void ProgressStates_Outro() => _progressStates.StateMachine.SendEvent("outro");

        #endregion

        #region node _progressFillStates

        public void ProgressFillStates_ProStatic() => _progressFillStates.StateMachine.SendEvent("proStatic");
        public void ProgressFillStates_ProIntro() => _progressFillStates.StateMachine.SendEvent("proIntro");

        #endregion

        #region node _greenFlare

        public void GreenFlare_None() => _greenFlare.StateMachine.SendEvent("none");
        public void GreenFlare_Animated() => _greenFlare.StateMachine.SendEvent("animated");

        #endregion

        #region node _miniBingeBtn

        public void MiniBingeBtn_Up() => _miniBingeBtn.StateMachine.SendEvent("up");
        public void MiniBingeBtn_HideBtn() => _miniBingeBtn.StateMachine.SendEvent("hideBtn");

        #endregion

        #region node _bingeLogoStates

        public void BingeLogoStates_Logo() => _bingeLogoStates.StateMachine.SendEvent("logo");
        public void BingeLogoStates_LogoAnim() => _bingeLogoStates.StateMachine.SendEvent("logoAnim");
        public void BingeLogoStates_LogoMiniBinge() => _bingeLogoStates.StateMachine.SendEvent("logoMiniBinge");

        #endregion

        #region node _prizeStates

        public void PrizeStates_Box() => _prizeStates.StateMachine.SendEvent("box");
        public void PrizeStates_BoxAnim() => _prizeStates.StateMachine.SendEvent("boxAnim");
        public void PrizeStates_Prime() => _prizeStates.StateMachine.SendEvent("prime");
        public void PrizeStates_Basic() => _prizeStates.StateMachine.SendEvent("basic");

        #endregion

        #region node _progressStates

        /// <summary>
        /// Awaitable versions that post the same event names as the synchronous methods for this
        /// node.
        /// </summary>
        public Task ProgressStates_Intro_Async(CancellationToken token = default) => _progressStates.PostStateMachineEventAsync("intro", token);
        public Task ProgressStates_Static_Async(CancellationToken token = default) => _progressStates.PostStateMachineEventAsync("static", token);
        public Task ProgressStates_Outro_Async(CancellationToken token = default) => _progressStates.PostStateMachineEventAsync("outro", token);

        #endregion

        #region node _greenFlare

        public Task GreenFlare_Animated_Async(CancellationToken token = default) => _greenFlare.PostStateMachineEventAsync("animated", token);

        #endregion

        #region node _bingeLogoStates

        public Task BingeLogoStates_LogoAnim_Async(CancellationToken token = default) => _bingeLogoStates.PostStateMachineEventAsync("logoAnim", token);
        public Task BingeLogoStates_LogoMiniBinge_Async(CancellationToken token = default) => _bingeLogoStates.PostStateMachineEventAsync("logoMiniBinge", token);

        #endregion

        #region node _prizeStates

        public Task PrizeStates_BoxAnim_Async(CancellationToken token = default) => _prizeStates.PostStateMachineEventAsync("boxAnim", token);
        public Task PrizeStates_Prime_Async(CancellationToken token = default) => _prizeStates.PostStateMachineEventAsync("prime", token);
        public Task PrizeStates_Basic_Async(CancellationToken token = default) => _prizeStates.PostStateMachineEventAsync("basic", token);

        #endregion

        #endregion

        #region protected methods

        protected override void InitializeComponents()
        {
            // The lookups follow the scene tree. The bar, button, logo and prize nodes sit under
            // progressStates, and the fill, flare and label sit under the bar. The icon holder
            // sits under the prize node, so each lookup depends on the node found before it.
            _progressStates = _sceneObject.FindById<ControlNode>("progressStates");
            _progressBar = _progressStates.FindById<ProgressBarNode>("progressBar");
            _miniBingeBtn = _progressStates.FindById<ButtonNode>("miniBingeBtn");
            _bingeLogoStates = _progressStates.FindById<ControlNode>("bingeLogoStates");
            _prizeStates = _progressStates.FindById<ControlNode>("prizeStates");
            _progressFillStates = _progressBar.FindById<ControlNode>("progressFillStates");
            _greenFlare = _progressBar.FindById<ControlNode>("greenFlare");
            _pointsValue = _progressBar.FindById<BitmapTextNode>("pointsValue");
            _groupIconsHolder = _prizeStates.FindById<ContainerNode>("groupIconsHolder");

            base.InitializeComponents();
        }

        #endregion

        #region private methods

        /// <summary>
        /// Relays the button's Clicked to whatever delegate is assigned at that moment.
        /// </summary>
        private void OnMiniBingeClicked()
        {
            MiniBingeClicked?.Invoke();
        }

        #endregion
    }

}
