/*
 * Holds the index of the regular reel engine, which the cash icons component uses.
 */
namespace TelmeRia.Slot.Slot.Slot269.Config
{
    public class Slot269EngineConfig : ISlot269EngineConfig
    {
        public int RegularEngineIndex { get; set; }
    }
}
