/*
 * Drives the progress panel after each spin. It updates the panel, then either runs the
 * progressive bonus and credits its prize, or sends an ordinary win message. Progress is taken
 * from the spin's respin count. Run holds a reference on the awaiter for the whole flow, so
 * whoever waits on it stays blocked until the panel and any bonus have finished.
 */
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Components.ProgressPanel;
using TelmeRia.Slot.Events;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using RespinEvents = TelmeRia.Slot.Events.RespinEvents;

namespace TelmeRia.Slot.Slot.Slot112.ProgressPanel;

internal class Slot112ProgressPanelComponent : ProgressPanelComponent<IProgressPanel, Slot112ProgressBonus>
{
    private readonly IEventAggregator _eventAggregator;

    public Slot112ProgressPanelComponent(IEventAggregator eventAggregator, IProgressPanel progressPanel, Slot112ProgressBonus progressBonus) : 
        base(progressPanel, progressBonus)
    {
        _eventAggregator = eventAggregator;
    }


    /// <summary>
    /// A new state is built on every read from the current SpinResult. For example, reSpinCount 3
    /// gives currentProgress 3, and isActive is true in every case.
    /// </summary>
    protected override ProgressiveState ProgressiveState =>
        new ProgressiveState
        {
            isActive = true,
            currentProgress = SpinResult.reSpinCount
        };

    /// <summary>
    /// The panel and the bonus both need MachineEnvironment before Run can use them.
    /// </summary>
    public override void Initialize()
    {
        _progressPanel.Initialize(ProgressiveState, MachineEnvironment);
        _progressBonus.InitializeData(MachineEnvironment);
    }

    public override void Subscribe()
    {
    }

    public override void Unsubscribe()
    {
    }

    /// <summary>
    /// This is async void, so exceptions other than cancellation escape to the caller's
    /// synchronization context, not to the awaiter.
    /// </summary>
    public override async void Run(TelmeRia.Core.Awaiter<bool> awaiter)
    {
        awaiter.AddRef();

        try
        {
            ProgressResult result = await _progressPanel.UpdateProgressAsync(SpinResult, ProgressiveState);
            
            // On a cancelled bonus neither the balance update nor the Win message is sent; only
            // the awaiter is released.
            if (result.IsBonus)
            {
                ProgressBonusResult bonusResult = await _progressBonus.Run(SpinResult);
                ProcessBonusResult(bonusResult);
            }
            else
            {
                _eventAggregator.SendMessage(new SlotEvents.Win(SpinResult.winAmount, SpinResult.freeSpinsAmount));
            }
        }
        catch (TaskCanceledException)
        {
        }
        catch (System.OperationCanceledException)
        {
        }
        finally
        {
            // Releasing in finally keeps the AddRef balanced on success, on cancellation and on
            // any other exception.
            awaiter.Release();
        }
    }

    protected override void ProcessBonusResult(ProgressBonusResult result)
    {
        // The prize is cast to long, and the free spins amount comes from CurrentResponse, not
        // from SpinResult.
        _eventAggregator.SendMessage(new SlotEvents.UpdateUserBalance((long)result.ProgressivePrize, CurrentResponse.FreeSpinsAmount));
        // Not awaited, so respin-end handling may still run after this method returns.
        _eventAggregator.SendMessageAsync<RespinEvents.End>();
    }
}
