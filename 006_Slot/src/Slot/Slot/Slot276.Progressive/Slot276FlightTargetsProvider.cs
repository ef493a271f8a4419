/*
 * Resolves the scene node that each feature's icon flies to. The lookups are lazy, so the scene is
 * not searched until a target is first requested. Every per-feature lookup goes through one shared
 * lookup of the flight_target_holders node.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using System;

namespace TelmeRia.Slot.Slot.Slot276.Progressive
{
    public class Slot276FlightTargetsProvider
    {
        private readonly Dictionary<int, Lazy<AbstractNode>> _flightTargetByFeatureId =
            new Dictionary<int, Lazy<AbstractNode>>();

        public Slot276FlightTargetsProvider(List<int> featuresId, ISlotSceneProvider sceneProvider)
        {
            var flightTargetHolders = new Lazy<AbstractNode>(() =>
                sceneProvider.SlotScene.FindById<AbstractNode>("flight_target_holders"));
            
            foreach (var id in featuresId)
            {
                // Each id gets its own lazy search for flight_{id}, so id 3 looks up flight_3. All
                // of these searches start from the same holder lookup, which is resolved once and
                // then reused.
                _flightTargetByFeatureId[id] = new Lazy<AbstractNode>(() =>
                    flightTargetHolders.Value.FindById<AbstractNode>($"flight_{id}"));
            }
        }

        public AbstractNode GetFlightTargetByFeatureId(int id)
        {
            // An id that was not in the constructor's list throws KeyNotFoundException.
            return _flightTargetByFeatureId[id].Value;
        }
    }
}
