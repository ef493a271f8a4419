/*
 * Drives the Slot252 respin visuals: the respin intro, the show, hide and unlock steps of the
 * locked reel zone overlays, mega jackpot popups and random icons on the regular engine. Scene
 * nodes are looked up lazily, on first use, so the scene must be loaded before any animation
 * getter runs. The zone show and unlock steps share state with the icon enumerators through the
 * mappings data provider. Each one ends by moving the black pearl flag so that only the given
 * zone's enumerators skip the black pearl replacement rules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot252.DataProviders.Mappings;
using TelmeRia.Slot.Slot.Slot252.Extensions;
using TelmeRia.Slot.Slot.Slot252.Popups;
using TelmeRia.Slot.SlotCommon.Slot252;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot252.RespinAnimation
{
    internal class Slot252RespinAnimationController : ISlot252RespinAnimationController
    {
        private readonly Slot252Config _slotConfig;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly IBetManagerProvider _betManagerProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ISlot252PopupController _popupController;
        private readonly ISlot252MappingsDataProvider _dataProvider;

        /// <summary>
        /// Both lookups run on first Value access rather than in the constructor, and their results
        /// are cached from then on.
        /// </summary>
        private readonly Lazy<AbstractNode> _respinAppearAnimation;
        private readonly Lazy<IReadOnlyDictionary<int, AbstractNode>> _lockedZonesAnimations;

        private const string ZoneLockPattern = "locked_reel_{0}";

        /// <summary>
        /// Read on each access, so it reflects the bet at the moment a jackpot win is computed.
        /// </summary>
        private long TotalBet => _betManagerProvider.BetManager.TotalFeatureValue;

        public Slot252RespinAnimationController(Slot252Config slotConfig,
            ISlotSceneProvider slotSceneProvider,
            IBetManagerProvider betManagerProvider,
            IResponseProvider<SpinResponse> responseProvider,
            IMultiReelEngine multiReelEngine,
            ISlot252PopupController popupController,
            ISlot252MappingsDataProvider dataProvider)
        {
            _slotConfig = slotConfig;
            _slotSceneProvider = slotSceneProvider;
            _betManagerProvider = betManagerProvider;
            _responseProvider = responseProvider;
            _multiReelEngine = multiReelEngine;
            _popupController = popupController;
            _dataProvider = dataProvider;

            _respinAppearAnimation = new Lazy<AbstractNode>(GetRespinAppearAnimation);
            _lockedZonesAnimations = new Lazy<IReadOnlyDictionary<int, AbstractNode>>(GetLockedZonesAnimations);
        }

        private AbstractNode GetRespinAppearAnimation()
        {
            return _slotSceneProvider.SlotScene.FindById<AbstractNode>("respin_appear");
        }

        /// <summary>
        /// Pairs each node matching the locked_reel pattern with consecutive zone ids starting at
        /// RespinFirstLockedZoneId. The i-th found node is keyed as startZoneId + i, so node order
        /// decides the mapping; for example, first id 2 with three nodes gives zones 2, 3 and 4.
        /// </summary>
        private IReadOnlyDictionary<int, AbstractNode> GetLockedZonesAnimations()
        {
            var startZoneId = _slotConfig.Respins.RespinFirstLockedZoneId;
            var nodes = _slotSceneProvider.SlotScene.FindAllByPattern<AbstractNode>(ZoneLockPattern, startZoneId);
            var map = new Dictionary<int, AbstractNode>();

            for (int i = 0, zoneId = startZoneId; i < nodes.Count; i++, zoneId++)
            {
                map.Add(zoneId, nodes[i]);
            }

            return map;
        }

        /// <summary>
        /// Clears the flag on every mapped enumerator, then sets it for this zone's enumerators. If
        /// the zone is at or past the last key of EnginesByZoneId, all enumerators stay off.
        /// </summary>
        private void ActivateBlackPearlByZone(int zoneId)
        {
            _dataProvider.IconEnumeratorByZoneMappings.ForEach(x => x.Value.ForEach(y => { y.IsBlackPearlActive = false; }));

            // Last() follows the collection's enumeration order, so this key is the highest zone
            // only if that order is ascending.
            if (zoneId >= _slotConfig.Respins.EnginesByZoneId.Last().Key)
            {
                return;
            }

            // First throws if no mapping has this zone id.
            _dataProvider.IconEnumeratorByZoneMappings
                .First(x => x.Key == zoneId)
                .Value
                .ForEach(x => { x.IsBlackPearlActive = true; });
        }

        public AbstractIntervalAction GetRespinsStartAnimation()
        {
            return _respinAppearAnimation.Value.GetAnimation("show");
        }

        /// <summary>
        /// Shows the lock overlay of every zone above zoneId and, in the same parallel interval,
        /// moves the black pearl flag to zoneId. For example, with zones 2 to 5 and zoneId 3, the
        /// overlays of zones 4 and 5 appear.
        /// </summary>
        public AbstractIntervalAction GetShowZoneAnimation(int zoneId)
        {
            var intervals = _lockedZonesAnimations.Value
                .Where(x => x.Key > zoneId)
                .Select(x => x.Value.GetAnimation("show"))
                .ToList();

            intervals.Add(new FuncIntervalAction(() => ActivateBlackPearlByZone(zoneId), true));

            return new ParallelInterval(intervals);
        }

        /// <summary>
        /// Plays the hide animation on every zone overlay at once; it does not touch the black
        /// pearl flags.
        /// </summary>
        public AbstractIntervalAction GetHideAllZonesAnimation()
        {
            return new ParallelInterval(_lockedZonesAnimations.Value
                .Select(x => x.Value.GetAnimation("hide"))
                .ToList());
        }

        /// <summary>
        /// Plays the anim clip of the given zone only; an unknown id leaves just the flag action in
        /// the interval.
        /// </summary>
        public AbstractIntervalAction GetZoneUnlockAnimation(int zoneId)
        {
            var intervals = _lockedZonesAnimations.Value
                .Where(x => x.Key == zoneId)
                .Select(x => x.Value.GetAnimation("anim"))
                .ToList();

            intervals.Add(new FuncIntervalAction(() => ActivateBlackPearlByZone(zoneId), true));

            return new ParallelInterval(intervals);
        }

        /// <summary>
        /// Returns at once when there is no previous response. Otherwise, for each configured
        /// progressive id in turn, it computes the win from the current response and the total bet,
        /// and shows a mega popup when that win is positive. Each popup is awaited before the next
        /// id is checked.
        /// </summary>
        public async Task TryToShowMegaJackpotWinAsync()
        {
            if (_responseProvider.Previous == null)
            {
                return;
            }

            foreach (var progressiveId in _slotConfig.Respins.MegaJackpotProgressiveIds)
            {
                var totalWin = _responseProvider.Current.GetMegaJackpotWin(progressiveId, TotalBet);

                if (totalWin <= 0)
                {
                    continue;
                }

                await _popupController.ShowJackpotPopupAsync<Slot252MegaJackpotWinPopup>(totalWin, "mega_jp");
            }
        }

        /// <summary>
        /// Writes a random regular icon id into the drawable index component of every stopped cell
        /// of the regular engine, reel by reel and line by line. Positions with no stopped entity
        /// are skipped.
        /// </summary>
        public void SetRandomBaseReels()
        {
            var regularMultiEngine = _multiReelEngine.ReelEngines[_slotConfig.Regular.RegularEngineIndex];
            var drawableIndex = regularMultiEngine.EntitiesEngine.GetComponentIndex(ReelsEngine.Components.ComponentNames.DrawableIndex);
            var reelCount = regularMultiEngine.ReelConfig.ReelCount;
            var lineCount = regularMultiEngine.ReelConfig.LineCount;

            for (var reelIndex = 0; reelIndex < reelCount; reelIndex++)
            {
                for (var lineIndex = 0; lineIndex < lineCount; lineIndex++)
                {
                    var entity = regularMultiEngine.GetStopedEntity(reelIndex, lineIndex);

                    entity?.Set(drawableIndex, _slotConfig.Regular.RegularIconsIds.RandomElement());
                }
            }
        }
    }
}
