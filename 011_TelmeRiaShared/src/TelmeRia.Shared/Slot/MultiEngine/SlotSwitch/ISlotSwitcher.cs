using System.Threading;
using System.Threading.Tasks;


namespace TelmeRia.Slot.MultiEngine.SlotSwitch;

public interface ISlotSwitcher
{
    // The mode of the regular spins (the free-spin modes count from 1).
    const int RegularSpin = 0;

    int CurrentMode { get; }

    void Switch(int mode);

    Task SwitchAsync(int mode, CancellationToken token);
}
