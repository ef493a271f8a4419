/*
 * Builds the anticipator for one reel when that reel's anticipated icons include a configured
 * anticipation icon. It picks the free-spins or base-game visual according to the "IsFreeSpins"
 * condition and places that visual in the matching scene container. It returns a composite that
 * pairs the visual with an accelerating anticipation sound. The scene nodes, the sound and the
 * first reel engine are resolved lazily, so nothing is looked up until CreateAsync first uses
 * them.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;
using XLog;

namespace TelmeRia.Slot.Slot.Slot414.Features.Anticipation
{
    public class Slot414AnticipatorFactory : IReelAnticipatorFactory
    {
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly Lazy<IReelEngine> _reelEngine;

        private readonly Lazy<ContainerNode> _anticipatorBaseGameContainer;
        private readonly Lazy<ContainerNode> _anticipatorFreeSpinsContainer;
        private readonly Lazy<SoundPlayerNode> _anticipationSound;
        private readonly IList<int> _anticipationIconIds;

        private const string AnticipationBaseGameContainerId = "anticipators_0";
        private const string AnticipationFreeSpinsContainerId = "anticipators_1";
        private const string AnticipationSoundId = "anticipationStart";
        private readonly ICondition _fsCondition;

        public Slot414AnticipatorFactory(ISlotUiControlFactory controlFactory
            , IList<int> anticipationIconIds
            , IMultiReelEngine multiReelEngine
            , ISlotSceneProvider sceneProvider
            , IConditionProvider conditionProvider
        )
        {
            _controlFactory = controlFactory;
            _anticipationIconIds = anticipationIconIds;

            // Only engine 0's reel config is used, in both modes, to space the anticipators
            // horizontally.
            _reelEngine = new Lazy<IReelEngine>(() => multiReelEngine.ReelEngines[0]);
            _anticipatorBaseGameContainer = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>(AnticipationBaseGameContainerId));
            _anticipatorFreeSpinsContainer = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>(AnticipationFreeSpinsContainerId));
            _anticipationSound = new Lazy<SoundPlayerNode>(() => sceneProvider.SoundScene.FindById<ControlNode>(AnticipationSoundId).GetSound());

            // Fetched once at construction, so "IsFreeSpins" has to be registered with the
            // provider by then; it is the provider-wrapped form, checked without arguments.
            _fsCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
        }

        public async Task<IReelAnticipator> CreateAsync(IReelAnticipationResult result, CancellationToken token)
        {
            // Cancellation is checked up front, and the UI creation below is also awaited through
            // WithCancellation.
            token.ThrowIfCancellationRequested();

            IList<IReelAnticipator> anticipators = new List<IReelAnticipator>();

            // check if it's a reel where we should anticipate
            if (!_anticipationIconIds.HasIntersection(result.AnticipatedIcons))
            {
                // When there is no matching icon, no UI control or sound is created for the reel.
                return new NullReelAnticipator();
            }

            if (_fsCondition.IsSatisfied())
            {
                // create and add all the anticipation stuff
                var fsAnticipator = await TaskHelpers.WithCancellation(_controlFactory.CreateAndInitializeAsync<Slot414FreeSpinsAnticipatorUiControl>(token), token);

                // set the x based on the reel index
                fsAnticipator.TransformModel.Position = new Vector2D(_reelEngine.Value.ReelConfig.SymbolSize.X * result.ReelIndex, 0f);
                // The x offset is symbol width times reel index, so with a width of 200 reel 2
                // sits at x = 400 and y stays 0.
                _anticipatorFreeSpinsContainer.Value.AddChild(fsAnticipator);
                // The dispose wrapper receives the same container the control was added to.
                anticipators.Add(new DisposeReelAnticipator<Slot414FreeSpinsAnticipatorUiControl>(_anticipatorFreeSpinsContainer.Value, fsAnticipator));
            }
            else
            {
                // create and add all the anticipation stuff
                var bgAnticipator = await TaskHelpers.WithCancellation(_controlFactory.CreateAndInitializeAsync<Slot414BaseGameAnticipatorUiControl>(token), token);

                // set the x based on the reel index
                bgAnticipator.TransformModel.Position = new Vector2D(_reelEngine.Value.ReelConfig.SymbolSize.X * result.ReelIndex, 0f);
                // Same placement as the free-spins branch, but in the base-game container.
                _anticipatorBaseGameContainer.Value.AddChild(bgAnticipator);
                anticipators.Add(new DisposeReelAnticipator<Slot414BaseGameAnticipatorUiControl>(_anticipatorBaseGameContainer.Value, bgAnticipator));
            }

            // The sound anticipator is added after the visual in both branches.
            anticipators.Add(new AccelerateSoundReelAnticipator(_anticipationSound.Value));

            return new CompositeReelAnticipator(anticipators);
        }
    }
}
