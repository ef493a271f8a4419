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
    }
}
