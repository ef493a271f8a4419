/*
 * Maps a mini-game result onto Slot390MaasSpinModel. It carries only the next route, the free
 * spins awarded, the first re-spin counter, the re-spin mode and milestone-derived data; reels,
 * wins and balance are not set. Milestone handling reads the milestones configuration from the
 * current start-game model, so that model must be available before a mini-game response with
 * milestones is mapped.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.MiniGame;
using TelmeRia.Slot.Slot.Slot390.Model;
using TelmeRia.Slot.Slot.Slot390.Providers.ReSpins;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot390.Providers
{
    public class Slot390MiniGameRouteProvider : IProvider<Slot390MaasMiniGameResponse, Slot390MaasSpinModel>
    {
        private readonly ISlot390LockedRowsProvider _lockedRowsProvider;
        private readonly IResponseProvider<Slot390StartGameModel> _startGameProvider;
        private readonly ISlot390MilestoneConverter _milestoneConverter;

        public Slot390MiniGameRouteProvider(ISlot390LockedRowsProvider lockedRowsProvider, IResponseProvider<Slot390StartGameModel> startGameProvider, ISlot390MilestoneConverter milestoneConverter)
        {
            _lockedRowsProvider = lockedRowsProvider;
            _startGameProvider = startGameProvider;
            _milestoneConverter = milestoneConverter;
        }

        public Slot390MaasSpinModel ConvertObject(Slot390MaasMiniGameResponse obj)
        {
            var target = new Slot390MaasSpinModel();

            Map(obj, target);

            return target;
        }

        public void Map(Slot390MaasMiniGameResponse source, Slot390MaasSpinModel target)
        {
            target.NextRoute = source.Route.Next;

            // The single awarded count fills the current, total and new counts alike. For example,
            // Count 8 sets all three to 8, and a missing free-spin reward sets all three to 0.
            target.CurrentFreeSpinCount = source.Rewards?.freeSpin?.Count ?? 0;
            
            target.TotalFreeSpinCount = source.Rewards?.freeSpin?.Count ?? 0;
            
            target.NewFreeSpinCount = source.Rewards?.freeSpin?.Count ?? 0;

            // This is derived after NewFreeSpinCount, so it is true only when at least one free
            // spin was awarded.
            target.IsAnyFreeSpins = target.NewFreeSpinCount > 0;

            // As in the re-spin route, only the first counter is used, and an absent or empty list
            // leaves the counts unset.
            if (source.ReSpins != null && !source.ReSpins.Counters.IsNullOrEmpty())
            {
                var counter = source.ReSpins.Counters.ElementAt(0);

                target.ReSpinCount = counter.CurrentAmount;
                target.ReSpinTotalAmount = counter.TotalAmount;
            }

            target.RespinMode = source.RespinMode?.Id ?? 0;

            if (source.Milestones != null)
            {
                target.Milestones = _milestoneConverter.Convert(source.Milestones);
                target.RespinRowThresholds = _milestoneConverter.GetRespinRowMilestone(source.Milestones);
                // Thresholds are computed first because locked rows are derived from them together
                // with the start-game milestones configuration.
                target.LockedRows = _lockedRowsProvider.GetLockedRows(
                    _startGameProvider.Current.MilestonesConfiguration,
                    target.RespinRowThresholds
                );
            }
        }
    }
}
