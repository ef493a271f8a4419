using System;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.ReelEngineInfra.Systems;
using TelmeRia.Slot.MultiEngine;
using Monosyne.Entities;
using Monosyne.Ext.Utils;
using ReelsEngine.Components;
using Slots.Common;
using Slots.Common.Utils;
using Index = Monosyne.Entities.Index;

namespace TelmeRia.Slot.Slot.Slot167
{
    internal class Slot167IconEnumeratorComponent : MultiEngineIconEnumeratorComponent, IListener<Slot167Events.PrepareForFeatureSpin>, IListener<Core.EventArgs.FreeSpins.Start>
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IEventAggregator _eventAggregator;

        public Slot167IconEnumeratorComponent(IResponseProvider<SpinResponse> responseProvider, IEventAggregator eventAggregator)
        {
            _responseProvider = responseProvider;
            _eventAggregator = eventAggregator;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _eventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            _eventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        protected override Func<int, int> GetIconsRandomFunc(int index)
        {
            // The engine index and the function's argument are both ignored, so every engine and
            // position draws from the same featured scatter set.
            return i => Slot167Constants.FeaturedScatterIconIds.RandomElement();
        }

        public void Handle(Slot167Events.PrepareForFeatureSpin message)
        {
            var response = _responseProvider.Current;
            var multiEngineMachineEnvironment = (MultiEngineMachineEnvironment) MachineEnvironment;
            // With no line-0 win this gives only engine 0, so only the full grid's top-left cell
            // is changed below.
            var activeEngineIndexes = Slot167Helper.GetActiveEngineIndexes(response);

            multiEngineMachineEnvironment.MultiReelEngines.ReelEngines
                .ForEach(e => e.EntitiesEngine.RemoveEntitiesByFilter(SubstituteSystem.SubstituteMarker));

            // Changes the current response's ViewReels in place, so later readers of the current
            // response see the substituted ids.
            Slot167Helper.SubstituteIcons(response.ViewReels);
            foreach (var engineIndex in activeEngineIndexes)
            {
                var reelEngine = multiEngineMachineEnvironment.MultiReelEngines.ReelEngines[engineIndex];
                Index drawableIndex = reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);                

                // Each loop runs once, because cell engines are 1x1; only stopped cell (0,0) of
                // each engine is set.
                for (int i = 0; i < 1; ++i)
                {
                    for (int j = 0; j < 1; ++j)
                    {
                        var entity = reelEngine.GetStopedEntity(i, j);
                        int newIconId = Slot167Constants.FeaturedScatterIconIds.RandomElement();

                        entity?.Set(drawableIndex, newIconId);
                    }
                }
            }
        }

        public async void Handle(Core.EventArgs.FreeSpins.Start message)
        {
            // Skips the swap when the previous response already had free spins, so it runs only on
            // entry from regular play. The previous response must not be null.
            if (_responseProvider.Previous.FreeSpins.Count > 0)
            {
                return;
            }

            await message.Awaiter.Task; // Wait icons to fall before substitution.

            var firstEngine = ((MultiEngineMachineEnvironment) MachineEnvironment).MultiReelEngines.ReelEngines[0];
            Index drawableIndex = firstEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            // Covers engine 0's whole grid, taking its size from its own ReelConfig; stopped cells
            // that are missing are skipped.
            for (int i = 0; i < firstEngine.ReelConfig.ReelCount; ++i)
            {
                for (int j = 0; j < firstEngine.ReelConfig.LineCount; ++j)
                {
                    var entity = firstEngine.GetStopedEntity(i, j);
                    entity?.Set(drawableIndex, 3);
                }
            }
        }
    }
}
