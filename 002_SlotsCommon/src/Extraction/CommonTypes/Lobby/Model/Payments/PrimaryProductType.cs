/*
 * Product types with implicit values from 0. None is 0, which is also the value of an unset field,
 * and inserting a member renumbers every later one.
 */
namespace Slots.Common.Lobby.Model.Payments {
    public enum PrimaryProductType {
        None,
        Cashback,
        BlastExtraPicks,
        CashbackLeprechaun,
        ExtraWheel,
        JokerChest,
        CollectiblesCardPackage,
        Crafting,
        TicketsPackage,
        XpMultiplier,
        DoubleCoinsGiftMultiplier,
        MegaBonusActivation,
        PetProgressBoost,
        DigitDashBooster,
        PalaceScapesBox,
        GamePass,
        ReelTravelersBooster,
        SnapsBoosters,
        AlbumLuckyItem,
        Tokens,
        PetLevelResetExtraTime
    }
}
