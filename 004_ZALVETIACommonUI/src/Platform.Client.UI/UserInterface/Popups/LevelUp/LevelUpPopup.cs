/*
 * Level-up popup whose texts and animations live on named scene nodes and are driven by
 * state-machine events. InitializeComponents finds the nodes and then calls the base. OnInitialize
 * hides the status points, replays popup_show each time the popup opens, forwards collect clicks
 * to the Collected event, and keeps the scene's original price and status texts as format strings.
 * Callers set the level, coins and status points, and CollectAsync plays popup_hide before
 * closing.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;

using ZALVETIA.Common.UserInterface.Popups;
using ZALVETIA.Common.UserInterface.Popups.LevelUp;

using JetBrains.Annotations;

using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Popups.LevelUp
{
    [SceneResource("Popups/LevelUp/scene.object")]
    public class LevelUpPopup : PopupV3<Unit>, ILevelUpPopup
    {
        /// <summary>
        /// Format templates taken from the scene text in OnInitialize; string.Format puts the
        /// comma-separated number in as argument 0.
        /// </summary>
        private string _rewardFormat;
        private string _statusFormat;

        /// <summary>
        /// Parent node for most of the lookups and the target of the popup_show and popup_hide
        /// events.
        /// </summary>
        protected ControlNode _levelUpPopup;
        protected ControlNode _popup_bounds;
        protected ButtonNode _collectBtn;
        protected ControlNode _statusPoints;
        protected BitmapTextNode _priceText;
        protected BitmapTextNode _levelText;
        protected ContainerNode _coinsAnimationHolder;
        protected System.Collections.Generic.IReadOnlyCollection<ControlNode> _levelUpPopupparticlesState;
        protected BitmapTextNode _statusText;

        public LevelUpPopup(ContainerNode node) : base(node)
        {
        }

        public event Action Collected;

        protected override void OnInitialize()
        {
            base.OnInitialize();
            SetStatusPointsVisible(false);

            OnOpened += LevelUpPopup_PopupShow;

            // A click only raises Collected; the popup does not close itself here, which is left
            // to whoever calls CollectAsync.
            _collectBtn.Clicked += () => Collected?.Invoke();
            // These reads must come before any SetCoinsAmount or SetStatusPoints call, since those
            // overwrite the very text used as the template.
            _rewardFormat = _priceText.TextRenderer.Text;
            _statusFormat = _statusText.TextRenderer.Text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                OnOpened -= LevelUpPopup_PopupShow;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Maps the flag to the show or hide event on the StatusPoints node.
        /// </summary>
        public void SetStatusPointsVisible(bool val)
        {
            if (val)
            {
                StatusPoints_Show();
            }
            else
            {
                StatusPoints_Hide();
            }
        }

        public static class States
        {
            public const string PopupShow = "popup_show";
            public const string PopupHide = "popup_hide";
            public const string Up = "up";
            public const string Show = "show";
            public const string Hide = "hide";
        }

        /// <summary>
        /// The getter parses the displayed text and accepts thousands separators; the setter writes
        /// invariant-culture digits, so 12 becomes "12".
        /// </summary>
        public int Level
        {
            get => int.Parse(_levelText.TextRenderer.Text, NumberStyles.AllowThousands);
            set =>_levelText.TextRenderer.Text = value.ToString(CultureInfo.InvariantCulture);
        }
        public void SetStatusPoints(long value)
        {
            // The number takes the {0} place of the template captured at initialization, so the
            // rest of the scene text is kept.
            _statusText.TextRenderer.Text = string.Format(_statusFormat, value.ToCommaSeparatedString());
        }
        public void SetCoinsAmount(long value)
        {
            _priceText.TextRenderer.Text = string.Format(_rewardFormat, value.ToCommaSeparatedString());
        }
        [PublicAPI]
        public async Task CollectAsync()
        {
            // Awaits the hide animation, so Close runs only after popup_hide finishes.
            await _levelUpPopup.PostStateMachineEventAsync("popup_hide");
            Close();
        }
        /// <summary>
        /// Explicit implementation exposing the base IsDisposed through ILevelUpPopup.
        /// </summary>
        bool ILevelUpPopup.IsDisposed => IsDisposed;
        
        /// <summary>
        /// Hooked to OnOpened in OnInitialize, so every opening replays the show animation.
        /// </summary>
        public void LevelUpPopup_PopupShow()
        {
			_levelUpPopup.StateMachine.SendEvent(States.PopupShow);
        }
        public void LevelUpPopup_PopupHide()
        {
			_levelUpPopup.StateMachine.SendEvent(States.PopupHide);
        }
        public void CollectBtn_Up()
        {
			_collectBtn.StateMachine.SendEvent(States.Up);
        }
        public void StatusPoints_Show()
        {
			_statusPoints.StateMachine.SendEvent(States.Show);
        }
        public void StatusPoints_Hide()
        {
			_statusPoints.StateMachine.SendEvent(States.Hide);
        }
        protected override void InitializeComponents()
        {
            _levelUpPopup = _sceneObject.FindById<ControlNode>("LevelUpPopup");
            _popup_bounds = _sceneObject.FindById<ControlNode>("popup_bounds");
            // The following lookups are scoped to the LevelUpPopup node found above, and
            // StatusText to StatusPoints, so these lines depend on their order.
            _collectBtn = _levelUpPopup.FindById<ButtonNode>("CollectBtn");
            _statusPoints = _levelUpPopup.FindById<ControlNode>("StatusPoints");
            _priceText = _levelUpPopup.FindById<BitmapTextNode>("PriceText");
            _levelText = _levelUpPopup.FindById<BitmapTextNode>("LevelText");
            _coinsAnimationHolder = _levelUpPopup.FindById<ContainerNode>("coinsAnimationHolder");
            _levelUpPopupparticlesState = _levelUpPopup.FindAllById<ControlNode>("particlesState");
            _statusText = _statusPoints.FindById<BitmapTextNode>("StatusText");
            base.InitializeComponents();
        }

    }
}
