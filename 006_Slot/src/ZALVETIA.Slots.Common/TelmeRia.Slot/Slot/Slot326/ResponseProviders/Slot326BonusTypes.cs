namespace TelmeRia.Slot.Slot.Slot326.ResponseProviders
{
    public enum Slot326BonusTypes
    {
        BlueWheel = 0,
        PurpleWheel = 40,
        GreenWheel = 41,
        PickBonus = 42,            
        PickBonusMiniJpFinishCheat = 43,
        PickBonusMinorJpFinishCheat = 44,
        PickBonusMajorJpFinishCheat = 45,
        PickBonusGrandJpNoFinish = 46,
        // the bonus rooms Slot326BonusGameTypeProvider maps to free spins and re-spins (values are guesses)
        BonusMiniGameType = 1,
        FreeSpinsFsCount = 2,
        FreeSpinsFsMul = 3,
        ReSpinsReSpinCount = 4,
        ReSpinsWinMul = 5,
        ReSpinsSymMul = 6,
        ReSpinsWildChange = 7,
        ReSpinsHoldFS = 8,
        // the bonus rooms Slot353BonusGameTypeProvider maps to free spins and mini games (values are guesses)
        MainBonusStandard = 9,
        MainBonusParticipantExternalRoom = 10,
        MainBonusParticipantRoom = 11,
        PrizeBonusStandard = 12,
        PrizeBonusParticipantExternalRoom = 13,
        PrizeBonusParticipantRoom = 14,
        PrizeBonus1 = 15,
        PrizeBonusParticipantQuest = 16,
    }
}
