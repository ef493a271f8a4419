/*
 * Creates, for each reel anticipation result, an anticipator that covers that whole reel. If none
 * of the result's anticipated icons are among the ids the factory was built with, it returns a
 * NullReelAnticipator. Otherwise it creates the UI control asynchronously, adds it under the
 * scene's "anticipators" container and places it at the reel's top cell. The control and container
 * are then wrapped in a DisposeReelAnticipator.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot340.Anticipation.Ui;
using Monosyne;
using TelmeRia.Core;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot340.Anticipation
{
    // 340's anticipation of a whole reel (free spins scatters, frenzy trigger): where the anticipated icons are among the
    // factory's icons, the full reel anticipator scene over the reel (as 278's factory places its anticipators).
    public class Slot340FullReelAnticipatorFactory : IReelAnticipatorFactory
    {
        private readonly IReelEngine _reelEngine;
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly IList<int> _anticipationIconIds;
        private readonly Lazy<ContainerNode> _container;

        public Slot340FullReelAnticipatorFactory(IReelEngine reelEngine, ISlotSceneProvider sceneProvider,
            ISlotUiControlFactory controlFactory, IList<int> anticipationIconIds)
        {
            _reelEngine = reelEngine;
            _controlFactory = controlFactory;
            _anticipationIconIds = anticipationIconIds;
            // The container is looked up on first use through Lazy<T>; every later anticipator
            // reuses that node.
            _container = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>("anticipators"));
        }

        public async Task<IReelAnticipator> CreateAsync(IReelAnticipationResult result, CancellationToken token)
        {
            // A token cancelled before the call throws here, so no control is created or added.
            token.ThrowIfCancellationRequested();
            // For example, with ids {9, 10} and anticipated icons {3, 10}, the shared 10 lets a
            // control be made; with anticipated {3, 4} the null anticipator is returned.
            if (!_anticipationIconIds.HasIntersection(result.AnticipatedIcons))
            {
                return new NullReelAnticipator();
            }

            var controller = await _controlFactory.CreateAndInitializeAsync<Slot340FullReelAnticipatorUiControl>(token, result.ReelIndex);
            _container.Value.AddChild(controller);
            // Point(reel, 0) is the reel's first line, so the control's origin sits on the reel's
            // top icon.
            controller.TransformModel.Position = _reelEngine.GetIconPositionOnReels(new Point(result.ReelIndex, 0));
            return new DisposeReelAnticipator<Slot340FullReelAnticipatorUiControl>(_container.Value, controller);
        }
    }
}
