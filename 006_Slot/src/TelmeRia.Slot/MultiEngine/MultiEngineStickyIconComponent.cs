using System.Collections.ObjectModel;
using System.Linq;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Core;

namespace TelmeRia.Slot.MultiEngine
{
    /// <summary>
    /// The base of the sticky icons of a slot of several reel engines: the engines of the given indexes stay still,
    /// the others (the rotation engines) spin and carry the sticky icons.
    /// </summary>
    public class MultiEngineStickyIconComponent : EnvironmentComponent
    {
        protected readonly int[] _staticEngineIndexes;

        public MultiEngineStickyIconComponent(params int[] staticEngineIndexes)
        {
            _staticEngineIndexes = staticEngineIndexes;
        }

        protected MultiEngineMachineEnvironment MultiEnviroment => (MultiEngineMachineEnvironment)MachineEnvironment;

        /// <summary>The engine whose icons holder takes the sticky icons: the first static one (0 when none is).</summary>
        protected int StickEngineIndex => _staticEngineIndexes.Length > 0 ? _staticEngineIndexes[0] : 0;

        /// <summary>The engines that spin: all but the static ones.</summary>
        protected ReadOnlyCollection<ReelEngine> RotationReelEngines =>
            new ReadOnlyCollection<ReelEngine>(MultiEnviroment.MultiReelEngines.ReelEngines
                .Where((engine, index) => !_staticEngineIndexes.Contains(index))
                .ToList());
    }
}
