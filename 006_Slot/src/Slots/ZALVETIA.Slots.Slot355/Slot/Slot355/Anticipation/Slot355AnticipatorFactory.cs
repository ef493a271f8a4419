/*
 * Builds the reel anticipator for one reel, but only when the anticipation result contains at
 * least one of the configured icon ids. The anticipator is a composite of three kinds of part. The
 * first is a UI overlay placed at the reel's icons-holder x position and added to the
 * "anticipators" scene container. The second is one acceleration anticipator per engine that the
 * helper maps to the reel. The third is an anticipation sound. The scene container and sound node
 * are looked up lazily on first use, so the constructor does not need the scene to be loaded. When
 * no configured icon is anticipated, a NullReelAnticipator is returned and no overlay is created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot355.Features;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot355.Anticipation
{
    public class Slot355AnticipatorFactory : IReelAnticipatorFactory
    {
        /// <summary>
        /// Passed, with a start value of 0, to each ReelAccelerateAnticipator.
        /// </summary>
        private const int HyperSpinSpeed = 200;
        private const int HyperSpinDuration = 2000;
        
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly Slot355IconsHolderPositionProvider _iconsHolderPositionProvider;
        /// <summary>
        /// Both lookups run on the first CreateAsync that passes the icon check, and the same nodes
        /// are reused afterwards.
        /// </summary>
        private readonly Lazy<ContainerNode> _anticipationContainer;
        private readonly Lazy<SoundPlayerNode> _anticipationSound;
        private readonly IList<int> _anticipationIconIds;
        private readonly Slot355ReelEngineHelper _enginesHelper;

        public Slot355AnticipatorFactory(ISlotUiControlFactory controlFactory, 
             IList<int> anticipationIconIds, 
            IMultiReelEngine multiReelEngine,
            ISlotSceneProvider sceneProvider, 
            Slot355ReelEngineHelper enginesHelper, 
            Slot355IconsHolderPositionProvider iconsHolderPositionProvider)
        {
            _controlFactory = controlFactory;
            _anticipationIconIds = anticipationIconIds;
            _multiReelEngine = multiReelEngine;
            _enginesHelper = enginesHelper;
            _iconsHolderPositionProvider = iconsHolderPositionProvider;
            _anticipationContainer = new Lazy<ContainerNode>(() =>
                sceneProvider.SlotScene.FindById<ContainerNode>("anticipators"));
            _anticipationSound = new Lazy<SoundPlayerNode>(() =>
                sceneProvider
                   .SoundScene
                   .FindById<ControlNode>("anticipation")
                  .GetSound());
        }

        public async Task<IReelAnticipator> CreateAsync(IReelAnticipationResult result, CancellationToken token)
        {
            // Cancellation is checked before any UI is created.
            token.ThrowIfCancellationRequested();
            var anticipators = new List<IReelAnticipator>();
            
            // Example: configured ids {9, 10} and anticipated icons {3} do not intersect, so the
            // caller gets a NullReelAnticipator.
            if (!_anticipationIconIds.HasIntersection(result.AnticipatedIcons))
            {
                return new NullReelAnticipator();
            }

            // WithCancellation lets the await end early when the token is cancelled, even if
            // control creation itself does not watch the token.
            var anticipatorUiControl = await _controlFactory
                .CreateAndInitializeAsync<Slot355AnticipatorUiControl>(token)
               .WithCancellation(token);
            var holderPosition = _iconsHolderPositionProvider.GetHolderPosition(result.ReelIndex);
            // Only the x coordinate follows the reel; y is fixed at 0 inside the container.
            anticipatorUiControl.TransformModel.Position = new Vector2D(holderPosition.X, 0);

            _anticipationContainer.Value.AddChild(anticipatorUiControl);
            // The overlay is added to the container first and then wrapped, so the wrapper is
            // given both the container and the control it holds.
            anticipators.Add(new DisposeReelAnticipator<Slot355AnticipatorUiControl>(_anticipationContainer.Value, anticipatorUiControl));

            // A reel can map to several engines. For example, if the helper returns [2, 5], two
            // accelerators are added, for ReelEngines[2] and ReelEngines[5].
            _enginesHelper
               .GetEngineIndexes(result.ReelIndex)
              .ForEach(engineIndex =>
                {
                    anticipators.Add(new ReelAccelerateAnticipator(_multiReelEngine.ReelEngines[engineIndex],
                                                                   0,
                                                                   HyperSpinSpeed,
                                                                   HyperSpinDuration));
                });

           // The sound part is added last. The list order is therefore overlay, then accelerators,
           // then sound.
           anticipators.Add(new AccelerateSoundReelAnticipator(_anticipationSound.Value));

            return new CompositeReelAnticipator(anticipators);
        }
    }
}
