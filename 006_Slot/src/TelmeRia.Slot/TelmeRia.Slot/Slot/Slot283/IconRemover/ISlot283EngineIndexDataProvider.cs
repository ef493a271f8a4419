/*
 * Supplies one integer engine index on each request.
 */
namespace TelmeRia.Slot.Slot.Slot283.IconRemover
{
    public interface ISlot283EngineIndexDataProvider
    {
        int GetEngineIndex();
    }
}
