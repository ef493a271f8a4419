/*
 * Drives the promotions-group button in the top panel, a rotating promotion button that also shows
 * a free XP multiplier and a level character. Update writes these texts, stores the next-level
 * data for the tooltip, and passes the promotion names to SwitchState. SetActive and
 * GetAdditionalPartStateName together add an "_active" or "_disable" part to the MaxBetRush
 * promotion's state names.
 */
using ZALVETIA.Common.Model.Promotions.Types;
using ZALVETIA.Common.Model.Tooltip;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using System.Linq;
using ZALVETIA.Common.Model.Promotions;

namespace ZALVETIA.Common.UserInterface.TopPanel
{
    internal class PromotionsGroupView : RotationPromotionButtonView

    {
        private const string DisableState = "_disable";
        private const string ActiveState = "_active";
        
        private int _freeXpMultiplier;
        private int _nextLevel;
        private double _experienceToNextLevel;
        private readonly BitmapTextNode _freeXpMultiplierTxt;
        private readonly BitmapTextNode _levelUpBoomText;
        private readonly LevelUpBoomLevelsFormatter _levelUpBoomLevelsFormatter;
        private const int MinLevel = 2;
        private bool _isMaxBetActive = true;

        /// <summary>
        /// The empty state is PromotionsGroupState.None's string, which the base shows when no
        /// promotion remains.
        /// </summary>
        public PromotionsGroupView(ButtonNode button,IEventAggregator eventAggregator, string statesContainer) : base(button, eventAggregator, PromotionTooltipType.PromotionsGroup, statesContainer, PromotionsGroupState.None.String())
        {
            _freeXpMultiplierTxt = button.BfSearch<BitmapTextNode>("free_xp_txt");
            _levelUpBoomText = button.BfSearch<BitmapTextNode>("text_boom");
            _levelUpBoomLevelsFormatter = new LevelUpBoomLevelsFormatter();
        }

        public void Update(PromotionsGroupInfo promotionsGroupInfo)
        {
            _freeXpMultiplier = promotionsGroupInfo.FreeXpMultiplier;
            _freeXpMultiplierTxt.TextRenderer.Text = _freeXpMultiplier.ToString();

            // For levels of 2 or below, and for levels with no mapped character, the previous boom
            // text stays in place instead of being cleared.
            if (promotionsGroupInfo.Level > MinLevel)
            {
                var levelSymbol = _levelUpBoomLevelsFormatter.GetSymbolByNumber(promotionsGroupInfo.Level);
                if (levelSymbol != LevelUpBoomLevelsFormatter.EmptySymbol)
                {
                    _levelUpBoomText.TextRenderer.Text = levelSymbol.ToString();
                }
            }

            _nextLevel = promotionsGroupInfo.NextLevel;
            _experienceToNextLevel = promotionsGroupInfo.ExperienceToNextLevel;
            var states = promotionsGroupInfo.Promotions.Select(p => p.String());
            SwitchState(states);
        }

        public void SetActive(bool active)
        {
            // With one promotion, the static state is posted again at once so the new part shows.
            // With several, the next rotation step picks up the flag when it builds a state name.
            _isMaxBetActive = active;
            if (Promotions.Count == 1)
            {
                SetStaticPromotion();
            }
        }

        public void RemovePromotion(string promotion)
        {
            // Does nothing if the promotion is absent; otherwise the remaining list is shown
            // again.
            if (Promotions.Contains(promotion))
            {
                var newPromotions =
                    Promotions.Where(state => state != promotion).ToArray();

                SwitchState(newPromotions);
            }
        }

        protected override PromotionTooltipEvent GetPromotionTooltipEvent()
        {
            return new PromotionGroupTooltipEvent(TooltipType, CurrentState, _freeXpMultiplier, 
                _nextLevel, _experienceToNextLevel, true);
        }

        /// <summary>
        /// For MaxBetRush the result replaces the name, giving names of the form state + "_active"
        /// + status. Other states keep the name passed in.
        /// </summary>
        protected override string GetAdditionalPartStateName(string state, string name)
        {
            if (state == PromotionsGroupState.MaxBetRush.String())
            {
                name = _isMaxBetActive ? ActiveState : DisableState;
            }

            return name;
        }
    }
}
