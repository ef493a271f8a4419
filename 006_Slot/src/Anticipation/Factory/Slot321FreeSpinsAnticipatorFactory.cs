/*
 * Decides the free-spins anticipation for one reel. If the anticipated icons overlap the
 * configured free-spins icon ids, it returns an anticipator bound to the scene's "highlight" node
 * and the reel index; otherwise it returns a NullReelAnticipator. The work is synchronous, so
 * CreateAsync returns an already completed task.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot321.Anticipation.Factory
{
    public class Slot321FreeSpinsAnticipatorFactory : IReelAnticipatorFactory
    {
        private readonly IList<int> _freeSpinsAnticipationIconIds;
        private readonly Lazy<ControlNode> _sceneHolder;

        public Slot321FreeSpinsAnticipatorFactory(
            ISlotSceneProvider sceneProvider,
            IList<int> freeSpinsAnticipationIconIds)
        {
            _freeSpinsAnticipationIconIds = freeSpinsAnticipationIconIds;
            // The "highlight" node is looked up once, on first use, and every anticipator this
            // factory creates shares it.
            _sceneHolder = new Lazy<ControlNode>(() =>
                sceneProvider.SlotScene.FindById<ControlNode>("highlight"));
        }

        public Task<IReelAnticipator> CreateAsync(
            IReelAnticipationResult result, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            return Task.FromResult(GetFreeSpinsAnticipation(result, token));
        }

        private IReelAnticipator GetFreeSpinsAnticipation(
            IReelAnticipationResult result, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            // Because of this check, reels without free-spins icons get a no-op anticipator
            // instead of null.
            if (!_freeSpinsAnticipationIconIds.HasIntersection(result.AnticipatedIcons))
                return new NullReelAnticipator();

            return new Slot321FreeSpinsReelAnticipator(_sceneHolder.Value, result.ReelIndex);
        }
    }
}
