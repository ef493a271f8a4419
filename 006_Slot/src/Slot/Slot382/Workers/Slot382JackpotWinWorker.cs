/*
 * Presents a respin jackpot win when the data provider reports one. It plays the win on the social
 * jackpot controller and shows the jackpot popup with the amount. It then reports the amount as a
 * respin update and as a slot win, and waits the configured delay on the frame pulse. Each await
 * ends on cancellation, so a cancelled run can skip the later steps.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Slot.Slot287.Config;
using TelmeRia.Slot.Slot.Slot287.ReSpins;
using Monosyne;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Helpers;
using RespinEvents = TelmeRia.Slot.Events.RespinEvents;

namespace TelmeRia.Slot.Slot.Slot382.Workers
{
    internal class Slot382JackpotWinWorker : IWorker
    {
        private readonly IResponseProvider<SpinResponse> _spinResponse;
        private readonly Slot382RespinWinDataProvider _dataProvider;
        private readonly Slot287RespinsConfig _respinConfig;
        private readonly IEventAggregator _eventAggregator;
        private readonly SlotStagePopupController _popups;
        private readonly IFramePulse _pulse;
        private readonly ISocialJackpotItemController _socialJackpotController;

        public Slot382JackpotWinWorker(
            IResponseProvider<SpinResponse> spinResponse,
            Slot287RespinsConfig respinConfig,
            Slot382RespinWinDataProvider dataProvider,
            IEventAggregator eventAggregator,
            SlotStagePopupController popups,
            IFramePulse pulse,
            ISocialJackpotItemController socialJackpotController)
        {
            _eventAggregator = eventAggregator;
            _spinResponse = spinResponse;
            _respinConfig = respinConfig;
            _dataProvider = dataProvider;
            _pulse = pulse;
            _socialJackpotController = socialJackpotController;
            _popups = popups;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            var jackpotWin = _dataProvider.GetJackpotWin();

            // Zero or a negative amount means no jackpot, so nothing is played, shown or sent.
            if (jackpotWin <= 0)
            {
                return;
            }

            // Task.WhenAll wraps a single task here; WithCancellation lets the wait end when the
            // token is cancelled.
            await Task.WhenAll(_socialJackpotController.PlayCurrentWinAsync(jackpotWin, token))
                .WithCancellation(token);

            await _popups.ShowNewPopupV3Async<Slot287JackpotPopup>(p => p.SetWin(jackpotWin), token);
            // Sent only after the popup await returns, so listeners receive the win after the
            // popup step.
            _eventAggregator.SendMessage(new RespinEvents.Update(jackpotWin));
            _eventAggregator.SendMessage(new SlotEvents.Win(jackpotWin, _spinResponse.Current.FreeSpinsAmount));

            // The pause after the jackpot comes from the respins config, and the worker finishes
            // when it ends.
            await _pulse.StartActionAsync(new DelayAction(_respinConfig.DelayAfterJackpotWin), token).WithCancellation(token);
        }
    }
}
