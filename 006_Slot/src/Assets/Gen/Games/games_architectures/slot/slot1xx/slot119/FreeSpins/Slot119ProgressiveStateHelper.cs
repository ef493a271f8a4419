/*
 * Reads the progressive state from a spin response and answers the questions the free-spins
 * classes ask of it: whether progress has reached its size, and whether a reel engine takes part.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Machine;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot119.FreeSpins
{
    public class Slot119ProgressiveStateHelper
    {
        /// <summary>
        /// Selects which entry of ProgressiveStates is used; subclasses may override it.
        /// </summary>
        protected virtual int ProgressiveStateId => 0;

        /// <summary>
        /// Falls back to a new ProgressiveState when the response is null, its states are not a
        /// List, the list is empty, or no entry has the id.
        /// </summary>
        public ProgressiveState GetProgressiveState(SpinResponse current)
        {
            List<ProgressiveState> states = current?.ProgressiveStates as List<ProgressiveState>;
            if (states == null || states.Count == 0)
            {
                return new ProgressiveState();
            }
            for (var i = 0; i < states.Count; i++)
            {
                var state = states[i];
                if (state.id == ProgressiveStateId)
                {
                    return state;
                }
            }
            return new ProgressiveState();
        }

        public bool IsEndOfProgressReached(SpinResponse current)
        {
            ProgressiveState progressiveState = GetProgressiveState(current);
            return !(progressiveState == null || progressiveState.currentProgress < progressiveState.progressiveSize);
        }

        /// <summary>
        /// Engines up to one past the first active zone count as active. For example, zone 1 makes
        /// engines 0, 1 and 2 active. With no zones, no engine is active.
        /// </summary>
        public virtual bool IsProgressiveEngineActive(SpinResponse current, int reelEngineIndex)
        {
            if (current.ActiveGameZones == null || current.ActiveGameZones.Count == 0)
            {
                return false;
            }
            int lastZone = current.ActiveGameZones[0] + 1;
            return reelEngineIndex <= lastZone;
        }
    }
}
