/*
 * Visitor over benefit icon state types, with one Visit overload per concrete state, 38 in all. It
 * works with IBenefitIconState.Accept: overloads are chosen at compile time and none takes
 * IBenefitIconState, so code that holds only the interface type calls Accept with a visitor
 * instead of calling Visit directly.
 */
using ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels;

namespace ZALVETIA.Common.Model.BenefitIcons.IconStateModels
{
    public interface IBenefitIconsStateVisitor
    {
        /// <summary>
        /// Adding a state type means adding an overload here, and every implementing visitor then
        /// fails to compile until it handles the new type.
        /// </summary>
        void Visit(TokensBenefitIconState state);
        void Visit(CraftingBenefitIconState state);
        void Visit(CollectiblesBenefitIconState state);
        void Visit(HpBenefitIconState state);
        void Visit(TrsBenefitIconState state);
        void Visit(BoostBenefitIconState state);
        void Visit(ExtraPicksBenefitIconState state);
        void Visit(StampCardBenefitIconState state);
        void Visit(NewExtraPicksBenefitIconState state);
        void Visit(TreatPointsBenefitIconState state);
        void Visit(PetProgressBoostBenefitIconState state);
        void Visit(MachineFeatureBenefitIconState state);
        void Visit(CraftingJokerBoxBenefitIconState state);
        void Visit(WheelBenefitIconState state);
        void Visit(ExpressSuperBonusBenefitIconState state);
        void Visit(ExternalBonusGameBenefitIconState state);
        void Visit(DigitDashBoosterBenefitIconState state);
        void Visit(PetAccessoryBenefitIconState state);
        void Visit(PetWashMeBenefitIconState state);
        void Visit(PalaceScapesBoxBenefitIconState state);
        void Visit(PalaceGoldiesBenefitIconState state);
        void Visit(DoubleGoldiesIconState state);
        void Visit(SkinSpinBenefitIconState state);
        void Visit(SkuBoxBenefitIconState state);
        void Visit(GoldenWheelBenefitIconState state);
        void Visit(GamePassBenefitIconState state);
        void Visit(SnapsBoostersBenefitIconState state);
        void Visit(ReelTravelersBoosterBenefitIconState state);
        void Visit(LuckyItemBenefitIconState state);
        void Visit(CraftingPointsBoosterBenefitsIconState state);
        void Visit(BaseGameSkuBenefitIconState state);
        void Visit(ProgressiveChestBenefitIconState state);
        void Visit(ScratchCardBenefitIconState state);
        void Visit(PetExtraTimeBenefitIconState state);
        void Visit(StdTilesBenefitIconState state);
        void Visit(CoinDozerChipsBenefitIconState state);
        void Visit(SlotFactoryCratesBenefitIconState state);
        /// <summary>
        /// Overload order carries no meaning; the overload is selected by the argument's type
        /// alone.
        /// </summary>
        void Visit(GemsBenefitIconState state);
    }
}
