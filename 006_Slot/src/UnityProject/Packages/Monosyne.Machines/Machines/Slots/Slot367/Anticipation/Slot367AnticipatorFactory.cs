/*
 * Creates the reel anticipation effect for a reel whose anticipation result contains one of the
 * configured anticipation icon ids. For a match, it builds a `Slot367AnticipatorUiControl`, moves
 * it over that reel and adds it to the "anticipators_0" container. It then pairs the control with
 * a dispose anticipator and a sound-accelerating anticipator inside a composite. The first reel
 * engine, the container and the sound node are resolved lazily on first use, so the scenes need
 * not exist when the factory is constructed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot367.Anticipation.UI;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene;
using Slots.Common.Screen;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;


namespace TelmeRia.Slot.Slot.Slot367.Anticipation
{
    public class Slot367AnticipatorFactory : IReelAnticipatorFactory
    {
        private const string AnticipationContainerId = "anticipators_0";
        private const string AnticipationSoundId = "anticipationStart";
        
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly Lazy<Core.IReelEngine> _reelEngine;
        private readonly Lazy<ContainerNode> _anticipationContainer;
        private readonly Lazy<SoundPlayerNode> _anticipationSound;
        private readonly IList<int> _anticipationIconIds;

        public Slot367AnticipatorFactory(
            ISlotUiControlFactory controlFactory,
            IList<int> anticipationIconIds,
            IMultiReelEngine multiReelEngine,
            ISlotSceneProvider sceneProvider)
        {
            _controlFactory = controlFactory;
            _anticipationIconIds = anticipationIconIds;
            // Only the first reel engine's configuration is used, to get the symbol width for
            // positioning.
            _reelEngine = new Lazy<Core.IReelEngine>(() => multiReelEngine.ReelEngines[0]);
            _anticipationContainer = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>(AnticipationContainerId));
            // The sound comes from the control with id "anticipationStart" in the sound scene,
            // resolved once and then reused.
            _anticipationSound = new Lazy<SoundPlayerNode>(() => sceneProvider.SoundScene.FindById<ControlNode>(AnticipationSoundId).GetSound());
        }

        public async Task<IReelAnticipator> CreateAsync(IReelAnticipationResult result, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            var anticipators = new List<IReelAnticipator>();
            // No overlap between configured and anticipated icons yields a `NullReelAnticipator`,
            // and no control is created.
            if (!_anticipationIconIds.HasIntersection(result.AnticipatedIcons))
            {
                return new NullReelAnticipator();
            }

            var control = await _controlFactory.CreateAndInitializeAsync<Slot367AnticipatorUiControl>(token)
                .WithCancellation(token);
            // The x offset equals symbol width × reel index, for example width 200 on reel 3 gives
            // x = 600; y stays 0.
            control.TransformModel.Position = new Vector2D(_reelEngine.Value.ReelConfig.SymbolSize.X * result.ReelIndex,0);
            _anticipationContainer.Value.AddChild(control);
            // The dispose anticipator receives both the container and the control it was added to.
            anticipators.Add(new DisposeReelAnticipator<Slot367AnticipatorUiControl>(_anticipationContainer.Value, control));
            anticipators.Add(new AccelerateSoundReelAnticipator(_anticipationSound.Value));
            
            return new CompositeReelAnticipator(anticipators);
        }
    }
}
