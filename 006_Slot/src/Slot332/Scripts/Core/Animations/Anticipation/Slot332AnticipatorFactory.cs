/*
 * Creates the anticipation visuals and sound for a reel chosen by the calculator. When the
 * result's icons overlap the free-spin anticipation ids, it creates a scatter anticipator and a
 * background anticipator. Each goes into its own scene container at the reel's x offset. A sound
 * anticipator using the anticipation start sound is added, and all three are wrapped in one
 * composite. Scene nodes are looked up lazily on first use and then cached.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot332.Animations.Anticipation
{
    public class Slot332AnticipatorFactory : IReelAnticipatorFactory
    { 
        private readonly IReelEngine _reelEngine;
        private readonly ISlotUiControlFactory _controlFactory;
        /// <summary>
        /// Icon ids that trigger the scatter visuals; any overlap with the result's icons is
        /// enough.
        /// </summary>
        private readonly IList<int> _fsAnticipationIconIds;
        
        private readonly Lazy<ContainerNode> _anticipationContainer;
        private readonly Lazy<ContainerNode> _anticipationBackgroundContainer;
        private readonly Lazy<SoundPlayerNode> _specialSoundContainer;
        
        public Slot332AnticipatorFactory(IReelEngine reelEngine, 
            ISlotUiControlFactory controlFactory, 
            ISlotSceneProvider sceneProvider,
            IList<int> fsAnticipationIconIds)
        {
            _reelEngine = reelEngine;
            _controlFactory = controlFactory;
            _fsAnticipationIconIds = fsAnticipationIconIds;
            
            _anticipationContainer = new Lazy<ContainerNode>(
                () => sceneProvider.SlotScene.FindById<ContainerNode>("anticipators"));
            
            _anticipationBackgroundContainer = new Lazy<ContainerNode>(
                () => sceneProvider.SlotScene.FindById<ContainerNode>("anticipators_bg"));
            
            // The sound comes from the sound scene's "anticipationStart" node, not from the slot
            // scene.
            _specialSoundContainer = new Lazy<SoundPlayerNode>(
                () => sceneProvider.SoundScene.FindById<ControlNode>("anticipationStart").ExtractSound());
        }

        public async Task<IReelAnticipator> CreateAsync(IReelAnticipationResult result,
            System.Threading.CancellationToken token)
        {
            // Cancellation is checked before starting and after each await, so a control created
            // after cancellation is never added to the scene.
            token.ThrowIfCancellationRequested();
            
            var anticipators = new List<IReelAnticipator>();
            if (_fsAnticipationIconIds.HasIntersection(result.AnticipatedIcons))
            {
                var scatterAnticipator = await _controlFactory.CreateAndInitializeAsync<Slot332ScatterAnticipator>(token);
                token.ThrowIfCancellationRequested();
                _anticipationContainer.Value.AddChild(scatterAnticipator);
                // X is the symbol width times the reel index. For example, reel 3 with width 200
                // sits at 600, and y stays 0 within the container.
                scatterAnticipator.TransformModel.Position = new Vector2D(_reelEngine.ReelConfig.SymbolSize.X * result.ReelIndex, 0);
                anticipators.Add(new DisposeReelAnticipator<Slot332ScatterAnticipator>(_anticipationContainer.Value, scatterAnticipator));
                
                var backgroundAnticipator = await _controlFactory.CreateAndInitializeAsync<Slot332BackgroundAnticipator>(token);
                token.ThrowIfCancellationRequested();
                // The background goes into its own container, separate from the scatter one.
                _anticipationBackgroundContainer.Value.AddChild(backgroundAnticipator);
                backgroundAnticipator.TransformModel.Position = new Vector2D(_reelEngine.ReelConfig.SymbolSize.X * result.ReelIndex, 0);
                anticipators.Add(new DisposeReelAnticipator<Slot332BackgroundAnticipator>(_anticipationBackgroundContainer.Value, backgroundAnticipator));
                
                anticipators.Add(new AccelerateSoundReelAnticipator(_specialSoundContainer.Value));
            }
            
            // With no overlap, the composite is empty rather than null.
            return new CompositeReelAnticipator(anticipators);
        }
    }
}
