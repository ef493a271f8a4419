/*
 * Supplies the Slot366 scatter collect model for collect-mode respins.
 */
using TelmeRia.Slot.Slot.Slot366.Model.ReSpin;

namespace TelmeRia.Slot.Slot.Slot366.Features.Respins.Collect
{
    public interface ISlot366ScatCollectProvider
    {
        Slot366CollectScatModel GetScats();
    }
}
