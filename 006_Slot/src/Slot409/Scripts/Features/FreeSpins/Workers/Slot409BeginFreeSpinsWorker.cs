/*
 * Starts free spins only when the IsFreeSpinsStart condition holds, and otherwise returns at once,
 * so the worker can run on any spin. It switches the slot to the free-spin mode, puts that mode's
 * reel background into its giant state, resets the bowl, and then waits FreeSpinsStartDelay before
 * completing.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot409.Configs;
using TelmeRia.Slot.Slot.Slot409.Progressive;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot409.Features.FreeSpins.Workers
{
  public class Slot409BeginFreeSpinsWorker : IWorker
  {
    private const int FreeSpinsStartDelay = 300;
    
    private readonly ICondition _isFirstFreeSpins;
    private readonly DefaultMultiModeSlotSwitcher _switcher;
    private readonly Slot409ReelBackgroundController _reelBackgroundController;
    private readonly Slot409BowlController _bowlController;
    private readonly Slot409SwitcherConfig _switcherConfig;

    public Slot409BeginFreeSpinsWorker(DefaultMultiModeSlotSwitcher switcher,
      Slot409ReelBackgroundController reelBackgroundController,
      Slot409BowlController bowlController,
      IConditionProvider conditionProvider, Slot409SwitcherConfig switcherConfig)
    {
      _switcher = switcher;
      _reelBackgroundController = reelBackgroundController;
      _bowlController = bowlController;
      _switcherConfig = switcherConfig;
      _isFirstFreeSpins = conditionProvider.GetCondition<ICondition>("IsFreeSpinsStart");
    }
    
    public async Task DoWorkAsync(CancellationToken token)
    {
      if(!_isFirstFreeSpins.IsSatisfied())
      {
        return;
      }      
    
      await _switcher.SwitchAsync(_switcherConfig.FreeSpinSlotMode, token);
      // Runs only after the awaited switch has finished, with the same mode index as the switch,
      // so the background changed is the one for the free-spin mode.
      _reelBackgroundController.ShowGiantState(_switcherConfig.FreeSpinSlotMode);
      _bowlController.Default();
      // Keeps the worker from completing until the delay has passed, which holds back whatever the
      // caller runs after it.
      await GameTimer.Wait(FreeSpinsStartDelay, token: token);
    }
  }
}
