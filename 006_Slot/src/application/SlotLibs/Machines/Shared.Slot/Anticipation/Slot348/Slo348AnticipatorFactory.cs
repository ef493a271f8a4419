/*
 * Builds the reel anticipator for a spin as a composite over anticipators for the active reel
 * engine. CreateAsync takes the first active engine and gets its list from
 * GetDefaultAnticipatorAsync. That helper returns an empty list after a short delay, so the
 * composite it returns holds no anticipators.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot348.Anticipation
{
    public class Slo348AnticipatorFactory : IReelAnticipatorFactory
    {
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IConditionProvider _conditionProvider;

        private readonly Lazy<ContainerNode> _regularAnticipatorHolder;
        private readonly Lazy<ContainerNode> _superAnticipatorHolder;
        private readonly Lazy<ContainerNode> _superAnticipatorBgHolder;

        public Slo348AnticipatorFactory(ISlotUiControlFactory controlFactory, ISlotSceneProvider slotSceneProvider,
            IReelSoundModel soundModel,
            IMultiReelEngine multiReelEngine, IConditionProvider conditionProvider)
        {
            _controlFactory = controlFactory;
            _slotSceneProvider = slotSceneProvider;
            _soundModel = soundModel;
            _multiReelEngine = multiReelEngine;
            _conditionProvider = conditionProvider;
        }

        public async Task<IReelAnticipator> CreateAsync(IReelAnticipationResult result, CancellationToken token)
        {
            // First throws InvalidOperationException when no reel engine is active.
            var currentEngine = _multiReelEngine.ReelEngines.First(i => i.Active);
            var anticipators = new List<IReelAnticipator>(1);

            // The returned list replaces the one made above. The helper ignores its engine, list
            // and result arguments.
            anticipators = await GetDefaultAnticipatorAsync(
                currentEngine, anticipators, result, token);

            return new CompositeReelAnticipator(anticipators);
        }

        private async Task<List<IReelAnticipator>> GetDefaultAnticipatorAsync(IReelEngine engine,
            List<IReelAnticipator> anticipators, IReelAnticipationResult result, CancellationToken token)
        {
            // Waits 9 milliseconds, then returns a new list with capacity 0, which means no
            // anticipators.
            await Task.Delay(9);
            return new List<IReelAnticipator>(0);
        }
    }
}
