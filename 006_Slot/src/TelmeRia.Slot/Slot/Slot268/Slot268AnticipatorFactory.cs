/*
 * Builds the anticipation for one reel. It creates and initializes a new scatter anticipator
 * control on every CreateAsync call, adds it to the "anticipators_bg" container, and places it
 * over the reel. The control is then combined with an acceleration of the same reel in one
 * composite anticipator.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot256.Anticipation;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot268
{
    /// <summary>268's reel anticipation: 261's (256's scatter anticipator over the reel, in "anticipators_bg", and the reel's acceleration), without a sound.</summary>
    public class Slot268AnticipatorFactory : IReelAnticipatorFactory
    {
        private readonly IReelEngine _reelEngine;
        private readonly ISlotUiControlFactory _controlFactory;
        /// <summary>
        /// The container is lazy so it is looked up on the first CreateAsync, when the scene is
        /// needed, and only once. Later calls reuse the same node.
        /// </summary>
        private readonly Lazy<ContainerNode> _anticipatorHolder;

        public Slot268AnticipatorFactory(IReelEngine reelEngine, ISlotSceneProvider slotSceneProvider, ISlotUiControlFactory controlFactory)
        {
            _reelEngine = reelEngine;
            _controlFactory = controlFactory;
            _anticipatorHolder = new Lazy<ContainerNode>(() => slotSceneProvider.SlotScene.FindById<ContainerNode>("anticipators_bg"));
        }

        public async Task<IReelAnticipator> CreateAsync(IReelAnticipationResult result, CancellationToken token)
        {
            // Cancellation is checked before any control is created, so a request cancelled
            // beforehand adds nothing to the scene.
            token.ThrowIfCancellationRequested();

            var scatterAnticipator = await _controlFactory.CreateAndInitializeAsync<Slot256ScatterAnticipator>(token);
            _anticipatorHolder.Value.AddChild(scatterAnticipator);
            // The anticipator is placed at the icon position of row index 0 on the anticipated
            // reel, as the reel engine computes it.
            scatterAnticipator.TransformModel.Position = _reelEngine.GetIconPositionOnReels(new Point(result.ReelIndex, 0));

            // The new control and its parent container go to DisposeReelAnticipator together. The
            // reel acceleration is built with the arguments 100 and 100 for the same reel.
            return new CompositeReelAnticipator(new List<IReelAnticipator>
            {
                new DisposeReelAnticipator<Slot256ScatterAnticipator>(_anticipatorHolder.Value, scatterAnticipator),
                new ReelAccelerateAnticipator(_reelEngine, result.ReelIndex, 100, 100)
            });
        }
    }
}
