/*
 * A promotion-group tooltip that shows level-ending, level-boom, even/odd, free-XP, next-level and
 * remaining-experience texts. The constructor stores the two level values and registers the
 * tooltip as a listener for XP multiplier events; Dispose removes it again. Initialize finds the
 * text nodes by breadth-first search and writes the values that are fixed for the object's
 * lifetime. Update stores values from PromotionGroupTooltipEvent, and those values reach the
 * screen when the base enters the active state. An XP multiplier event overwrites the
 * remaining-experience text directly. The last message's flag decides whether the base touch hook
 * is added.
 */
using ZALVETIA.Common.Model.Promotions;
using ZALVETIA.Common.Model.Tooltip;
using ZALVETIA.Common.UserInterface.Tooltips.Promotions;
using JetBrains.Annotations;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Events.TooltipEvents;

namespace ZALVETIA.Common.UI.UserInterface.Tooltips.Promotions
{
    [NotUniquePerMoment]
    internal class PromotionGroupTooltip : AbstractPromotionTooltip, IListener<XpMultiplierTooltipEvent>
    {
        #region Fields

        /// <summary>
        /// Set once by the constructor and written to text only in Initialize.
        /// </summary>
        private readonly int _levelEnded;
        private readonly int _levelBoomValue;
        private BitmapTextNode _freeXpMultiplierText;
        private BitmapTextNode _levelBoomText;
        private BitmapTextNode _timesBoomText;
        private BitmapTextNode _evenOddText;
        private BitmapTextNode _nextLevelText;
        private BitmapTextNode _experienceToNextLevelText;
        private int _freeXpMultiplier;
        private int _nextLevel;
        private double _experienceToNextLevel;
        private const string EvenText = "EVEN";
        private const string OddText = "ODD";
        /// <summary>
        /// Starts true, so the touch hook is added until a message turns it off.
        /// </summary>
        private bool _isUseTouchHook = true;

        #endregion

        #region Constructors and Destructors

        public PromotionGroupTooltip([NotNull] IEventAggregator eventAggregator, [NotNull] ControlNode controlNode, [NotNull] ContainerNode parentScene,
            int levelEnded, int levelBoomValue, string statesContainer = null)
            : base(PromotionTooltipType.PromotionsGroup, eventAggregator, controlNode, parentScene, statesContainer)
        {
            _levelEnded = levelEnded;
            _levelBoomValue = levelBoomValue;
            // The listener is registered before Initialize runs. A multiplier event arriving
            // before Initialize finds the text nodes therefore has no node to write to.
            EventAggregator.AddListener(this);
        }

        #endregion

        public override void Initialize()
        {
            base.Initialize();
            var levelEndedText = ControlNode.BfSearch<BitmapTextNode>("txtEndingIn");
            _levelBoomText = ControlNode.BfSearch<BitmapTextNode>("level_txt_boom");
            _timesBoomText = ControlNode.BfSearch<BitmapTextNode>("times_txt");
            _freeXpMultiplierText = ControlNode.BfSearch<BitmapTextNode>("free_xp_txt");
            _evenOddText = ControlNode.BfSearch<BitmapTextNode>("even_odd_txt");
            _nextLevelText = ControlNode.BfSearch<BitmapTextNode>("next_level_txt");
            _experienceToNextLevelText = ControlNode.BfSearch<BitmapTextNode>("deficient_experience_txt");
            levelEndedText.TextRenderer.Text = _levelEnded.ToString();
            _levelBoomText.TextRenderer.Text = _levelBoomValue.ToString();
            _timesBoomText.TextRenderer.Text = _levelBoomValue.ToString();
            // Only 1 and 2 set this text ("ODD" and "EVEN"). Any other value leaves whatever the
            // scene already holds.
            if (_levelBoomValue == 1)
            {
                _evenOddText.TextRenderer.Text = OddText;
            }
            else if (_levelBoomValue == 2)
            {
                _evenOddText.TextRenderer.Text = EvenText;
            }
        }

        public override void Show()
        {
            // Like the vault promotion tooltip, an empty state keeps the tooltip hidden.
            if (_currentState == EmptyState)
            {
                return;
            }

            base.Show();
        }

        public override void Update<TMessageType>(TMessageType message)
        {
            if (message is PromotionGroupTooltipEvent promoMessage)
            {
                // Only stores values. The on-screen text changes later, in SetActiveState.
                _freeXpMultiplier = promoMessage.FreeXpMultiplier;
                _isUseTouchHook = promoMessage.IsUseTouchHook;
                _nextLevel = promoMessage.NextLevel;
                _experienceToNextLevel = promoMessage.ExperienceToNextLevel;
            }

            base.Update(message);
        }

        /// <summary>
        /// The last PromotionGroupTooltipEvent decides whether the base adds its touch hook.
        /// </summary>
        protected override void AddTouchHook()
        {
            if (_isUseTouchHook)
            {
                base.AddTouchHook();
            }
        }

        /// <summary>
        /// Writes the stored values before the base switches state, so the active state opens with
        /// current numbers.
        /// </summary>
        protected override void SetActiveState()
        {
            _freeXpMultiplierText.TextRenderer.Text = _freeXpMultiplier.ToString();
            _nextLevelText.TextRenderer.Text = _nextLevel.ToString();
            // A double prints with the current culture's default formatting, so a fractional
            // amount shows its decimals.
            _experienceToNextLevelText.TextRenderer.Text = _experienceToNextLevel.ToString();
            base.SetActiveState();
        }

        /// <summary>
        /// This path writes the text immediately rather than waiting for SetActiveState. It keeps
        /// the stored value in step, so a later activation shows the same number.
        /// </summary>
        public void Handle(XpMultiplierTooltipEvent message)
        {
            _experienceToNextLevel = message.PointsToNextLevel;
            _experienceToNextLevelText.TextRenderer.Text = _experienceToNextLevel.ToString();
        }

        public override void Dispose()
        {
            // Unregisters before the base disposal, so no multiplier event reaches a disposed
            // tooltip.
            EventAggregator.RemoveListener(this);
            base.Dispose();
        }
    }
}
