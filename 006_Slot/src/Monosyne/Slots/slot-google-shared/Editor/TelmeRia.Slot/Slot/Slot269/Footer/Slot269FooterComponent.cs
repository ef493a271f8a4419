/*
 * Adapts the footer's win display and spin button to re-spins. It hooks the MakeRequest state's
 * Entered event to put the footer into busy-stop while re-spins are on. It skips regular win
 * updates at re-spin end and ignores Decelerate during re-spins. Through ITotalWinController,
 * callers can write a total win directly.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Events.ReelsEvents;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot253.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot269.Footer
{
    class Slot269FooterComponent : FooterWithTotalWinComponent<Slot269Footer>, ITotalWinController
    {
        private readonly IConditionProvider _conditions;
        private readonly IGameStateMachine<SpinResponse> _stm;

        private ICondition _respinCondition;
        private ICondition _respinEndCondition;

        public Slot269FooterComponent(IConditionProvider conditions,
                                      IGameStateMachine<SpinResponse> stm,
                                      IEventAggregator eventAggregator,
                                      IUiControlFactory controlFactory,
                                      IFaceliftFeatureChecker faceliftFeatureChecker,
                                      IGameSession gameSession,
                                      IFeaturesChecker featuresChecker,
                                      ISkinableUnitKeeper skinableUnitKeeper,
                                      IGraphicsSlotParams slotParams)
            : base(eventAggregator,
                  controlFactory,
                  faceliftFeatureChecker,
                  gameSession,
                  featuresChecker,
                  skinableUnitKeeper,
                  slotParams)
        {
            _conditions = conditions;
            _stm = stm;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Subscribe and Unsubscribe must pair up, or CheckRespins stays attached. The removal
            // happens before the base unsubscribe, the reverse of the subscribe order.
            _stm.GetMakeRequest().Entered += CheckRespins;
        }

        public override void Unsubscribe()
        {
            _stm.GetMakeRequest().Entered -= CheckRespins;
            base.Unsubscribe();
        }

        public override void Initialize()
        {
            base.Initialize();
            // CheckRespins, SetWin and the Decelerate handler dereference these, so Initialize
            // must run before any of them fires.
            _respinCondition = _conditions.GetCondition<ICondition>("IsReSpins");
            _respinEndCondition = _conditions.GetCondition<ICondition>("IsReSpinsEnd");
        }

        private void CheckRespins()
        {
            if (_respinCondition.IsSatisfied())
            {
                _footer.ToBusyStop();
            }
        }

        protected override void SetWin(long count, long winAmount)
        {
            // At re-spin end the win is not written here; SetTotalWin writes a value regardless of
            // this condition.
            if (!_respinEndCondition.IsSatisfied())
            {
                _footer.SetWin(count, winAmount);
            }
        }

        public void SetTotalWin(long value)
        {
            // Passes the value as both count and amount, so 500 becomes SetWin(500, 500).
            Footer.SetWin(value, value);
        }

        public override void Handle(Decelerate message)
        {
            // During re-spins the base Decelerate handling is skipped entirely.
            if (!_respinCondition.IsSatisfied())
            {
                base.Handle(message);
            }
        }
    }
}
