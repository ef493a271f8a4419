/*
 * Runs the end-of-double-re-spins win for two slots, one after the other, each with its own bonus
 * reel spin, multiplier and jackpot handling. The running total lives in the shared win amount
 * controller. Each slot's step reads TotalAmount, passes it through the jackpot handling and
 * writes the result back, so the second slot builds on the first. Every await is wrapped with
 * WithCancellation, so cancelling the token ends the wait.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels.EndWinProcess;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot385.ReSpins.DoubleReSpins
{
    internal class Slot385EndDoubleReSpinsWinProcessor : ISlot356EndDoubleReSpinsWinProcessor
    {
        private readonly Slot356BonusReelAggregationController _bonusReelAggregationController;
        private readonly ISlot356DoubleRsWinDataProvider _dataProvider;
        private readonly Slot385JackpotHandlerController _jackpotHandlerController;
        private readonly Slot356DoubleRsWinAmountController _winAmountController;
        private readonly Slot356MegaJackpotController _megaJackpotController;

        private readonly Slot356NoBonusReelWinEndDoubleRsWinProcessor _slot356NoBonusReelWinEndDoubleRsWinProcessor;

        public Slot385EndDoubleReSpinsWinProcessor(
            Slot356BonusReelAggregationController bonusReelAggregationController,
            ISlot356DoubleRsWinDataProvider dataProvider,
            Slot385JackpotHandlerController jackpotHandlerController,
            Slot356DoubleRsWinAmountController winAmountController,
            Slot356MegaJackpotController megaJackpotController,
            Slot356NoBonusReelWinEndDoubleRsWinProcessor slot356NoBonusReelWinEndDoubleRsWinProcessor)
        {
            _bonusReelAggregationController = bonusReelAggregationController;
            _dataProvider = dataProvider;
            _jackpotHandlerController = jackpotHandlerController;
            _winAmountController = winAmountController;
            _megaJackpotController = megaJackpotController;
            _slot356NoBonusReelWinEndDoubleRsWinProcessor = slot356NoBonusReelWinEndDoubleRsWinProcessor;
        }

        /// <summary>
        /// The models arrive in processing order. The first slot's result is not returned
        /// separately because it is already folded into TotalAmount, and the second slot's result
        /// includes it.
        /// </summary>
        public async Task<double> ProcessAsync(Slot356WinProcessModel firstModel, Slot356WinProcessModel secondModel,
            CancellationToken token)
        {
            await ProcessSingleSlotAsync(firstModel, token);
            return await ProcessSingleSlotAsync(secondModel, token);
        }


        /// <summary>
        /// The bonus reel must spin and its win be processed before the multiplier is read, because
        /// the multiplier comes from that reel's visible icons. After that, either the mega jackpot
        /// path or the plain jackpot path yields the new total, which is stored back into
        /// TotalAmount.
        /// </summary>
        private async Task<double> ProcessSingleSlotAsync(Slot356WinProcessModel model, CancellationToken token)
        {
            await _bonusReelAggregationController.SpinBonusReelAsync(model.SlotTag, token)
                .WithCancellation(token);
            await _bonusReelAggregationController.ProcessWinAsync(model.SlotTag, token)
                .WithCancellation(token);
            var multiplier = _dataProvider.GetBonusReelMultiplier(model.SlotTag);
            var totalAmount = await (_dataProvider.IsMegaJackpotWin(model.SlotTag)
                ? ProcessMegaJackpotWinAsync(model, multiplier, token)
                : _jackpotHandlerController.ProcessJackpotsWinAsync(
                        model.RsSlotId,
                        _winAmountController.TotalAmount,
                        multiplier,
                        token)
                    .WithCancellation(token));

            _winAmountController.TotalAmount = totalAmount;
            return totalAmount;
        }

        /// <summary>
        /// On the mega jackpot path, the mega jackpot controller runs first with the current total.
        /// The regular jackpot handling then runs with the multiplier, and its result is stored
        /// before the no-bonus-reel processor runs for this slot. The returned value is TotalAmount
        /// as read after that processor finishes.
        /// </summary>
        private async Task<double> ProcessMegaJackpotWinAsync(Slot356WinProcessModel model, int multiplier,
            CancellationToken token)
        {
            await _megaJackpotController.ProcessMegaJackpotWinAsync(
                    _winAmountController.TotalAmount,
                    model.SlotTag,
                    token)
                .WithCancellation(token);
            var jackpotWinAmount = await _jackpotHandlerController.ProcessJackpotsWinAsync(
                    model.RsSlotId,
                    _winAmountController.TotalAmount,
                    multiplier,
                    token)
                .WithCancellation(token);
            _winAmountController.TotalAmount = jackpotWinAmount;
            await _slot356NoBonusReelWinEndDoubleRsWinProcessor.WinProcessAsync(
                model.SlotTag,
                token);
            return _winAmountController.TotalAmount;
        }
    }
}
