/*
 * Combines several activity detectors into one answer. By default an engine counts as active only
 * when every inner detector agrees. After ActiveOnAny(true), one agreeing detector is enough.
 */
using TelmeRia.Core.ReelNetAPI.Model;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.MultiEngine.ActivityDetectors
{
  public class CompositeActivityEngineDetector : IActivityEngineDetector
  {
    private readonly IActivityEngineDetector[] _innerDetectors;
    private bool _isActiveOnAny;

    public CompositeActivityEngineDetector(params IActivityEngineDetector[] innerDetectors)
    {
      this._innerDetectors = innerDetectors;
    }

    /// <summary>
    /// Returns this instance so the mode can be chained straight onto the constructor call.
    /// </summary>
    public CompositeActivityEngineDetector ActiveOnAny(bool onAny)
    {
      this._isActiveOnAny = onAny;
      return this;
    }

    public bool IsActive(
      List<List<int>> viewReels,
      SpinResponse current,
      SpinResponse previous)
    {
      // All and Any stop early, so later detectors may not be asked. With no inner detectors, All
      // yields true and Any yields false.
      return !this._isActiveOnAny ? ((IEnumerable<IActivityEngineDetector>) this._innerDetectors).All<IActivityEngineDetector>((i => i.IsActive(viewReels, current, previous))) : ((IEnumerable<IActivityEngineDetector>) this._innerDetectors).Any<IActivityEngineDetector>((i => i.IsActive(viewReels, current, previous)));
    }
  }
}
