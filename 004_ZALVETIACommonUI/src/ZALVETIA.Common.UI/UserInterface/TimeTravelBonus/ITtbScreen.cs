/*
 * Contract of a screen that exposes five container nodes, a settable external multiplier, seven
 * parameterless void methods, and two calls that refresh benefit values and apply a BoostType.
 */
using ZALVETIA.Common.Model.BoostMode.Model;
using ZALVETIA.Common.Model.TimeTravelBonus;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;

namespace ZALVETIA.Common.UI.UserInterface.TimeTravelBonus
{
    public interface ITtbScreen
    {
        ContainerNode BoostModeHolder { get; }

        ContainerNode BoostAreYouSureHolder { get; }

        ContainerNode BoostHookHolder { get; }

        ContainerNode BoostCollectHolder { get; }

        ContainerNode BenefitsTooltipHolder { get; }

        int ExternalMultiplier { get; set; }

        void LegacyMadnessContainer_LegacyMadness();

        void LegacyBonusContainer_LegacyBonus();

        void ButtonStatesContainer_UsualCollect();

        void BoostAnimCollect_BoostOff();

        void BadgeAnimStates_StandTransition();

        void CollectButton_Up();

        void ButtonStatesContainer_NotBoostedCollect();

        /// <summary>
        /// Omitting the argument passes false.
        /// </summary>
        void UpdateBenefitValues(bool boosted = false);

        void SetBoostModeState(BoostType boostType);
    }
}
