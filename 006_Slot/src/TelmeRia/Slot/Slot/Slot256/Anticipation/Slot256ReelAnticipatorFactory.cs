/*
 * Builds the composite anticipator for one reel from an anticipation result. If the result
 * contains scatter icons, it adds a scatter overlay placed over that reel and the reel
 * acceleration sound. If it contains cash icons, it adds a sound: a special scene sound on reel
 * index 4 and the acceleration sound on any other reel. Every result also gets the reel
 * acceleration anticipator. The overlay container and the special sound are looked up in the
 * scenes only on first use, so those scenes must be loaded by the first anticipation.
 */
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Slots.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot256.Anticipation
{
    public class Slot256ReelAnticipatorFactory : IReelAnticipatorFactory
    {
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly IReelEngine _reelEngine;
        private readonly IReelSoundModel _soundModel;
        private readonly IList<int> _scatterIconIds;
        private readonly IList<int> _cashIconIds;
        private readonly IAnticipationConfig _config;
        private readonly ISlotSceneProvider _sceneProvider;

        /// <summary>
        /// Lazy, so the id lookups run at the first anticipation rather than at construction. After
        /// that the found node is reused.
        /// </summary>
        private readonly Lazy<ContainerNode> _anticipationContainer;
        private readonly Lazy<SoundPlayerNode> _specialSoundContainer;

        public Slot256ReelAnticipatorFactory(
            ISlotUiControlFactory controlFactory,
            IReelEngine reelEngine,
            IReelSoundModel soundModel,
            IList<int> scatterIconIds,
            IList<int> cashIconIds,
            IAnticipationConfig config,
            ISlotSceneProvider sceneProvider
        )
        {
            _controlFactory = controlFactory;
            _reelEngine = reelEngine;
            _soundModel = soundModel;
            _scatterIconIds = scatterIconIds;
            _cashIconIds = cashIconIds;
            _config = config;
            _sceneProvider = sceneProvider;

            _anticipationContainer = new Lazy<ContainerNode>(
                () => _sceneProvider.SlotScene.FindById<ContainerNode>("anticipators"));
            _specialSoundContainer = new Lazy<SoundPlayerNode>(
                () => _sceneProvider.SoundScene.FindById<ControlNode>("anticipationStart_4").ExtractSound());
        }

        public async Task<IReelAnticipator> CreateAsync(IReelAnticipationResult result, CancellationToken token)
        {
            // Cancellation is checked before any control is created.
            token.ThrowIfCancellationRequested();
            var anticipators = new List<IReelAnticipator>();

            // The scatter and cash checks are independent. A result holding both kinds of icon
            // gets two sound anticipators.
            if (_scatterIconIds.Intersect(result.AnticipatedIcons).Any())
            {
                var scatterAnticipator = await _controlFactory.CreateAndInitializeAsync<Slot256ScatterAnticipator>(token);
                var container = _anticipationContainer.Value;
                container.AddChild(scatterAnticipator);
                // The x offset is symbol width times reel index, and y is 0. For example, with a
                // width of 200 and reel 3 the overlay sits at x 600 within the anticipators
                // container.
                scatterAnticipator.TransformModel.Position = new Vector2D(_reelEngine.ReelConfig.SymbolSize.X * result.ReelIndex, 0);
                // The overlay is wrapped together with the container it was added to.
                anticipators.Add(new DisposeReelAnticipator<Slot256ScatterAnticipator>(container, scatterAnticipator));

                anticipators.Add(new AccelerateSoundReelAnticipator(_soundModel.GetReelAccelerationSound()));
            }

            if (_cashIconIds.HasIntersection(result.AnticipatedIcons))
            {
                // Reel index 4 is the fifth reel. Only there does a cash anticipation use the
                // special sound.
                var specialSound = result.ReelIndex == 4 ? _specialSoundContainer.Value : _soundModel.GetReelAccelerationSound();
                anticipators.Add(new AccelerateSoundReelAnticipator(specialSound));
            }

            // Added for every result, whichever icons matched.
            anticipators.Add(new Slot256ReelAccelerateAnticipator(_reelEngine, result.ReelIndex, _config));

            // The composite holds the anticipators in the order they were added.
            return new CompositeReelAnticipator(anticipators);
        }
    }
}
