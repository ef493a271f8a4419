/*
 * Creates the anticipation visuals and sound for one reel, but only when the anticipated icons
 * share an id with the configured re-spin list. It builds a foreground and a background
 * Slot290Anticipator and places both at the reel's x offset in two scene containers. It then
 * combines them with an accelerating sound into one composite anticipator, which stays empty when
 * no id matches. The containers are looked up by id only on first use.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot290.Anticipation.Control;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;
using Monosyne;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot290.Anticipation
{
    public class Slot290AnticipatorFactory : IReelAnticipatorFactory
    {
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly IReelEngine _reelEngine;
        private readonly IReelSoundModel _soundModel;

        private readonly IList<int> _rsAnticipationIconIds;

        private readonly Lazy<ControlNode> _anticipationContainer;
        private readonly Lazy<ControlNode> _backgroundAnticipationContainer;

        public Slot290AnticipatorFactory(ISlotUiControlFactory controlFactory, IReelEngine reelEngine,
            ISlotSceneProvider sceneProvider, IList<int> rsAnticipationIconIds, IReelSoundModel soundModel)
        {
            _controlFactory = controlFactory;
            _reelEngine = reelEngine;
            _rsAnticipationIconIds = rsAnticipationIconIds;
            _soundModel = soundModel;

            // Deferred with Lazy, so SlotScene is not searched until the first matching result
            // needs a container.
            _anticipationContainer = new Lazy<ControlNode>(() =>
                sceneProvider.SlotScene.FindById<ControlNode>("anticipators_0"));
            _backgroundAnticipationContainer = new Lazy<ControlNode>(() =>
                sceneProvider.SlotScene.FindById<ControlNode>("anticipators_bg_0"));
        }

        public async Task<IReelAnticipator> CreateAsync(IReelAnticipationResult result, CancellationToken token)
        {
            // Checked before anything is created, so a cancelled token fails even for a result
            // with no matching icons.
            token.ThrowIfCancellationRequested();

            var anticipators = new List<IReelAnticipator>();

            if (_rsAnticipationIconIds.HasIntersection(result.AnticipatedIcons))
            {
                var anticipator =
                    await _controlFactory.CreateAndInitializeAsync<Slot290Anticipator>(token, "anticipator");
                // Only x depends on the reel; for example, SymbolSize.X 200 and ReelIndex 2 give x
                // 400 and y 0.
                anticipator.TransformModel.Position =
                    new Vector2D(_reelEngine.ReelConfig.SymbolSize.X * result.ReelIndex, 0);

                _anticipationContainer.Value.AddChild(anticipator);

                var bckAnticipator =
                    await _controlFactory.CreateAndInitializeAsync<Slot290Anticipator>(token, "anticipator_bg");
                bckAnticipator.TransformModel.Position =
                    new Vector2D(_reelEngine.ReelConfig.SymbolSize.X * result.ReelIndex, 0);

                _backgroundAnticipationContainer.Value.AddChild(bckAnticipator);

                // Each wrapper receives the same container its control was added to, for both
                // foreground and background.
                anticipators.Add(new DisposeReelAnticipator<Slot290Anticipator>(_anticipationContainer.Value,
                    anticipator));
                anticipators.Add(new DisposeReelAnticipator<Slot290Anticipator>(
                    _backgroundAnticipationContainer.Value, bckAnticipator));
                // The fixed arguments (0, 0) give the same anticipator sound for every reel.
                anticipators.Add(
                    new AccelerateSoundReelAnticipator(_soundModel.GetAnticipatorSound(0, 0)));
            }

            // Callers always receive a composite, even if it holds no anticipators.
            return new CompositeReelAnticipator(anticipators);
        }
    }
}
