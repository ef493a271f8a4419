/*
 * Config for Slot366 collect mode, giving the scatter collect colour as a string.
 */
namespace TelmeRia.Slot.Slot.Slot366.Features.Respins.Collect
{
    public interface ISlot366CollectModeConfig
    {
        string ScatCollectColor { get; }
    }
}
