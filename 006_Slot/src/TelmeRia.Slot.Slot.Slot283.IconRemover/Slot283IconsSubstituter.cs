/*
 * Blanks out substitute icons on one reel engine, chosen by the engine index provider. It finds
 * the positions in the current spin response that hold any configured substitute icon. Each
 * force-stopped entity at those positions has its drawable-index component set to the first
 * configured empty icon. After that, every entity matching the substitute marker filter is removed
 * from the entities engine.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.ReelEngineInfra.Systems;

namespace TelmeRia.Slot.Slot.Slot283.IconRemover
{
    public class Slot283IconsSubstituter
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ISlot283EngineIndexDataProvider _engineIndexProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot283SubstituteConfig _substituteConfig;

        public Slot283IconsSubstituter(
            IMultiReelEngine multiReelEngine,
            ISlot283EngineIndexDataProvider engineIndexProvider,
            IResponseProvider<SpinResponse> responseProvider,
            Slot283SubstituteConfig substituteConfig)
        {
            _multiReelEngine = multiReelEngine;
            _engineIndexProvider = engineIndexProvider;
            _responseProvider = responseProvider;
            _substituteConfig = substituteConfig;
        }

        public void RemoveIcons()
        {
            // First() throws if EmptyIcons is empty, so the config needs at least one empty icon.
            // Only the first one is ever used.
            var emptyIconId = _substituteConfig.EmptyIcons.First();
            var icons = _responseProvider.Current.FindIcons(_substituteConfig.SubstituteIcons);

            var engineIndex = _engineIndexProvider.GetEngineIndex();
            var engine = _multiReelEngine.ReelEngines[engineIndex];
            // The component slot index is looked up once and reused for every icon in the loop.
            var drawableIndex = engine.EntitiesEngine.GetComponentIndex(ReelsEngine.Components.ComponentNames.DrawableIndex);
            foreach (var icon in icons)
            {
                engine.GetForceStopedEntity(icon.Reel, icon.Line)
                    .Set(drawableIndex, emptyIconId);
            }

            // The marker entities are removed only after the visible icons have been swapped. Each
            // icon position is redrawn as empty before the substitute entities disappear.
            engine.EntitiesEngine.RemoveEntitiesByFilter(SubstituteSystem.SubstituteMarker);
        }
    }
}
