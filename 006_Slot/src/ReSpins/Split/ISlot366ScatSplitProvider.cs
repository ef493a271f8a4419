/*
 * Supplies the Slot366 scatter split model for split-mode respins.
 */
using TelmeRia.Slot.Slot.Slot366.Model.ReSpin;

namespace TelmeRia.Slot.Slot.Slot366.Features.Respins.Split
{
    public interface ISlot366ScatSplitProvider
    {
        Slot366SplitScatModel GetScats();
    }
}
