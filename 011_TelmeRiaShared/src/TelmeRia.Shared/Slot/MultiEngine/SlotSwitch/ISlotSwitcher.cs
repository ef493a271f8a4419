using System.Threading;
using System.Threading.Tasks;


namespace TelmeRia.Slot.MultiEngine.SlotSwitch;

public interface ISlotSwitcher
{
    int CurrentMode { get; }

    void Switch(int mode);

    Task SwitchAsync(int mode, CancellationToken token);
}
