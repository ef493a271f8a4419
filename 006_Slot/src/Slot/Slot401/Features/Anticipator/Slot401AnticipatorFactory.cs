/*
 * Builds the anticipation effect for one reel as a composite of three parts: a highlight control
 * placed over that reel, an acceleration of the active reel engine, and a sound. The container and
 * the sound node are looked up lazily, so the scenes only need to be ready by the first
 * CreateAsync call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot401.Features.Anticipator.Ui;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot401.Features.Anticipator
{
    public class Slot401AnticipatorFactory : IReelAnticipatorFactory
    {
        private const string AnticipationContainerId = "anticipators_0";
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IAnticipationConfig _anticipationConfig;

        private readonly Lazy<ContainerNode> _regularAnticipatorHolder;
        private readonly Lazy<SoundPlayerNode> _anticipationSound;

        public Slot401AnticipatorFactory(
            ISlotSceneProvider slotSceneProvider,
            ISlotUiControlFactory controlFactory,
            IMultiReelEngine multiReelEngine,
            IAnticipationConfig anticipationConfig)
        {
            _controlFactory = controlFactory;
            _multiReelEngine = multiReelEngine;
            _anticipationConfig = anticipationConfig;

            // The scene lookup is deferred until the first anticipation, not done in the
            // constructor.
            _regularAnticipatorHolder = new Lazy<ContainerNode>(() => slotSceneProvider.SlotScene.FindById<ContainerNode>(AnticipationContainerId));
            _anticipationSound = new Lazy<SoundPlayerNode>(() => slotSceneProvider.SoundScene.FindById<ControlNode>("anticipationStart").GetSound());

        }


        public async Task<IReelAnticipator> CreateAsync(IReelAnticipationResult result, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            var anticipators = new List<IReelAnticipator>();

            var regularAnticipatorUi = await _controlFactory.CreateAndInitializeAsync<Slot401AnticipatorUiControl>(token).WithCancellation(token);
            // The control is placed by reel, at x = symbol width × reel index and y 0 within the
            // holder; with a 200-wide symbol, reel 3 sits at x 600.
            regularAnticipatorUi.TransformModel.Position = new Vector2D((GetReelEngine().ReelConfig.SymbolSize.X) * result.ReelIndex, 0);
            _regularAnticipatorHolder.Value.AddChild(regularAnticipatorUi);

            anticipators.Add(new DisposeReelAnticipator<Slot401AnticipatorUiControl>(_regularAnticipatorHolder.Value, regularAnticipatorUi));

            // The acceleration target and ramp come from the injected IAnticipationConfig, such as
            // SpinSpeed 230 and AccelerationDuration 100 in Slot401AnticipationConfig.
            anticipators.Add(new ReelAccelerateAnticipator(GetReelEngine(), 0, _anticipationConfig.SpinSpeed, _anticipationConfig.AccelerationDuration));
            anticipators.Add(new AccelerateSoundReelAnticipator(_anticipationSound.Value));

            return new CompositeReelAnticipator(anticipators);
        }
        private IReelEngine GetReelEngine()
        {
            // Returns the first engine whose Active flag is set at call time. Enumerable.First
            // throws InvalidOperationException if no engine is active. CreateAsync calls this
            // twice, so both calls must see the same active engine.
            return _multiReelEngine.ReelEngines.First(x => x.Active);
        }
    }
}
