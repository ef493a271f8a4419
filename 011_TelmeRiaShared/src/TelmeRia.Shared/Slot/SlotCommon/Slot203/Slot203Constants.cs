/*
 * Fixed values for one slot: ReelCount and LineCount are both 5, several engine, zone and stage
 * ids are 0, GoblinsCount is 7, and the two scatter icon ids differ.
 */
namespace TelmeRia.Slot.SlotCommon.Slot203;

internal static class Slot203Constants
{
    public const int ReelCount = 5;
    public const int LineCount = 5;
    public const int RegularEngineIndex = 0;
    public const int RegularZoneId = 0;
    public const int FirstReelFormatZoneId = 1;
    public const int SecondReelFormatZoneId = 2;
    public const int LockedBonusStageId = 0;
    public const int GoblinsCount = 7;
    public const int ScatterIconId = 1;
    public const int FreeSpinsScatterIconId = 31;
}
