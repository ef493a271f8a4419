/*
 * Computes four jackpot amounts, each equal to the current bet times a multiplier that is read
 * once from the start-game response's progressive states. It pushes the amounts to the panel
 * controller and queues popup data for a won jackpot. InitializeJackpots must run before the other
 * methods, because they index the dictionary it fills. A second call throws, since Dictionary.Add
 * rejects a key that already exists.
 */
using TelmeRia.Slot.Slot.Slot308.Bet;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.Jackpot.Controllers;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot308.Jackpot
{
    internal class Slot308JackpotManager
    {
        /// <summary>
        /// Jackpot ids run from 0 to 3, and every loop and dictionary key in this class uses that
        /// range.
        /// </summary>
        public int JackpotCount => 4;
        private readonly IDictionary<int, double> _jackpotMultipliers = new Dictionary<int, double>();
        private readonly Slot308BetProvider _betProvider;
        private readonly IJackpotPopupController _jackpotPopupController;
        private readonly JackpotPopupDataQueue _jackpotPopupDataQueue;
        private readonly Slot308JackpotPanelController _controller;
        private readonly IStartGameResponseProvider _startResponse;

        public Slot308JackpotManager(Slot308JackpotPanelController controller,
            IStartGameResponseProvider startResponse,
            Slot308BetProvider betProvider,
            IJackpotPopupController jackpotPopupController,
            JackpotPopupDataQueue jackpotPopupDataQueue)
        {
            _controller = controller;
            _betProvider = betProvider;
            _jackpotPopupController = jackpotPopupController;
            _jackpotPopupDataQueue = jackpotPopupDataQueue;
            _startResponse = startResponse;
        }

        public void InitializeJackpots()
        {
            for (var i = 0; i < JackpotCount; i++)
            {
                // First throws if no checkpoint of progressive state i has this win type, so a
                // start response without one aborts initialization.
                var multiplier = _startResponse.Response.SpinResponse.GetProgressiveState(i).checkpoints
                                     .First(y => y.winType == "COLLECT_TOTAL_BET_MULTIPLIER_PRIZE")
                                     .ValueAsDouble();
                _jackpotMultipliers.Add(i, multiplier);
            }

            // The panel receives amounts as soon as the multipliers exist, before any bet or spin
            // event arrives.
            UpdateJackpotValues();
        }

        public long GetJackpotValue(int jackpotId)
        {
            // The bet is read fresh on every call, so the amounts follow bet changes. For example,
            // a bet of 3 with a multiplier of 1.5 gives 4.5, which is floored to 4, and a bet of
            // 250 with 12.5 gives 3125.
            return (long)Math.Floor(_betProvider.GetBet() * _jackpotMultipliers[jackpotId]);
        }

        public void UpdateJackpotValues()
        {
            for (var i = 0; i < JackpotCount; i++)
            {
                _controller.SetJackpotValue(i, GetJackpotValue(i));
            }
        }

        public Task ShowJackpotPopupAsync(int jackpotId, CancellationToken token)
        {
            // The popup data is put into the queue before the popup is shown. Its amount uses the
            // bet at this moment.
            _jackpotPopupDataQueue.Put(new JackpotPopupDto(jackpotId, 1, GetJackpotValue(jackpotId)));
            return _jackpotPopupController.ShowPopupAsync(token);
        }
    }
}
