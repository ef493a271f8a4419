/*
 * Turns re-spin retrigger symbols on the regular re-spin reels into their mapped icons and then
 * refreshes the re-spin counter from the current response. RetriggerProcessAsync finds the
 * configured retrigger symbols in the response's view reels, starts a "disappear" animation on
 * each matching stopped entity and swaps its drawable index in the animation callback. The
 * animations are not awaited; a fixed delay covers them before the counter text is set and its win
 * effect plays.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotMode;
using TelmeRia.Slot.Slot.Slot409.Configs;
using TelmeRia.Slot.Slot.Slot409.Model;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Counter;
using Monosyne;
using Monosyne.Ext;
using ReelsEngine.Components;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.Feature.RegularRs
{
    internal class Slot409RegularRsRetriggerController
    {
        private const int AnimationDelay = 600;

        private readonly Slot409ReSpinsCounter _reSpinsCounter;
        private readonly IResponseProvider<Slot409MaasSpinModel> _responseProvider;
        private readonly ISlotModeEnginesProvider _regularRsReelEnginesProvider;
        private readonly Slot409IconsConfig _iconsConfig;

        public Slot409RegularRsRetriggerController(
            Slot409ReSpinsCounter reSpinsCounter,
            IResponseProvider<Slot409MaasSpinModel> responseProvider,
            ISlotModeEnginesProvider regularRsReelEnginesProvider,
            Slot409IconsConfig iconsConfig)
        {
            _reSpinsCounter = reSpinsCounter;
            _responseProvider = responseProvider;
            _regularRsReelEnginesProvider = regularRsReelEnginesProvider;
            _iconsConfig = iconsConfig;
        }

        public async Task RetriggerProcessAsync(CancellationToken token)
        {
            var indexes = _responseProvider.Current.ViewReels.Find(_iconsConfig.RsRetriggerIndexes);
            if (indexes.IsNullOrEmpty()) return;

            foreach (var index in indexes)
            {
                // The position's Line picks its own reel engine, and its Reel picks the stopped
                // entity at slot 0 in that engine.
                var engine = _regularRsReelEnginesProvider.ReelEngines[index.Line];
                var entity = engine.GetStopedEntity(index.Reel, 0);
                var drawIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

                _iconsConfig.RetriggerIconsMapping.TryGetValue(index.DrawableIndex, out var toIcon);

                engine.StartAnimation(entity, "disappear", () => 
                    entity.Set(drawIndex, toIcon));
            }

            // Waits AnimationDelay on the game timer rather than for the animations to end, so the
            // counter changes once that time has passed.
            await GameTimer.Wait(AnimationDelay, token: token);
            _reSpinsCounter.SetText(_responseProvider.Current.ReSpinCount);
            _reSpinsCounter.Win();
        }
    }
}
