/*
 * Creates reel anticipators for the Slot408 machine. A reel gets anticipation only when its
 * anticipated icons share at least one id with the configured anticipation icons. In that case its
 * anticipator combines accelerating that reel to the configured spin speed with playing the
 * anticipation start sound.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot408.Providers;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot408.Anticipation
{
    public class Slot408AnticipatorFactory : IReelAnticipatorFactory
    {
        private readonly ISlot408EngineProvider _engineProvider;
        private readonly IList<int> _anticipationIconIds;
        private readonly IAnticipationConfig _anticipationConfig;
        private const string AnticipationSoundId = "anticipationStart";
        private readonly Lazy<Monosyne.Scene.V3.SoundPlayerNode> _anticipationSound;

        public Slot408AnticipatorFactory(IList<int> anticipationIconIds,
            IAnticipationConfig anticipationConfig,
            ISlot408EngineProvider engineProvider,
            ISlotSceneProvider sceneProvider)
        {
            _anticipationIconIds = anticipationIconIds;
            _anticipationConfig = anticipationConfig;
            _engineProvider = engineProvider;
            // Looked up lazily, so the sound scene is searched by id only on the first
            // anticipation, and the result is reused afterwards.
            _anticipationSound = new Lazy<Monosyne.Scene.V3.SoundPlayerNode>(() =>
                sceneProvider.SoundScene.FindById<Monosyne.Scene.V3.ControlNode>(AnticipationSoundId).GetSound());
        }

        public Task<IReelAnticipator> CreateAsync(IReelAnticipationResult result, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            var anticipators = new List<IReelAnticipator>();
            // With no shared icon id, a NullReelAnticipator is returned. Both paths return an
            // already completed task.
            if (!_anticipationIconIds.HasIntersection(result.AnticipatedIcons))
            {
                return Task.FromResult<IReelAnticipator>(new NullReelAnticipator());
            }

            // The engine is fetched on each call, and the acceleration targets only the reel index
            // from the result.
            anticipators.Add(new ReelAccelerateAnticipator(_engineProvider.GetEngine(), result.ReelIndex,
                _anticipationConfig.SpinSpeed, _anticipationConfig.AccelerationDuration));
            anticipators.Add(new AccelerateSoundReelAnticipator(_anticipationSound.Value));

            return Task.FromResult<IReelAnticipator>(new CompositeReelAnticipator(anticipators));
        }
    }
}
