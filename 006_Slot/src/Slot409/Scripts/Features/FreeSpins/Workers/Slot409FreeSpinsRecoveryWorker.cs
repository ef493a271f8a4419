/*
 * Puts the free-spin setup in place without any start condition: it switches to the free-spin
 * mode, shows that mode's giant reel background and resets the bowl. These are the same steps as
 * the begin worker, but without its IsFreeSpinsStart check and without its start delay.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot409.Configs;
using TelmeRia.Slot.Slot.Slot409.Progressive;

namespace TelmeRia.Slot.Slot.Slot409.Features.FreeSpins.Workers
{
  public class Slot409FreeSpinsRecoveryWorker : IWorker
  {
    private readonly DefaultMultiModeSlotSwitcher _switcher;
    private readonly Slot409ReelBackgroundController _reelBackgroundController;
    private readonly Slot409SwitcherConfig _switcherConfig;
    private readonly Slot409BowlController _bowlController;

    public Slot409FreeSpinsRecoveryWorker(DefaultMultiModeSlotSwitcher switcher,
      Slot409ReelBackgroundController reelBackgroundController, Slot409SwitcherConfig switcherConfig,
      Slot409BowlController bowlController)
    {
      _switcher = switcher;
      _reelBackgroundController = reelBackgroundController;
      _switcherConfig = switcherConfig;
      _bowlController = bowlController;
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
      // The switch is awaited first, and the background and bowl follow in the same order as when
      // free spins begin.
      await _switcher.SwitchAsync(_switcherConfig.FreeSpinSlotMode, token);
      _reelBackgroundController.ShowGiantState(_switcherConfig.FreeSpinSlotMode);
      _bowlController.Default();
    }
  }
}
