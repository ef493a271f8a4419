/*
 * On each respin stop, hands the current and previous responses to the landing animators. It then
 * runs the provider's slot action on the frame pulse and returns that task.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.LandingAnimator;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot401.Features.Respins.Workers
{
  public class Slot401ReSpinStopWorker : IWorker
  {
    private readonly IFramePulse _framePulse;
    private readonly ISlotActionProvider _actionProvider;
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly IList<ILandingAnimator> _landingAnimators;
    
    public Slot401ReSpinStopWorker(
      IFramePulse framePulse, 
      ISlotActionProvider actionProvider, 
      IResponseProvider<SpinResponse> responseProvider,
      IList<ILandingAnimator> landingAnimators
      )
    {
      _framePulse = framePulse;
      _actionProvider = actionProvider;
      _responseProvider = responseProvider;
      _landingAnimators = landingAnimators;
    }

    public Task DoWorkAsync(CancellationToken token)
    {
      // The landing animators are fed first, so their state is prepared from both responses before
      // any part of the action runs.
      BaseLandingAnimator.ProcessResponse(_responseProvider.Current,_responseProvider.Previous,_landingAnimators);
      return _framePulse.StartActionSafeAsync(_actionProvider.GetAction(), token);
    }
  }
}
