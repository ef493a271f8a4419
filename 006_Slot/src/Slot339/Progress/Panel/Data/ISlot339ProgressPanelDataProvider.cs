/*
 * Declares a provider that returns the data for the slot 339 progress panel.
 */
namespace TelmeRia.Slot.Slot.Slot339.Progress.Panel.Data;

public interface ISlot339ProgressPanelDataProvider
{
    Slot339ProgressPanelData GetData();
}
