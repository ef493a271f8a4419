/*
 * Checks, before frenzy countdown work goes on, that the current spin response carries frenzy
 * feature data. When it does not, the check breaks into an attached debugger, shows the generic
 * error popup and then stops the caller by throwing OperationCanceledException.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.SomethingWentWrong;
using Monosyne;
using Monosyne.Components;
using Slots.Common;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown;

public class FrenzyCountdownDesyncController : IFrenzyDesyncController
{
    private readonly IMachineOpenPopupManager _machineOpenPopupManager;
    private readonly IResponseProvider<SpinResponse> _responseProvider;

    public FrenzyCountdownDesyncController(
        IMachineOpenPopupManager machineOpenPopupManager,
        IResponseProvider<SpinResponse> responseProvider)
    {
        _machineOpenPopupManager = machineOpenPopupManager;
        _responseProvider = responseProvider;
    }

    public async Task CheckDesyncStatusAsync(CancellationToken token)
    {
        var response = _responseProvider.Current;
        var feature = response.GetFrenzyFeatureInfo();
        if (feature == null)
        {
            // This pause happens only while a debugger is attached; in normal runs the step does
            // nothing.
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
            await _machineOpenPopupManager.OpenPopupAsync<SlotSomethingWentWrongPopupController,
                Unit, Unit>(
                Unit.Nothing, token);
            // The exception is thrown after the popup's task completes. Callers such as
            // FrenzyStartTimerWorker catch OperationCanceledException, so they skip their
            // remaining steps instead of reading missing feature data.
            throw new OperationCanceledException();
        }
    }
}
