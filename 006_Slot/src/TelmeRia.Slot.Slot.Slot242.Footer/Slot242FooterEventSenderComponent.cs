/*
 * Sends the footer win event for a spin, adding the super jackpot win to the response's own win
 * amount. No event is sent while respins are detected as active. Only SendWinMessage is changed
 * from the Slot137 sender.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.Slot.Slot137.Footer;
using TelmeRia.Slot.SlotCommon.Slot242;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot242.Footer
{
    internal class Slot242FooterEventSenderComponent : Slot137FooterEventSenderComponent
    {
        private readonly Slot242Config _slotConfig;
        private readonly IEventAggregator _eventAggregator;
        private readonly IBetManagerProvider _betManagerProvider;

        /// <summary>
        /// Each component creates its own detector, and IsActive is called with null as its first
        /// argument.
        /// </summary>
        private IActivityReSpinDetector _respinDetector = new ReSpinsActivityEngineDetector();

        /// <summary>
        /// Read at send time, so the bet in effect when the message goes out is used.
        /// </summary>
        private long TotalBet => _betManagerProvider.BetManager.TotalFeatureValue;

        public Slot242FooterEventSenderComponent(
            IGameStateMachine<SpinResponse> stateMachine,
            Slot242Config slotConfig, 
            IEventAggregator eventAggregator,
            IBetManagerProvider betManagerProvider
            )
            : base(stateMachine)
        {
            _slotConfig = slotConfig;
            _eventAggregator = eventAggregator;
            _betManagerProvider = betManagerProvider;
        }

        protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
        {
            if (_respinDetector.IsActive(null, current, previous)) return;

            // The jackpot win is computed from the base component's CurrentResponse with only the
            // first configured super jackpot progressive id. For example, a win amount of 500 plus
            // a jackpot of 2000 sends a Win of 2500.
            long jackpotWin = Slot242Helper.GetSuperJackpotWin(CurrentResponse, _slotConfig.Respins.SuperJackpotProgressiveId.First(), TotalBet);
            _eventAggregator.SendMessage(new SlotEvents.Win(current.WinAmount + jackpotWin, current.FreeSpinsAmount));
        }
    }
}
