/*
 * Writes icon ids into the force-stopped entities of reel engines. The regular engine gets the ids
 * from the current spin response's view reels, each passed through a replace rule, and every
 * respin engine is filled with the empty icon. Rules are tried in the order they were added, and
 * the first match wins. The empty icon becomes a random regular icon; regular, sticky and sticky
 * jackpot big icons become their small counterparts. Both fill loops shift the entity line by one
 * when the engine's cache has no entity at reel 0, line -1.
 */
namespace TelmeRia.Slot.Slot.Slot305.ReSpins.IconSetter
{
    using System.Collections.Generic;
    using System.Linq;
    using TelmeRia.Core;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Slot.MultiEngine;
    using TelmeRia.Slot.Slot.Slot305.Config;
    using TelmeRia.Slot.Slot.Slot305.SlotSwitcher;
    using Monosyne.Ext;
    using Slots.Common.Utils;

    internal class Slot305IconsSetter
    {
        private readonly Slot305IconsConfig _iconsConfig;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot305EngineIndexesProvider _engineIndexesProvider;
        /// <summary>
        /// Order matters, because GetReplacedIcon uses the first rule whose IsReplaceableIcon
        /// matches.
        /// </summary>
        private readonly List<ISlot305IconReplaceRule> _rules = new List<ISlot305IconReplaceRule>();

        public Slot305IconsSetter(
            Slot305IconsConfig iconsConfig,
            IMultiReelEngine multiReelEngine,
            IResponseProvider<SpinResponse> responseProvider,
            Slot305EngineIndexesProvider engineIndexesProvider)
        {
            _iconsConfig = iconsConfig;
            _multiReelEngine = multiReelEngine;
            _responseProvider = responseProvider;
            _engineIndexesProvider = engineIndexesProvider;

            this._rules.Add(new Slot305RegularIconReplaceRule(this._iconsConfig.EmptyIconId, this._iconsConfig.RegularIconsIds));
            this._rules.Add(new Slot305BigIconReplaceRule(this._iconsConfig.RegularBigIconsIds, this._iconsConfig.RegularIconsIds));
            this._rules.Add(new Slot305BigIconReplaceRule(this._iconsConfig.BigStickyIconsIds, this._iconsConfig.SmallStickyIconsIds));
            this._rules.Add(new Slot305BigIconReplaceRule(this._iconsConfig.BigStickyJackpotIconsIds, this._iconsConfig.SmallStickyJackpotIconsIds));
        }

        public void SetBaseGameIcons()
        {
            int regularEngine = _engineIndexesProvider.RegularEngine;
            ReelEngine reelEngine = _multiReelEngine.ReelEngines[regularEngine];

            SetBaseGameIconsForEngine(reelEngine);
        }

        private void SetBaseGameIconsForEngine(IReelEngine engine)
        {
            int reelCount = engine.ReelConfig.ReelCount;
            int lineCount = engine.ReelConfig.LineCount;

            // Looked up once per engine, then used to set the drawable shown by each entity.
            Monosyne.Entities.Index drawableIndex = engine.EntitiesEngine.GetComponentIndex(ReelsEngine.Components.ComponentNames.DrawableIndex);

            int lineShiftedOffset = IsFirstLineShifted(engine) ? 1 : 0;

            for (var reel = 0; reel < reelCount; reel++)
            {
                for (var line = 0; line < lineCount; line++)
                {
                    var actualLine = line + lineShiftedOffset;
                    var entity = engine.GetForceStopedEntity(reel, actualLine);
                    var replacedIcon = GetReplacedIcon(reel, line);

                    // Positions with no force-stopped entity are skipped.
                    entity?.Set(drawableIndex, replacedIcon);
                }
            }
        }

        private int GetReplacedIcon(int reel, int line)
        {
            var viewReels = _responseProvider.Current.ViewReels;
            var iconId = viewReels[reel][line];
            // An icon matched by no rule is returned unchanged.
            var rule = _rules.FirstOrDefault(x => x.IsReplaceableIcon(iconId));

            if (rule == null)
            {
                return iconId;
            }

            return rule.GetReplacedIcon(iconId);
        }

        /// <summary>
        /// Clears every respin engine by filling all of its positions with the empty icon id.
        /// </summary>
        public void SetReSpinsIcons()
        {
            IList<int> reSpinEngineIndexes = _engineIndexesProvider.ReSpinEngines;
            _multiReelEngine.ReelEngines
                .GetItemsByIndex(reSpinEngineIndexes)
                .ForEach(x => SetAllIconsForEngine(x, _iconsConfig.EmptyIconId));
        }

        private void SetAllIconsForEngine(IReelEngine engine, int id)
        {
            int reelCount = engine.ReelConfig.ReelCount;
            int lineCount = engine.ReelConfig.LineCount;

            Monosyne.Entities.Index drawableIndex = engine.EntitiesEngine.GetComponentIndex(ReelsEngine.Components.ComponentNames.DrawableIndex);

            int lineShiftedOffset = IsFirstLineShifted(engine) ? 1 : 0;

            for (var reel = 0; reel < reelCount; reel++)
            {
                for (var line = 0; line < lineCount; line++)
                {
                    var actualLine = line + lineShiftedOffset;
                    var entity = engine.GetForceStopedEntity(reel, actualLine);

                    entity?.Set(drawableIndex, id);
                }
            }
        }

        /// <summary>
        /// True when the cache holds no entity at reel 0, line -1.
        /// </summary>
        private bool IsFirstLineShifted(IReelEngine engine)
        {
            return !engine.EntityCache.TryGet(0, -1, out var _);
        }
    }
}
