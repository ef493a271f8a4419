/*
 * Builds the anticipation effect for one reel. If the result's icons overlap the configured
 * anticipation icon ids, it creates an anticipator UI control and places it at the reel's
 * horizontal offset inside the scene container. It then combines a disposing anticipator with a
 * sound anticipator; otherwise it returns a null anticipator. Scene nodes and the reel engine are
 * looked up lazily on first use. The scenes must therefore be loaded before the first CreateAsync
 * call that passes the icon check.
 */
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot305.Anticipation.Ui;

namespace TelmeRia.Slot.Slot.Slot349.Anticipation
{
    public class Slot349AnticipatorFactory : IReelAnticipatorFactory
    {
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly Lazy<IReelEngine> _reelEngine;
        private readonly Lazy<ContainerNode> _anticipationContainer;
        private readonly Lazy<SoundPlayerNode> _anticipationSound;
        
        private readonly IList<int> _anticipationIconIds;

        public Slot349AnticipatorFactory(ISlotUiControlFactory controlFactory, 
            Lazy<IReelEngine> reelEngine, IList<int> anticipationIconIds,
            IMultiReelEngine multiReelEngine, ISlotSceneProvider sceneProvider)
        {
            _controlFactory = controlFactory;
            _anticipationIconIds = anticipationIconIds;
            // Offsets are computed only from the first engine of the multi-reel engine.
            _reelEngine = new Lazy<IReelEngine>(() => multiReelEngine.ReelEngines[0]);
                   
            _anticipationContainer = new Lazy<ContainerNode>(()
                => sceneProvider.SlotScene.FindById<ContainerNode>("anticipators_0"));

            _anticipationSound = new Lazy<SoundPlayerNode>(() => sceneProvider.SoundScene.FindById<ControlNode>("anticipationStart")
                .GetSound());
        }

        public async Task<IReelAnticipator> CreateAsync(IReelAnticipationResult result, CancellationToken token)
        {
            // Cancellation is checked before the icon check, so a cancelled token throws even when
            // a null anticipator would have been returned.
            token.ThrowIfCancellationRequested();
            
            var anticipators = new List<IReelAnticipator>();
            if(!_anticipationIconIds.HasIntersection(result.AnticipatedIcons))
            {
                return new NullReelAnticipator();
            }

            var anticipatorControl = await (_controlFactory.CreateAndInitializeAsync<Slot305AnticipatorUiControl>(token))
                .WithCancellation(token);

            // The X offset is symbol width times reel index, and Y is fixed at 0. For example, a
            // width of 200 on reel 3 gives an X of 600.
            anticipatorControl.TransformModel.Position = new Vector2D(_reelEngine.Value.ReelConfig.SymbolSize.X * result.ReelIndex, 0);
            _anticipationContainer.Value.AddChild(anticipatorControl);

            // The disposing anticipator gets the same container and control that were just joined.
            // The sound anticipator uses the one sound node found lazily and shared across calls.
            anticipators.Add(new DisposeReelAnticipator<Slot305AnticipatorUiControl>(_anticipationContainer.Value, anticipatorControl));

            anticipators.Add(new AccelerateSoundReelAnticipator(_anticipationSound.Value));

            return new CompositeReelAnticipator(anticipators);
        }
    }
}
