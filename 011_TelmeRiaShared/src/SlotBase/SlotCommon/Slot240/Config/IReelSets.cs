/*
 * Supplies the available reel sets as one array through a getter-only property.
 */
namespace TelmeRia.Shared.Slot.SlotCommon.Slot240
{
    public interface IReelSets
    {
        ReelSet[] Sets { get; }
    }
    
}
