/*
 * Builds the anticipation for one reel as a composite of three parts: a scatter anticipator
 * visual, a reel acceleration and an acceleration sound. The visual is created through the UI
 * control factory and attached to the scene node found by id "anticipators_bg". It is placed at
 * row 0 of the reel named in the result. The dispose anticipator gets that same container and
 * visual. The container lookup is deferred until the first CreateAsync call and then reused for
 * every later reel.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.Sounds;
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
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot261.Anticipation
{
    public class Slot261AnticipatorFactory : IReelAnticipatorFactory
    {
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly IReelSoundModel _soundModel;
        private readonly IReelEngine _reelEngine;

        /// <summary>
        /// Resolved on the first Value access and cached by Lazy&lt;T&gt; for all later calls, so
        /// the scene is searched once per factory.
        /// </summary>
        private readonly Lazy<ContainerNode> _anticipatorHolder;

        public Slot261AnticipatorFactory(ISlotUiControlFactory controlFactory, ISlotSceneProvider slotSceneProvider, IReelSoundModel soundModel, IReelEngine reelEngine)
        {
            _controlFactory = controlFactory;
            _slotSceneProvider = slotSceneProvider;
            _soundModel = soundModel;
            _reelEngine = reelEngine;

            _anticipatorHolder = new Lazy<ContainerNode>(() => _slotSceneProvider.SlotScene.FindById<ContainerNode>("anticipators_bg"));
        }

        public async Task<IReelAnticipator> CreateAsync(IReelAnticipationResult result, CancellationToken token)
        {
            // Stops before any UI is created if the stage has already been cancelled. The token is
            // also passed into the async creation below.
            token.ThrowIfCancellationRequested();

            var anticipators = new List<IReelAnticipator>();
            
            var scatterAnticipator = await _controlFactory.CreateAndInitializeAsync<Slot256ScatterAnticipator>(token);
            _anticipatorHolder.Value.AddChild(scatterAnticipator);
            // Point(result.ReelIndex, 0) addresses row index 0 of the anticipated reel, so the
            // visual lines up with that reel's first icon position.
            scatterAnticipator.TransformModel.Position = _reelEngine.GetIconPositionOnReels(new Point(result.ReelIndex, 0));
                
            anticipators.Add(new DisposeReelAnticipator<Slot256ScatterAnticipator>(_anticipatorHolder.Value, scatterAnticipator));
            // Both 100 values are passed straight to the accelerate anticipator for the same reel
            // index.
            anticipators.Add(new ReelAccelerateAnticipator(_reelEngine, result.ReelIndex, 100, 100));
            anticipators.Add(new AccelerateSoundReelAnticipator(_soundModel.GetReelAccelerationSound()));
            
            // The composite receives the three parts in list order: visual, acceleration, sound.
            return new CompositeReelAnticipator(anticipators);
        }
    }
}
