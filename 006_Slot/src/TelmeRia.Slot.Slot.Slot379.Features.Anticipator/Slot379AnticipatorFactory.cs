/*
 * Builds the anticipator for one reel result, but only when the result's anticipated icons share
 * an id with the configured anticipation icons. In that case it creates an overlay control, places
 * it over the reel, and combines it with a reel acceleration for each engine mapped to that reel
 * plus an accelerating sound. Otherwise it returns a null anticipator and creates nothing. The
 * scene nodes and the first reel engine are resolved on the first CreateAsync, so they must exist
 * by then.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Slot.Slot.Slot355;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot379.Features.Anticipator
{
    public class Slot379AnticipatorFactory : IReelAnticipatorFactory
    {
        private readonly IAnticipationConfig _anticipationConfig;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly Slot355ReelEngineHelper _reelEngineHelper;
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly Lazy<IReelEngine> _reelEngine;
        private readonly Lazy<ContainerNode> _anticipationContainer;
        private readonly Lazy<SoundPlayerNode> _anticipationSound;
        private readonly IList<int> _anticipationIconIds;

        private const string AnticipationContainerId = "anticipators_0";
        private const string AnticipationSoundId = "icon_landing_1_sound";

        public Slot379AnticipatorFactory(
            IMultiReelEngine multiReelEngine,
            Slot355ReelEngineHelper reelEngineHelper,
            ISlotUiControlFactory controlFactory,
            IList<int> anticipationIconIds,
            ISlotSceneProvider sceneProvider,
            IAnticipationConfig anticipationConfig)
        {
            _multiReelEngine = multiReelEngine;
            _reelEngineHelper = reelEngineHelper;
            _controlFactory = controlFactory;
            _anticipationIconIds = anticipationIconIds;
            _anticipationConfig = anticipationConfig;
            _reelEngine = new Lazy<IReelEngine>(() => multiReelEngine.ReelEngines[0]);
            _anticipationContainer = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>(AnticipationContainerId));
            _anticipationSound = new Lazy<SoundPlayerNode>(() => sceneProvider.SoundScene.FindById<ControlNode>(AnticipationSoundId).GetSound());
        }

        public async Task<IReelAnticipator> CreateAsync(IReelAnticipationResult result, CancellationToken token)
        {
            // The token is checked before the icon test, so a cancelled token throws even when the
            // result would give the null anticipator.
            token.ThrowIfCancellationRequested();
            var anticipators = new List<IReelAnticipator>();
            if (!_anticipationIconIds.HasIntersection(result.AnticipatedIcons))
                return new NullReelAnticipator();

            var overlay = await _controlFactory.CreateAndInitializeAsync<Slot379AnticipatorUiControl>(token).WithCancellation(token);
            // The overlay is offset one symbol width per reel index and two symbol heights down.
            // For example, with 200 by 150 symbols and reel index 3 it lands at (600, 300). Sizes
            // come from engine 0 only, so all engines must share that symbol size.
            overlay.TransformModel.Position = new Vector2D(_reelEngine.Value.ReelConfig.SymbolSize.X * result.ReelIndex, _reelEngine.Value.ReelConfig.SymbolSize.Y * 2);
            _anticipationContainer.Value.AddChild(overlay);
            anticipators.Add(new DisposeReelAnticipator<Slot379AnticipatorUiControl>(_anticipationContainer.Value, overlay));

            // Adds one accelerate anticipator per engine index the helper maps the reel to, each
            // using the configured spin speed and acceleration duration.
            _reelEngineHelper.GetEngineIndexes(result.ReelIndex)
                .ForEach(
                    engineIndex =>
                        anticipators.Add(
                            new ReelAccelerateAnticipator(_multiReelEngine.ReelEngines[engineIndex], 0,
                                _anticipationConfig.SpinSpeed, _anticipationConfig.AccelerationDuration)));

            anticipators.Add(new AccelerateSoundReelAnticipator(_anticipationSound.Value));

            // The composite groups the overlay, each acceleration and the sound, so the caller
            // drives them as one anticipator.
            return new CompositeReelAnticipator(anticipators);
        }
    }
}
