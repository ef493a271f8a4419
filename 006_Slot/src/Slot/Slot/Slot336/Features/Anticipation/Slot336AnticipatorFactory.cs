/*
 * Creates the per-reel anticipation effect for this slot. The two scene containers and the special
 * sound node are looked up lazily by id, and each CreateAsync call first picks the free-spin or
 * base-game container from the IsFreeSpins condition. If none of the configured anticipation icon
 * ids is among the anticipated icons, a no-op anticipator is returned. Otherwise a UI control is
 * created and placed over the reel, then combined with a sound-accelerating anticipator.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.Slot.MultiEngine;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;

using ISlotSceneProvider = TelmeRia.Slot.Scene.ISlotSceneProvider;

namespace TelmeRia.Slot.Slot.Slot336.Features.Anticipation
{
    internal class Slot336AnticipatorFactory :
        IReelAnticipatorFactory
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly Lazy<IReelEngine> _reelEngine;
        /// <summary>
        /// Not readonly because CreateAsync reassigns it to one of the two lazy containers on every
        /// call.
        /// </summary>
        private Lazy<ContainerNode> _anticipationContainer;
        private readonly Lazy<ContainerNode> _baseGameAnticipationContainer;
        private readonly Lazy<ContainerNode> _freeSpinAnticipatorContainer;
        private readonly IList<int> _anticipationIconIds;
        private readonly Lazy<SoundPlayerNode> _specialSoundContainer;
        private readonly ICondition _isFreeSpinsCondition;


        public Slot336AnticipatorFactory(IMultiReelEngine multiReelEngine,
            ISlotUiControlFactory controlFactory,
            ISlotSceneProvider sceneProvider,
            IList<int> anticipationIconIds, IConditionProvider conditionProvider,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _multiReelEngine = multiReelEngine;
            _controlFactory = controlFactory;
            _anticipationIconIds = anticipationIconIds;
            // Lazy wrappers defer each scene search until the first Value access in CreateAsync.
            _baseGameAnticipationContainer = new Lazy<ContainerNode>(() =>
                sceneProvider.SlotScene.FindById<ContainerNode>(
                    "anticipators_bg_0"));
            _freeSpinAnticipatorContainer = new Lazy<ContainerNode>(() =>
                sceneProvider.SlotScene.FindById<ContainerNode>(
                    "anticipators_bg_1"));
            _specialSoundContainer = new Lazy<SoundPlayerNode>(() =>
                sceneProvider.SoundScene
                    .FindById<ControlNode>("anticipationSound_0_0")
                    .ExtractSound());
            _isFreeSpinsCondition = conditionProvider
                .GetCondition<IResponseCondition<SpinResponse>>("IsFreeSpins")
                .WrapWithProvider(responseProvider);
        }
        public async Task<IReelAnticipator> CreateAsync(IReelAnticipationResult result, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            var anticipators = new List<IReelAnticipator>();
            
            // Chosen before the icon check, so the field is updated even when a no-op anticipator
            // is returned.
            _anticipationContainer = _isFreeSpinsCondition.IsSatisfied() ? _freeSpinAnticipatorContainer : _baseGameAnticipationContainer;

            // Example: configured ids {7, 9} with anticipated icons {9} intersect and continue;
            // anticipated icons {3} return NullReelAnticipator without creating any control.
            if (!_anticipationIconIds.HasIntersection(result.AnticipatedIcons))
            {
                return new NullReelAnticipator();
            }
            
            var control = await _controlFactory.CreateAndInitializeAsync<Slot336AnticipatorUiControl>(token).WithCancellation(token);
            // The X offset is the active engine's symbol width times the reel index, e.g. width
            // 180 on reel 2 gives 360; Y stays 0.
            control.TransformModel.Position = new Vector2D(
                _multiReelEngine.ReelEngines[_multiReelEngine.GetActiveEngineIndex()].ReelConfig.SymbolSize.X * result.ReelIndex,
                0);

            _anticipationContainer.Value.AddChild(control);
            // The control is added to the chosen container and also handed to
            // DisposeReelAnticipator with that container; the sound anticipator uses the shared
            // special sound node.
            anticipators.Add(new DisposeReelAnticipator<Slot336AnticipatorUiControl>(_anticipationContainer.Value, control));
            anticipators.Add(new AccelerateSoundReelAnticipator(_specialSoundContainer.Value));
            return new CompositeReelAnticipator(anticipators);
        }
    }
}
