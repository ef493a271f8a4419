/*
 * Sets the drawable index of every visible force-stopped entity on each default-mode reel engine
 * to the configured empty icon id. The reel and line counts come from each engine's reel config.
 * The line index is offset by one when the engine keeps a hidden top row, and positions with no
 * entity are skipped.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.SlotMode;
using Monosyne.Entities.Extensions;
using ReelsEngine.Components;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot317.ReSpins
{
    internal class Slot317IconsSetter
    {
        private readonly int _emptyIconId;
        private readonly DefaultModeEnginesProvider _deSpinsEngineProvider;

        public Slot317IconsSetter(
            int emptyIconId,
            DefaultModeEnginesProvider deSpinsEngineProvider
        )
        {
            _emptyIconId = emptyIconId;
            _deSpinsEngineProvider = deSpinsEngineProvider;
        }

        public void SetReSpinsIcons()
        {
            _deSpinsEngineProvider.ReelEngines.ForEach(x =>
            {
                SetAllIconsForEngine(x, _emptyIconId);
            });
        }

        private void SetAllIconsForEngine(IReelEngine engine, int id)
        {
            var reelCount = engine.ReelConfig.ReelCount;
            var lineCount = engine.ReelConfig.LineCount;
            // The drawable component index is looked up once per engine and reused for every cell.
            var iconComponentIndex = engine.EntitiesEngine
                .GetComponentIndex(ComponentNames.DrawableIndex);

            // Reel engine may include top hidden line
            var startLineIndex = IsFirstLineShifted(engine) ? 1 : 0;
            for (var i = 0; i < reelCount; i++)
            {
                for (var j = 0; j < lineCount; j++)
                {
                    var icon = engine.GetForceStopedEntity(
                        reel: i,
                        line: j + startLineIndex
                    );
                    // The null-conditional skips positions where the engine returns no entity,
                    // without failing.
                    icon?.Set(iconComponentIndex, id);
                }
            }
        }

        private bool IsFirstLineShifted(IReelEngine engine)
        {
            var result = engine.EntityCache
                .TryGet(reel: 0, line: -1, out _);

            return !result;
        }
    }
}
