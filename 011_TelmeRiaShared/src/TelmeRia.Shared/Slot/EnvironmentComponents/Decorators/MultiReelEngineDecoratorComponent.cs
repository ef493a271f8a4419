/*
 * Forwards the reel engines of a multi engine environment: events, engine count, engine list and
 * Update all go to the environment's MultiReelEngines. That object is read and cast anew at every
 * use, so nothing here outlives a change of engines.
 */
using Monosyne;
using System;
using System.Collections.ObjectModel;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    /// <summary>The reel engines of a multi engine slot as a service: the multi engine environment's reel engines.</summary>
    public class MultiReelEngineDecoratorComponent : SlotComponent, IMultiReelEngine
    {
        /// <summary>
        /// Throws InvalidCastException when the slot's environment is not a multi engine one.
        /// </summary>
        private IMultiReelEngine Engines => ((MultiEngineMachineEnvironment)MachineEnvironment).MultiReelEngines;

        /// <summary>
        /// A handler is added to, and removed from, whichever engines object the environment holds
        /// at that moment. A removal therefore reaches the earlier handler only while that object
        /// is unchanged.
        /// </summary>
        public event Action<EngineInfo, int> ReelStopped { add => Engines.ReelStopped += value; remove => Engines.ReelStopped -= value; }
        public event Action<EngineInfo, int> ReelAccelerated { add => Engines.ReelAccelerated += value; remove => Engines.ReelAccelerated -= value; }
        public event Action<EngineInfo, int> ReelDirectionChanged { add => Engines.ReelDirectionChanged += value; remove => Engines.ReelDirectionChanged -= value; }
        public event Action<EngineInfo> SlotsStopped { add => Engines.SlotsStopped += value; remove => Engines.SlotsStopped -= value; }
        public event Action<EngineInfo> SlotsAccelerated { add => Engines.SlotsAccelerated += value; remove => Engines.SlotsAccelerated -= value; }

        public int EnginesCount => Engines.EnginesCount;
        public ReadOnlyCollection<ReelEngine> ReelEngines => Engines.ReelEngines;

        public void Update(GameTime gameTime) => Engines.Update(gameTime);
    }
}
