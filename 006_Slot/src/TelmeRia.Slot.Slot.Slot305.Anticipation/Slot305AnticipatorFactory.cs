/*
 * Creates per-reel anticipation effects when an anticipation result includes any of the configured
 * icon ids. On a match it loads a Slot305AnticipatorUiControl and places it over the reel inside
 * the scene's anticipator container. It then combines an anticipator that disposes that control
 * with one that accelerates the anticipation sound, and returns them as a composite. The reel
 * engine, container and sound are looked up lazily on first use, so construction does not touch
 * the scenes.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot305.Anticipation.Ui;

using Monosyne.Scene.V3;

using Slots.Common.Machines.Resources;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot305.Anticipation
{
    internal class Slot305AnticipatorFactory : IReelAnticipatorFactory
    {
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly Lazy<IReelEngine> _reelEngine;
        private readonly Lazy<ContainerNode> _anticipationContainer;
        private readonly Lazy<SoundPlayerNode> _anticipationSound;
        private readonly IList<int> _anticipationIconIds;

        public Slot305AnticipatorFactory(
            ISlotSwitcherModesEngineConfig switcherConfig,
            IMultiReelEngine multiReelEngine,
            ISlotUiControlFactory controlFactory,
            ISlotSceneProvider sceneProvider,
            IList<int> anticipationIconIds)
        {
            _controlFactory = controlFactory;
            _anticipationIconIds = anticipationIconIds;

            // Takes the first engine index of the regular mode. With the Slot305 switcher map
            // (mode 0 to [0]) this is engine 0, and First throws if the list is empty.
            var engineIndex = switcherConfig.GetModeEngineIndexes(switcherConfig.RegularSlotMode).First();

            _reelEngine = new Lazy<IReelEngine>(() =>
            {
                return multiReelEngine.ReelEngines[engineIndex];
            });

            _anticipationContainer = new Lazy<ContainerNode>(() =>
            {
                return sceneProvider.SlotScene.FindById<ContainerNode>("anticipators_bg_0");
            });

            _anticipationSound = new Lazy<SoundPlayerNode>(() =>
            {
                return sceneProvider.SoundScene.FindById<ControlNode>("anticipationStart").GetSound();
            });
        }

        public async Task<IReelAnticipator> CreateAsync(IReelAnticipationResult result, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            var anticipators = new List<IReelAnticipator>();

            // If no icon is shared there is no effect: a NullReelAnticipator is returned, and no
            // control, container or sound is created.
            if (!_anticipationIconIds.HasIntersection(result.AnticipatedIcons))
            {
                return new NullReelAnticipator();
            }

            var uiControl = await _controlFactory.CreateAndInitializeAsync<Slot305AnticipatorUiControl>(token).WithCancellation(token);
            // The X offset is the symbol width times the reel index. For example, a width of 200
            // on reel 3 gives x = 600, and y stays 0 within the container.
            uiControl.TransformModel.Position = new Monosyne.Vector2D(_reelEngine.Value.ReelConfig.SymbolSize.X * result.ReelIndex, 0);
            _anticipationContainer.Value.AddChild(uiControl);
            anticipators.Add(new DisposeReelAnticipator<Slot305AnticipatorUiControl>(_anticipationContainer.Value, uiControl));
            anticipators.Add(new AccelerateSoundReelAnticipator(_anticipationSound.Value));

            return new CompositeReelAnticipator(anticipators);
        }
    }
}
