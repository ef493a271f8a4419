/*
 * Builds the slot's anticipator activators from one template node per anticipated icon, taken from
 * a separately loaded anticipators scene. Load keeps the game, resource factory and naming
 * convention, which ProcessEnvironment needs: it loads and initializes that scene, builds a dto of
 * node names and icons, and passes it to CreateAnticipatorActivator. That method finds each icon's
 * border and background nodes, lets an optional Optimizer process them, puts one render node in
 * each anticipators container of the slot scene, and wraps the activators in composites published
 * to MachineEnvironment.AnticipatorActivator.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.ReferenceAnticipators
{
    /// <summary>
    /// The anticipators of a slot made from one anticipator per icon (the anticipators scene of the resource convention,
    /// nodes "anticipator_{icon}" and "anticipator_bg_{icon}"), drawn by reference on the reel that anticipates, in the
    /// slot scene's anticipators containers, from the slot start holder on.
    /// </summary>
    public class ReferenceAnticipatorsActivatorComponent : AnticipatorsActivatorComponent
    {
        protected Game _game;
        protected IResourceFactory _resourceFactory;
        protected IResourceNameConvention _resourceConvention;
        /// <summary>
        /// Loaded in ProcessEnvironment; the per-icon template nodes are looked up here, not in the
        /// slot scene.
        /// </summary>
        protected ContainerNode _anticipatorsScene;
        protected IReelAnimationActivator _anticipatorsActivator;
        protected IReelAnimationActivator _anticipatorsBgActivator;

        /// <summary>
        /// Optional; when null the template nodes are used as loaded.
        /// </summary>
        public IAnticipatorOptimizer Optimizer { get; set; }

        public override void Load(LoadContext context)
        {
            base.Load(context);
            _game = context.Game;
            _resourceFactory = context.ResourceFactory;
            _resourceConvention = context.SlotParams.ResourceConvention;
        }

        public override void ProcessEnvironment()
        {
            _anticipatorsScene = _resourceFactory.Load<ContainerNode>(_resourceConvention.AnticipatorsPath);
            _anticipatorsScene.Initialize();
            var dto = GetAnticipatorDto(_resourceConvention);
            // CreateAnticipatorActivator fills dto.AnticipatorsActivator and
            // dto.AnticipatorsBgActivator as it runs, so those fields are read only after this
            // call; either stays null when its container is absent from the slot scene.
            MachineEnvironment.AnticipatorActivator = CreateAnticipatorActivator(dto);
            _anticipatorsActivator = dto.AnticipatorsActivator;
            _anticipatorsBgActivator = dto.AnticipatorsBgActivator;
        }

        /// <summary>
        /// Virtual so a slot can supply other node names or icons; the activator fields are left
        /// unset here.
        /// </summary>
        protected virtual ReferenceAnticipatorDto GetAnticipatorDto(IResourceNameConvention resourceConvention)
        {
            return new ReferenceAnticipatorDto
            {
                AnticipatorTemplate = resourceConvention.AnticipatorTemplate,
                AnticipatorBgTemplate = resourceConvention.AnticipatorBgTemplate,
                AnticipatorsContainerTemplate = resourceConvention.AnticipatorsContainerTemplate,
                AnticipatorsBgContainerTemplate = resourceConvention.AnticipatorsBgContainerTemplate,
                SlotStartTemplate = resourceConvention.SlotStartHolderName,
                AnticipationIcons = _anticipationIcons
            };
        }

        protected virtual IList<IReelAnimationActivator> CreateAnticipatorActivator(ReferenceAnticipatorDto dto)
        {
            var referencedObjects = new Dictionary<int, ControlNode>();
            var referencedObjectsBg = new Dictionary<int, ControlNode>();
            var activators = new List<IReelAnimationActivator>();
            var animationConvention = new AnimationNameConvention();

            var anticipatorsContainer = _slotScene.BfSearch<ContainerNode>(dto.AnticipatorsContainerTemplate);
            var anticipatorsBgContainer = _slotScene.BfSearch<ContainerNode>(dto.AnticipatorsBgContainerTemplate);
            // The slot start holder's position becomes every activator's offset; the search result
            // is dereferenced at once, so the holder is expected to exist.
            var anticipatorsOffset = _slotScene.BfSearch<AbstractNode>(dto.SlotStartTemplate).TransformModel.Position;

            // Distinct keeps Dictionary.Add from throwing on a repeated icon: icons {3, 3, 5} give
            // keys 3 and 5. An icon with no node named template plus icon number is simply absent
            // from the map.
            foreach (var icon in dto.AnticipationIcons.Distinct())
            {
                var anticipator = _anticipatorsScene.BfSearch<ControlNode>($"{dto.AnticipatorTemplate}{icon}");
                var anticipatorBg = _anticipatorsScene.BfSearch<ControlNode>($"{dto.AnticipatorBgTemplate}{icon}");
                if (anticipator != null)
                {
                    referencedObjects.Add(icon, anticipator);
                }

                if (anticipatorBg != null)
                {
                    referencedObjectsBg.Add(icon, anticipatorBg);
                }
            }

            // Each optimizer call is skipped when its map is empty.
            if (Optimizer != null)
            {
                if (referencedObjectsBg.Count > 0)
                    Optimizer.OptimizeAnticipatorBackgrounds(referencedObjectsBg.Values);
                if (referencedObjects.Count > 0)
                    Optimizer.OptimizeAnticipatorBorders(referencedObjects.Values);
            }

            if (anticipatorsContainer != null)
            {
                // Each container gets its own render node, which is also registered with _tickable
                // besides being a child of the container.
                var render = ReferenceAnticipatorsRenderBuilder.GetReferenceAnticipatorsRender(_game);
                anticipatorsContainer.AddChild(render.Node);
                _tickable.AddChild(render.Node);

                dto.AnticipatorsActivator = new ReferenceAnticipatorsActivator(referencedObjects, animationConvention, render, anticipatorsOffset);
                activators.Add(dto.AnticipatorsActivator);
            }

            if (anticipatorsBgContainer != null)
            {
                var render = ReferenceAnticipatorsRenderBuilder.GetReferenceAnticipatorsRender(_game);
                anticipatorsBgContainer.AddChild(render.Node);
                _tickable.AddChild(render.Node);

                dto.AnticipatorsBgActivator = new ReferenceAnticipatorsActivator(referencedObjectsBg, animationConvention, render, anticipatorsOffset);
                activators.Add(dto.AnticipatorsBgActivator);
            }

            // One composite per entry of _anticipationIcons, each over its own copy of the same
            // activator list; three entries and both containers found give three composites of two
            // activators each.
            var activator = new List<IReelAnimationActivator>();
            for (var reel = 0; reel < _anticipationIcons.Length; reel++)
            {
                activator.Add(new CompositeReelAnimationActivator(activators.ToList()));
            }

            return activator;
        }
    }
}
