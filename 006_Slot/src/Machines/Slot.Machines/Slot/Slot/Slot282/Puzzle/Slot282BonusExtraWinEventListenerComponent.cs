/*
 * Listens for BonusExtraWin and rewrites the current spin response in place. It sets the
 * response's win type from the message, parsed into ExtraWinType. If the response starts free
 * spins, the scatter type becomes FREE_SPINS; otherwise the response is marked as not a scatter.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Slot.Components;
using Slots.Common;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot282.Puzzle
{
    public class Slot282BonusExtraWinEventListenerComponent : SlotComponent, IListener<BonusExtraWin>
    {
        private readonly IEventAggregator _eventAggregator;

        private readonly IResponseProvider<SpinResponse> _responseProvider;

        private readonly ICondition _freeSpinsStartCondition;

        public Slot282BonusExtraWinEventListenerComponent(IEventAggregator eventAggregator, IResponseProvider<SpinResponse> responseProvider, IConditionProvider conditionProvider)
        {
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
            // The condition is bound to the response provider, so IsSatisfied checks whichever
            // response is current when the event arrives.
            _freeSpinsStartCondition = conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsFreeSpinsStart").WrapWithProvider(responseProvider);
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _eventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            _eventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        public void Handle(BonusExtraWin message)
        {
            // The shared current response is changed in place, so later readers of the provider
            // see the new values.
            _responseProvider.Current.WinType = message.WinType.ParseValuedEnum<ExtraWinType>();
            if (_freeSpinsStartCondition.IsSatisfied())
            {
                _responseProvider.Current.ScatterType = "FREE_SPINS";
            }
            else
            {
                _responseProvider.Current.IsScatter = false;
            }
        }
    }
}
