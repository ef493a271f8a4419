/*
 * Copies the start-game response's view reel icons onto the stopped reel entities, so the reels
 * show that layout. Update walks every reel, reading ExtendedReelSize rows for the small reel and
 * LineCount rows for the others. For each cell it asks the extended reels provider for the owning
 * reel engine and that engine's local reel index. It then writes the icon id into the entity's
 * DrawableIndex component.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Slot.Slot315.Config;
using TelmeRia.Slot.Slot.Slot315.ExtendedReel;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Entities;
using ReelsEngine.Components;

namespace TelmeRia.Slot.Slot.Slot315.Response
{
    internal class Slot315ViewReelsUpdater
    {
        private readonly IGraphicsSlotParams _parameters;

        private readonly Slot315ExtendedReelConfig _config;

        private readonly IStartGameResponseProvider _startProvider;

        private readonly Slot315ExtendedReelsDataProvider _extendedReels;

        public Slot315ViewReelsUpdater(
            IStartGameResponseProvider startProvider,
            Slot315ExtendedReelsDataProvider extendedReels,
            IGraphicsSlotParams parameters,
            Slot315ExtendedReelConfig config)
        {
            _startProvider = startProvider;
            _extendedReels = extendedReels;
            _parameters = parameters;
            _config = config;
        }

        public void Update()
        {
            for (var i = 0; i < _parameters.ReelCount; i++)
            {
                // For example, with a LineCount of 3 and an ExtendedReelSize of 5, the small reel
                // reads rows 0 to 4 and every other reel reads rows 0 to 2; the response must hold
                // at least that many rows per reel.
                var icons = i == _config.SmallReelId ? _config.ExtendedReelSize : _parameters.LineCount;

                for (var j = 0; j < icons; j++)
                {
                    var icon = _startProvider.Response.SpinResponse.ViewReels[i][j];

                    // The engine and local reel depend only on i, so a global reel index maps to a
                    // reel number inside whichever engine draws it.
                    var engine = _extendedReels.GetEngineByReel(i);

                    var localReel = _extendedReels.GetLocalReel(i);

                    SetIcon(localReel, j, icon, engine);
                }
            }
        }

        private void SetIcon(int reel, int line, int icon, ReelEngine engine)
        {
            // Looked up with the engine-local reel number, not the global index.
            var entity = engine.GetStopedEntity(reel, line);

            var index = engine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

            // A cell with no stopped entity is left unchanged.
            entity?.Set(index, icon);
        }
    }
}
