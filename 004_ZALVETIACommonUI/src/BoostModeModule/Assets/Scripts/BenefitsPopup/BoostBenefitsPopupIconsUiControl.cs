/*
 * Icon of one boostable feature in the boost benefits popup. After initialization, a map from
 * feature to action picks which icon state the state node shows, and the multiplier text shows a
 * number. Up to five of these controls may exist at one moment.
 */
using System;
using System.Collections.Generic;
using ZALVETIA.Common.Model.BoostMode;
using ZALVETIA.Common.Model.BoostMode.Model;
using JetBrains.Annotations;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.BoostMode;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using XLog;

namespace ZALVETIA.Common.UserInterface.BoostMode.BenefitsPopupItems
{
    /// <summary>
    /// Uses the int constructor, so at most five instances may exist at one moment.
    /// </summary>
    [NotUniquePerMoment(5)]
    [SceneResource("BoostMode/BenefitsPopup/BoostBenefitsPopupIcons.object")]
    public class BoostBenefitsPopupIconsUiControl : UiControl, IBoostableFeatureIcon
    {
        [UsedImplicitly]
        public static class States
        {
            public const string LevelUpRewardsIcon        = "levelUpRewardsIcon";
            public const string PersonalOffersIcon        = "personalOffersIcon";
            public const string HourlyBonusIcon        = "hourlyBonusIcon";
            public const string TimeTravelBonusIcon        = "timeTravelBonusIcon";
            public const string BoostWheelIcon        = "boostWheelIcon";
        }
        
        protected ControlNode _benefitsPopupIconsStates;
        protected BitmapTextNode _multiplierText;
        
        /// <summary>
        /// Filled in OnInitialize; until then, SetIconsView does nothing.
        /// </summary>
        private readonly IDictionary<BoostableFeature, Action> _iconsViewDictionary = new Dictionary<BoostableFeature, Action>();

        public BoostBenefitsPopupIconsUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Dictionary.Add throws on a repeated key, so this must run only once per control. The
            // time travel icon state has no entry, so it is reached only by calling its method
            // directly.
            _iconsViewDictionary.Add(BoostableFeature.LevelUp, BenefitsPopupIconsStates_LevelUpRewardsIcon);
            _iconsViewDictionary.Add(BoostableFeature.PersonalOffers, BenefitsPopupIconsStates_PersonalOffersIcon);
            _iconsViewDictionary.Add(BoostableFeature.HourlyBonus, BenefitsPopupIconsStates_HourlyBonusIcon);
            _iconsViewDictionary.Add(BoostableFeature.BoostWheel, BenefitsPopupIconsStates_BoostWheelIcon);
        }

        /// <summary>
        /// The loaded scene object this control wraps, exposed through the icon interface.
        /// </summary>
        public AbstractNode SceneObject => _sceneObject;

        /// <summary>
        /// A feature without a map entry leaves the icon state unchanged; the boost type does not
        /// affect which state is sent.
        /// </summary>
        public void SetIconsView(BoostableFeature feature, BoostType boostType)
        {
            if (_iconsViewDictionary.ContainsKey(feature))
            {
                _iconsViewDictionary[feature]();
            }
        }

        public void SetMultiplierText(int multiplier, BoostType boostType)
        {
            // Shown as a plain number; the boost type has no effect on it.
            _multiplierText.TextRenderer.Number = multiplier;
        }

        public void BenefitsPopupIconsStates_LevelUpRewardsIcon()
        {
            _benefitsPopupIconsStates.StateMachine.SendEvent("levelUpRewardsIcon");
        }

        public void BenefitsPopupIconsStates_PersonalOffersIcon()
        {
            _benefitsPopupIconsStates.StateMachine.SendEvent("personalOffersIcon");
        }

        public void BenefitsPopupIconsStates_HourlyBonusIcon()
        {
            _benefitsPopupIconsStates.StateMachine.SendEvent("hourlyBonusIcon");
        }

        public void BenefitsPopupIconsStates_TimeTravelBonusIcon()
        {
            _benefitsPopupIconsStates.StateMachine.SendEvent("timeTravelBonusIcon");
        }
        
        public void BenefitsPopupIconsStates_BoostWheelIcon()
        {
            _benefitsPopupIconsStates.StateMachine.SendEvent("boostWheelIcon");
        }
        protected override void InitializeComponents()
        {
            // MultiplierText is searched inside the state node, so in the scene it must sit within
            // BenefitsPopupIconsStates.
            _benefitsPopupIconsStates = _sceneObject.FindById<ControlNode>("BenefitsPopupIconsStates");
            _multiplierText = _benefitsPopupIconsStates.FindById<BitmapTextNode>("MultiplierText");
            base.InitializeComponents();
        }
    }
}
