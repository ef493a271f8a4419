/*
 * Builds reference anticipators for each reel engine. ProcessEnvironment loads and initializes the
 * anticipators scene, makes a per-engine dto with its templates formatted by engine index, and
 * stores one activator per engine in the environment. Initialize later binds each dto's foreground
 * and background activators to the reel engine of the same index. ProcessEnvironment must
 * therefore run first.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.ReferenceAnticipators;
using Monosyne.Scene.V3;
using TelmeRia.Core;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.MultiEngine
{
    /// <summary>
    /// The reference anticipators of a slot of several reel engines: one anticipator activator per engine
    /// (MachineEnvironment.AnticipatorActivator[engineIndex], as the multi-engine animation components read it), each made
    /// from a dto that carries the engine's index; node names of the resource convention that hold "{0}" get that index.
    /// </summary>
    public class MultiEngineAnticipatorActivatorComponent : ReferenceAnticipatorsActivatorComponent
    {
        /// <summary>
        /// Filled in engine order by ProcessEnvironment. Initialize reads it by index, so an
        /// engine's dto index must match its reel engine index.
        /// </summary>
        private readonly List<ReferenceAnticipatorDto> _engineDtos = new List<ReferenceAnticipatorDto>();

        public override void ProcessEnvironment()
        {
            _anticipatorsScene = _resourceFactory.Load<ContainerNode>(_resourceConvention.AnticipatorsPath);
            // The scene is initialized before any activator is created from it.
            _anticipatorsScene.Initialize();

            var machineEnvironment = (MultiEngineMachineEnvironment)MachineEnvironment;
            var engineActivators = new List<IReelAnimationActivator>();
            for (var engineIndex = 0; engineIndex < machineEnvironment.EnginesCount; engineIndex++)
            {
                var dto = GetAnticipatorDto(_resourceConvention, engineIndex);
                // Only the first activator made from the dto is kept, or null if none is made. The
                // null still holds that engine's slot, so later indexes stay aligned.
                engineActivators.Add(CreateAnticipatorActivator(dto).FirstOrDefault());
                _engineDtos.Add(dto);
            }

            // This replaces any activator list set earlier with exactly one entry per engine.
            MachineEnvironment.AnticipatorActivator = engineActivators;
        }

        /// <summary>Each engine's anticipators drawn on its reel engine, which the reel engine component makes (before or after this one).</summary>
        public override void Initialize()
        {
            base.Initialize();
            var machineEnvironment = (MultiEngineMachineEnvironment)MachineEnvironment;
            // Bounded by the dto count, not the engine count. This assumes MultiReelEngines has at
            // least as many engines as were counted in ProcessEnvironment.
            for (var engineIndex = 0; engineIndex < _engineDtos.Count; engineIndex++)
            {
                var engine = machineEnvironment.MultiReelEngines.ReelEngines[engineIndex];
                SetEngine(_engineDtos[engineIndex].AnticipatorsActivator, engine);
                SetEngine(_engineDtos[engineIndex].AnticipatorsBgActivator, engine);
            }
        }

        protected virtual ReferenceAnticipatorDto GetAnticipatorDto(IResourceNameConvention resourceConvention, int engineIndex)
        {
            // The base dto is taken from the convention, and its templates are formatted with the
            // index: "{0}" becomes the engine number, and a template without a placeholder passes
            // through unchanged. AnticipationIcons is passed on as the same reference to every
            // engine.
            var dto = GetAnticipatorDto(resourceConvention);
            return new MultiEngineReferenceAnticipatorDto
            {
                EngineIndex = engineIndex,
                AnticipatorTemplate = string.Format(dto.AnticipatorTemplate, engineIndex),
                AnticipatorBgTemplate = string.Format(dto.AnticipatorBgTemplate, engineIndex),
                AnticipatorsContainerTemplate = string.Format(dto.AnticipatorsContainerTemplate, engineIndex),
                AnticipatorsBgContainerTemplate = string.Format(dto.AnticipatorsBgContainerTemplate, engineIndex),
                SlotStartTemplate = string.Format(dto.SlotStartTemplate, engineIndex),
                AnticipationIcons = dto.AnticipationIcons
            };
        }

        private static void SetEngine(IReelAnimationActivator activator, ReelEngine engine)
        {
            // The multi-engine activator type is tested first, so it wins if it is also a
            // ReferenceAnticipatorsActivator. Null or any other activator is left untouched.
            if (activator is MultiEngineReelAnticipatorsActivator multiEngineActivator)
                multiEngineActivator.Engine = engine;
            else if (activator is ReferenceAnticipatorsActivator referenceActivator)
                referenceActivator.Engine = engine;
        }
    }
}
