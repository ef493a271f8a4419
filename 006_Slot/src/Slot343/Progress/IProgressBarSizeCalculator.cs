using TelmeRia.Shared.Slot.Progress;

namespace TelmeRia.Slot.Slot.Slot343.Progress;

public interface IProgressBarSizeCalculator
{
    int GetSize(int size);
    int CalculateSize();
    ProgressByBetItemModel ProgressByBetItemModel();    //returns progress by bet data
}
