/*
 * Builds the anticipation activators for one engine of a multi-engine machine from a scene
 * description. For each anticipation icon it collects per-reel border and background nodes by name
 * and hands them to Optimizer when one exists. Then, for each container found in the slot scene,
 * it attaches a fresh render to that container and to _tickable and creates an activator over the
 * collected nodes. The activators are stored on the dto and combined into the composites returned
 * to the caller. The dto must be a MultiEngineReferenceAnticipatorDto and MachineEnvironment a
 * MultiEngineMachineEnvironment, because the results of both casts are dereferenced.
 */
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine;
using Monosyne.Scene.V3;
using ReelsEngine;
using System.Collections.Generic;
using System.Linq;
using Monosyne;

namespace TelmeRia.Slot.ReferenceAnticipators
{
    internal class MultiEngineReelAnticipatorsActivatorComponent : MultiEngineAnticipatorActivatorComponent
    {
        protected override IList<IReelAnimationActivator> CreateAnticipatorActivator(ReferenceAnticipatorDto dto)
        {
            var referencedObjects = new Dictionary<int, List<ControlNode>>();
            var referencedObjectsBg = new Dictionary<int, List<ControlNode>>();

            var activators = new List<IReelAnimationActivator>();
            var animationConvention = new AnimationNameConvention();

            var _dto = dto as MultiEngineReferenceAnticipatorDto;
            var machineEnvironment = MachineEnvironment as MultiEngineMachineEnvironment;

            var anticipatorsContainer = _slotScene.BfSearch<ContainerNode>(dto.AnticipatorsContainerTemplate);
            var anticipatorsBgContainer = _slotScene.BfSearch<ContainerNode>(dto.AnticipatorsBgContainerTemplate);
            // Position of the slot start node; both activators use it as the offset of reel 0.
            var anticipatorsOffset = _slotScene.BfSearch<AbstractNode>(dto.SlotStartTemplate).TransformModel.Position;

            foreach (var icon in dto.AnticipationIcons)
            {
                var anticipatorsByReels = new List<ControlNode>();
                var anticipatorsBgByReels = new List<ControlNode>();

                // The reel count comes from the engine selected by EngineIndex.
                for (var reelIndex = 0; reelIndex < machineEnvironment.MultiGameConfigs[_dto.EngineIndex].StaticConfig.ReelsHeight.Count; reelIndex++)
                {
                    // Example: template "A", icon 5 and reel 2 give the name "A5_reel_2".
                    var anticipatorReelName = $"{dto.AnticipatorTemplate}{icon}_reel_{reelIndex}";
                    var anticipatorBgReelName = $"{dto.AnticipatorBgTemplate}{icon}_reel_{reelIndex}";
                    var anticipator = _anticipatorsScene.BfSearch<ControlNode>(anticipatorReelName);
                    var anticipatorBg = _anticipatorsScene.BfSearch<ControlNode>(anticipatorBgReelName);
                    // A missing node is skipped without a placeholder, so later nodes move up in
                    // the list.
                    if (anticipator != null)
                    {
                        anticipatorsByReels.Add(anticipator);
                    }

                    if (anticipatorBg != null)
                    {
                        anticipatorsBgByReels.Add(anticipatorBg);
                    }
                }

                // Add throws if AnticipationIcons repeats an icon.
                referencedObjects.Add(icon, anticipatorsByReels);
                referencedObjectsBg.Add(icon, anticipatorsBgByReels);
            }
            if (Optimizer != null)
            {
                // The count checks look at icons, not nodes, so an icon whose nodes were all
                // missing still triggers the call, with an empty sequence.
                if (referencedObjectsBg.Count > 0)
                    Optimizer.OptimizeAnticipatorBackgrounds(referencedObjectsBg.Values.SelectMany(x => x));
                if (referencedObjects.Count > 0)
                    Optimizer.OptimizeAnticipatorBorders(referencedObjects.Values.SelectMany(x => x));
            }

            // Without this container no border activator is created, and dto.AnticipatorsActivator
            // keeps its previous value.
            if (anticipatorsContainer != null)
            {
                var render = ReferenceAnticipatorsRenderBuilder.GetReferenceAnticipatorsRender(_game);
                anticipatorsContainer.AddChild(render.Node);
                _tickable.AddChild(render.Node);

                dto.AnticipatorsActivator = new MultiEngineReelAnticipatorsActivator(referencedObjects, animationConvention,
                    render, anticipatorsOffset);
                activators.Add(dto.AnticipatorsActivator);
            }

            if (anticipatorsBgContainer != null)
            {
                var render = ReferenceAnticipatorsRenderBuilder.GetReferenceAnticipatorsRender(_game);
                anticipatorsBgContainer.AddChild(render.Node);
                _tickable.AddChild(render.Node);

                dto.AnticipatorsBgActivator = new MultiEngineReelAnticipatorsActivator(referencedObjectsBg, animationConvention,
                    render, anticipatorsOffset);
                activators.Add(dto.AnticipatorsBgActivator);
            }

            var activator = new List<IReelAnimationActivator>();
            // Adds one composite per element of _anticipationIcons; each composite gets its own
            // copy of the list but shares the same activator instances.
            for (var reel = 0; reel < _anticipationIcons.Length; reel++)
            {
                activator.Add(new CompositeReelAnimationActivator(activators.ToList()));
            }

            return activator;
        }
    }
}
