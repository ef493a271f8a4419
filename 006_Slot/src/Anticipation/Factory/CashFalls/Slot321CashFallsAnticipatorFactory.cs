/*
 * Builds the cash-falls anticipation for one reel. When the anticipated icons overlap the
 * configured cash-fall icon ids, it creates one scatter-style anticipator control for each
 * anticipated line, attaches it to a scene container and positions it on that cell. CreateAsync
 * wraps the resulting list in a CompositeReelAnticipator, so an empty list gives a composite with
 * nothing to run. If cancellation comes partway through, the controls already attached are removed
 * and disposed before the exception is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot256.Anticipation;
using TelmeRia.Slot.Slot.Slot321.Config;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot321.Anticipation.CashFalls
{
    public class Slot321CashFallsAnticipatorFactory : IReelAnticipatorFactory
    {
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly IRhombusReelEngine _reelEngine;
        private readonly Slot321MainConfig _mainConfig;
        private readonly IList<int> _cashFallAnticipationIconIds;
        /// <summary>
        /// Resolved on the first Value access rather than in the constructor, so the scene only has
        /// to exist once the first anticipator is built; the node id comes from the sticky config's
        /// Holder.
        /// </summary>
        private readonly Lazy<ContainerNode> _anticipationContainer;

        public Slot321CashFallsAnticipatorFactory(
            ISlotUiControlFactory controlFactory,
            IRhombusReelEngine reelEngine,
            ISlotSceneProvider sceneProvider,
            Slot321MainConfig mainConfig,
            IList<int> cashFallAnticipationIconIds)
        {
            _controlFactory = controlFactory;
            _reelEngine = reelEngine;
            _mainConfig = mainConfig;
            _cashFallAnticipationIconIds = cashFallAnticipationIconIds;
            _anticipationContainer = new Lazy<ContainerNode>(
                () => sceneProvider.SlotScene.FindById<ContainerNode>(_mainConfig.StickyConfig.Holder));
        }

        public async Task<IReelAnticipator> CreateAsync(
            IReelAnticipationResult result, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            return new CompositeReelAnticipator(await GetCashFallAnticipation(result, token));
        }

        private async Task<List<IReelAnticipator>> GetCashFallAnticipation(
            IReelAnticipationResult result, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            var anticipators = new List<IReelAnticipator>();
            // When HasIntersection reports no overlap, no cash-fall icons are anticipated, so an
            // empty list is returned and no controls are created.
            if (!_cashFallAnticipationIconIds.HasIntersection(result.AnticipatedIcons))
                return anticipators;

            // Tracks every control already attached to the container so the catch block can undo
            // exactly those.
            var addedControls = new List<Slot256ScatterAnticipator>();
            try
            {
                foreach (var line in result.AnticipatedLineIndexes)
                {
                    var anticipier = await _controlFactory.CreateAndInitializeAsync<Slot256ScatterAnticipator>(token);
                    // A control created after cancellation is not yet in the container or in the
                    // rollback list, so it is disposed here before the throw below.
                    if (token.IsCancellationRequested)
                        anticipier.Dispose();
                    token.ThrowIfCancellationRequested();
                    var holder = _anticipationContainer.Value;
                    holder.AddChild(anticipier);
                    addedControls.Add(anticipier);
                    // The cell is (reel, line); for example, reel 2 with line indexes 0 and 3
                    // gives two controls placed at (2,0) and (2,3).
                    anticipier.TransformModel.Position = 
                        _reelEngine.GetIconPositionOnReels(new Point(result.ReelIndex, line));
                    anticipators.Add(new DisposeReelAnticipator<Slot256ScatterAnticipator>(holder, anticipier));
                }
            }
            catch (OperationCanceledException)
            {
                // Rollback detaches and disposes each control added so far, then rethrows so the
                // caller still sees the cancellation.
                foreach (var control in addedControls)
                {
                    _anticipationContainer.Value.RemoveChild(control);
                    control.Dispose();
                }
                throw;
            }
            return anticipators;
        }
    }
}
