/*
 * A mode switcher that never changes anything: its current mode is always the configured regular
 * engine index, and both switch calls return at once.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot313.Config;

namespace TelmeRia.Slot.Slot.Slot313.Progressive;

public class Slot313EmptySlotSwitcher : ISlotSwitcher
{
    private readonly Slot313SlotConfig _slotConfig;
    /// <summary>
    /// Read from the config on each access, so it follows the config's value and ignores any mode
    /// passed to Switch.
    /// </summary>
    public int CurrentMode => _slotConfig.RegularEngineIndex;

    public Slot313EmptySlotSwitcher(Slot313SlotConfig slotConfig)
    {
        _slotConfig = slotConfig;
    }

    public void Switch(int mode)
    {
    }

    public Task SwitchAsync(int mode, CancellationToken token)
    {
        return Task.CompletedTask;
    }
}
