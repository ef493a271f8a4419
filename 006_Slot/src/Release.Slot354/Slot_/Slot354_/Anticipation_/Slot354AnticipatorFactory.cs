/*
 * Creates per-reel anticipators. When the anticipated icons include any of the configured ids, it
 * creates the UI control, places it over the reel, and combines an anticipator that disposes the
 * control with one that accelerates the anticipation sound. Otherwise it returns a null
 * anticipator. The reel engine, container node and sound node are resolved lazily, so the
 * providers are first read on the first matching call rather than in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot354.Anticipation.UI;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot354.Anticipation
{
    public class Slot354AnticipatorFactory : IReelAnticipatorFactory
    {
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly Lazy<IReelEngine> _reelEngine;
        private readonly Lazy<ContainerNode> _anticipationContainer;
        private readonly Lazy<SoundPlayerNode> _anticipationSound;
        private readonly IList<int> _anticipationIconIds;
        private const string AnticipationContainerId = "anticipators_0";
        private const string AnticipationSoundId = "anticipationStart";
        
        public Slot354AnticipatorFactory(
            ISlotUiControlFactory controlFactory,
            IList<int> anticipationIconIds,
            IMultiReelEngine multiReelEngine,
            ISlotSceneProvider sceneProvider)
        {
            _controlFactory = controlFactory;
            _anticipationIconIds = anticipationIconIds;
            // Only the first reel engine is used, and only for its symbol size.
            _reelEngine = new Lazy<IReelEngine>(() => multiReelEngine.ReelEngines[0]);
            _anticipationContainer = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>(AnticipationContainerId));
            _anticipationSound = new Lazy<SoundPlayerNode>(() => UtilsV3.GetSound(sceneProvider.SoundScene.FindById<ControlNode>(AnticipationSoundId)));
        }

        public async Task<IReelAnticipator> CreateAsync(IReelAnticipationResult result, CancellationToken token)
        {
            // Cancellation is checked before the icon test, so a cancelled token throws even when
            // no anticipator would be made.
            token.ThrowIfCancellationRequested();
            var anticipators = new List<IReelAnticipator>();

            if (!_anticipationIconIds.HasIntersection(result.AnticipatedIcons))
            {
                return new NullReelAnticipator();
            }
            
            Slot354AnticipatorUiControl control = await _controlFactory.CreateAndInitializeAsync<Slot354AnticipatorUiControl>(token).WithCancellation(token);
            // The X offset is one symbol width per reel index; with symbols 200 wide, reel 3 sits
            // at x = 600. Y stays 0 for every reel.
            control.TransformModel.Position = new Vector2D(_reelEngine.Value.ReelConfig.SymbolSize.X * result.ReelIndex, 0);
            _anticipationContainer.Value.AddChild(control);
            anticipators.Add(new DisposeReelAnticipator<Slot354AnticipatorUiControl>(_anticipationContainer.Value, control));
            anticipators.Add(new AccelerateSoundReelAnticipator(_anticipationSound.Value));

            return new CompositeReelAnticipator(anticipators);
        }
    }
}
