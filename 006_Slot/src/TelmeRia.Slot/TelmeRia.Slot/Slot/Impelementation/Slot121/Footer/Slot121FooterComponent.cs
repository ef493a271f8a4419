/*
 * Drives the Slot121 footer through free spins. A win outside free spins stores the message's free
 * spins amount, and the free spins start handler later shows that stored amount as the starting
 * total win. During free spins each win updates the total directly, and recovery restores it from
 * the recovery message.
 */
using System.Threading.Tasks;
using TelmeRia.Core.EventArgs;
using FreeSpins = TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot121.Footer
{
    class Slot121FooterComponent : FooterWithGameStateMachine<Slot121Footer>
    {
        private long _startFreeSpinsAmount;

        public Slot121FooterComponent(IEventAggregator eventAggregator
            , IUiControlFactory controlFactory
            , IFaceliftFeatureChecker faceliftFeatureChecker
            , IGameSession gameSession
            , IFeaturesChecker featuresChecker
            , ISkinableUnitKeeper skinableUnitKeeper
            , IGraphicsSlotParams slotParams) 
            : base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
        {
        }

        public override void Handle(SlotEvents.Win message)
        {
            base.Handle(message);

            var freeSpinsAmount = (long)message.FreeSpinsAmount;
            if (_footer.IsFreeSpins)
            {
                _footer.SetTotalWin(freeSpinsAmount);
                return;
            }

            // Outside free spins the amount is only kept here; the Start handler reads it after
            // its awaiter completes to seed the total win.
            _startFreeSpinsAmount = freeSpinsAmount;
        }

        public override void Handle(FreeSpins.Recovery message)
        {
            base.Handle(message);
            _footer.SetTotalWin((long)message.FreeSpinsAmount);
        }

        public override async void Handle(FreeSpins.Start message)
        {
            SkipIdle = true;
            // SkipIdle is set before waiting, and the footer switches to free spins mode only
            // after the message's awaiter task completes.
            await message.Awaiter.Task;

            // The guard keeps a Start arriving while already in free spins from resetting mode,
            // balance, counter and total.
            if (!_footer.IsFreeSpins)
            {
                _footer.SetFreeSpinMode(true);
                _footer.SetAdditionalFreeSpinsMode(true);
                _footer.SetBalance(_gameSession.CurrentCoins);
                _footer.SetFreeSpinsCounter((int)message.FreeSpinsAmount, (long)message.TotalFreeSpins, 1);
                _footer.SetTotalWin(_startFreeSpinsAmount);
            }
        }
    }
}
