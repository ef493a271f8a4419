/*
 * Moves flying item controls in a straight line to their feature's flight target over the
 * configured flight duration. Each movement runs as a frame-pulse action, and that action's task
 * is returned. One overload moves a whole batch in parallel. The other moves a single icon, so a
 * caller can fly icons one at a time between other awaited steps.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Extensions;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso;
using Monosyne.Utils.DebugService;
using Monosyne.Utils.Extensions;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.SlotCommon.Slot276;
using Slots.Common.Config;

namespace TelmeRia.Slot.Slot.Slot276.Progressive
{
    public class Slot276FlyingIconsController
    {
        private readonly IFramePulse _framePulse;
        private readonly ISlot276FlyingConfig _flyingConfig;     
        private readonly Slot276FlightTargetsProvider _flightTargetsProvider;

        public Slot276FlyingIconsController(
            IFramePulse framePulse,
            ISlot276FlyingConfig flyingConfig,
            Slot276FlightTargetsProvider flightTargetsProvider)
        {
            _framePulse = framePulse;
            _flyingConfig = flyingConfig;
            _flightTargetsProvider = flightTargetsProvider;
        }

        public Task FlyAsync(IEnumerable<Slot276FlyingItemUiControl> flightIcons, CancellationToken token)
        {       
            // Builds one MoveToObject per icon. ToList performs every target lookup right away, so
            // a FeatureId without a target throws before any motion starts.
            var stickedIconsMovements = flightIcons.Select(icon =>
                new MoveToObject(icon,
                    _flightTargetsProvider.GetFlightTargetByFeatureId(icon.FeatureId))
                    .WithInterpolateFunction(Vector2D.LinearInterpolationDelegate).WithDuration((float)_flyingConfig.FlightDuration))
                .ToList();
            
            // All the moves sit in one ParallelInterval, so they start together. Because they
            // share one duration, they also end together.
            return _framePulse.StartActionAsync(new ParallelInterval(stickedIconsMovements), token);
        }

        public Task FlyAsync(Slot276FlyingItemUiControl flightIcons, CancellationToken token)
        {
            // The target lookup rules are the same as in the batch overload. FlightDuration is
            // cast to float because WithDuration takes a float.
            var movement = new MoveToObject(flightIcons,
                _flightTargetsProvider.GetFlightTargetByFeatureId(flightIcons.FeatureId))
                .WithInterpolateFunction(Vector2D.LinearInterpolationDelegate)
                .WithDuration((float)_flyingConfig.FlightDuration);

            return _framePulse.StartActionAsync(movement, token);
        }
    }
}
