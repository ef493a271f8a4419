/*
 * Creates the anticipator for one reel from an anticipation result. If none of the configured
 * anticipation icons is among the anticipated icons, it returns a null anticipator. Otherwise it
 * combines three effects for that reel: enabling a scene node chosen by reel index, an
 * accelerating sound, and a reel speed-up. Scene nodes are looked up lazily on first use, so the
 * scenes need not be loaded when the factory is built.
 */
using System;
using TelmeRia.Core;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot369.Anticipation.Anticipators;
using Monosyne.Scene.V3;
using Slots.Common.Utils;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot369.Anticipation
{
    public class Slot369AnticipatorFactory : IReelAnticipatorFactory
    {
        private readonly IReelEngine _reelEngine;
        private readonly Dictionary<int, Lazy<ControlNode>> _anticipationContainer;
        private readonly Lazy<ControlNode> _anticipationSound;
        private readonly int[] _anticipationIconIds;
        private readonly IAnticipationConfig _config;

        public Slot369AnticipatorFactory(IReelEngine reelEngine, ISlotSceneProvider sceneProvider, IAnticipationConfig config,
            int[] anticipationIconIds)
        {
            _reelEngine = reelEngine;
            _anticipationIconIds = anticipationIconIds;
            _config = config;
            _anticipationContainer = new Dictionary<int, Lazy<ControlNode>>();
            // Only reel indexes 2, 3 and 4 have a node. Any other index that reaches the lookup in
            // CreateAsync throws KeyNotFoundException.
            _anticipationContainer.Add(2, new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("anticipator_2")));
            _anticipationContainer.Add(3, new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("anticipator_3")));
            _anticipationContainer.Add(4, new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("anticipator_4")));

            _anticipationSound = new Lazy<ControlNode>(() => sceneProvider.SoundScene.FindById<ControlNode>("anticipationSound_0_4"));
        }


        public Task<IReelAnticipator> CreateAsync(IReelAnticipationResult result, CancellationToken token)
        {
            // Cancellation is checked once, up front; everything after it runs synchronously.
            token.ThrowIfCancellationRequested();
            var anticipators = new List<IReelAnticipator>();

            if (!_anticipationIconIds.HasIntersection(result.AnticipatedIcons))
            {
                return Task.FromResult<IReelAnticipator>(new NullReelAnticipator());
            }

            // For example, ReelIndex 3 selects the "anticipator_3" node. It is searched for on the
            // first Value access and reused on every later call.
            var animationSymbol = _anticipationContainer[result.ReelIndex];

            anticipators.Add(new EnableDisableNodeReelAnticipator(animationSymbol.Value));
            anticipators.Add(new AccelerateSoundReelAnticipator(_anticipationSound.Value.ExtractSound()));
            anticipators.Add(new Slot369ReelAccelerateAnticipator(_reelEngine, result.ReelIndex, _config));

            // All three effects are wrapped in one composite and returned in an already completed
            // task.
            return Task.FromResult<IReelAnticipator>(new CompositeReelAnticipator(anticipators));
        }
    }
}
