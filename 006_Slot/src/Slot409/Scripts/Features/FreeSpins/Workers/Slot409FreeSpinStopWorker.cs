/*
 * Stops the reels of every engine on the response's result, first playing the precog animation
 * when the precog controller chooses to. The precog action and the combined engine stop run as a
 * series. All engines therefore begin stopping only after that animation ends, or at once when the
 * controller returns an empty action. The engines themselves stop in parallel.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot409.Features.Precog;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot409.Features.FreeSpins.Workers
{
  public class Slot409FreeSpinStopWorker : IWorker
  {
    private readonly IFramePulse _framePulse;
    private readonly IReelSoundModel _soundModel;
    private readonly IMultiReelEngine _multiReelEngine;
    private readonly IMultiEngineResponseHolder _responseHolder;
    private readonly Slot409PrecogController _precogController;

    public Slot409FreeSpinStopWorker(IFramePulse framePulse, IReelSoundModel soundModel,
      IMultiReelEngine multiReelEngine, IMultiEngineResponseHolder responseHolder,
      Slot409PrecogController precogController)
    {
      _framePulse = framePulse;
      _soundModel = soundModel;
      _multiReelEngine = multiReelEngine;
      _responseHolder = responseHolder;
      _precogController = precogController;
    }
    
    /// <summary>
    /// Builds one engine's stop sequence with the WithoutWaitUnfreezeReels build type. It adds a
    /// reel-stop sound, then for each reel a stop on the symbols that SubViewReels holds for this
    /// engine and reel index, a wait for that reel, and removal of all anticipations. It ends with
    /// a wait for the whole engine to stop.
    /// </summary>
    private AbstractIntervalAction GetEngineStopAction(int engineIndex)
    {
      return new SlotStopActionBuilder(_multiReelEngine.ReelEngines[engineIndex], _soundModel,
          BuildType.WithoutWaitUnfreezeReels)
        .AddReelStopSound()
        .AddReelStopAction((rb, reelIndex) =>
        {
          rb.AddReelStop(_responseHolder.SubViewReels[engineIndex][reelIndex])
            .AddWaitReelStop()
            .AddStopAllAnticipations();
        }, BuildType.WithoutWaitUnfreezeReels)
        .AddWaitSlotStop().Build();
    }
    
    public Task DoWorkAsync(CancellationToken token)
    {
      List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();
      var mainAction = MultiEngineUtils.CreateAllEnginesParallelAction(_multiReelEngine.ReelEngines, i => GetEngineStopAction(i));
      actions.Add(_precogController.GetShowAction());
      actions.Add(mainAction);
      
      return _framePulse.StartActionSafeAsync(new SeriesAction(actions), token);
    }
  }
}
