/*
 * String keys under which bonus start and end data are shared.
 */
namespace TelmeRia.Slot.Slot.Slot383
{
    public class Slot383SharedDataTag
    {
        public const string BonusStartData = "BonusStartData";
        
        public const string BonusEndData = nameof(BonusEndData);
    }
}
