/*
 * Treats the reel engine as active only when no re-spin is under way and the inner detectors
 * agree: by default every inner detector must report active, and after ActiveOnAny(true) one is
 * enough.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot401.ReelEngine;

public class Slot401CompositeActivityEngineDetector : IActivityEngineDetector
{
    private readonly IActivityEngineDetector _reSpinDetector;
    private readonly IActivityEngineDetector[] _innerDetectors;
    private bool _isActiveOnAny;

    public Slot401CompositeActivityEngineDetector(IActivityEngineDetector reSpinDetector, params IActivityEngineDetector[] innerDetectors)
    {
        _reSpinDetector = reSpinDetector;
        _innerDetectors = innerDetectors;
    }
    
    public Slot401CompositeActivityEngineDetector ActiveOnAny(bool onAny)
    {
        _isActiveOnAny = onAny;
        return this;
    }

    public bool IsActive(List<List<int>> viewReels, SpinResponse current, SpinResponse previous)
    {
        // The re-spin detector is a veto: while it reports active, the inner detectors are not
        // asked at all.
        if (_reSpinDetector.IsActive(viewReels, current, previous))
        {
            return false;
        }
        
        if (!_isActiveOnAny)
        {
            // All returns true for an empty detector list and stops at the first false, while Any
            // below returns false for an empty list.
            return _innerDetectors.All(i => i.IsActive(viewReels, current, previous));
        }

        return _innerDetectors.Any(i => i.IsActive(viewReels, current, previous));
    }
}
