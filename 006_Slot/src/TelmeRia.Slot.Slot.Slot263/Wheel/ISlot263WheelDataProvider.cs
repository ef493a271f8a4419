/*
 * Read-only view of the current prize and of the inner and outer wheel sectors and rotation needs,
 * refreshed by Restore and Update. PrizeType lists the prize kinds it reports, ending in
 * Undefined.
 */
namespace TelmeRia.Slot.Slot.Slot263.Wheel
{
    public interface ISlot263WheelDataProvider
    {
        int PrizeId { get; }
        int PrizeValue { get; }
        bool IsFeatureActive { get; }
        PrizeType PrizeType { get; }
        int OuterWheelSectorId { get; }
        int InnerWheelSectorId { get; }
        bool NeedToRotateOuterWheel { get; }
        bool NeedToRotateInnerWheel { get; }
        bool IsOnMultiplierMode { get; }
        void Restore();
        void Update();
    }

    public enum PrizeType
    {
        Wild,
        Jackpot,
        FreeSpins,
        Multiplier,
        Undefined
    }
}
