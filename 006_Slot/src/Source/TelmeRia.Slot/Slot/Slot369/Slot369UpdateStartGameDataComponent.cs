/*
 * Keeps the stored start-game model in step with the latest spin. Each time the state machine
 * exits MakeRequest, four values from the current spin response are written onto the current
 * start-game model. Subscribe attaches the handler after the base subscription, and Unsubscribe
 * detaches it before the base unsubscription, so the two calls mirror each other.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot369.Api.Model;
using System;

namespace TelmeRia.Slot.Slot.Slot369
{
    public class Slot369UpdateStartGameDataComponent : SlotComponent
    {
        private readonly IResponseProvider<Slot369MaasStartGameModel> _startProvider;
        private readonly IResponseProvider<Slot369MaasSpinModel> _responseProvider;

        public Slot369UpdateStartGameDataComponent(IResponseProvider<Slot369MaasStartGameModel> startProvider, IResponseProvider<Slot369MaasSpinModel> responseProvider)
        {
            _startProvider = startProvider;
            _responseProvider = responseProvider;
        }

        public override void Subscribe()
        {
            base.Subscribe();

            GameStateMachine.MakeRequest.Exited += MakeRequestExited;
        }

        public override void Unsubscribe()
        {
            GameStateMachine.MakeRequest.Exited -= MakeRequestExited;

            base.Unsubscribe();
        }

        private void MakeRequestExited()
        {
            // Both providers must already hold a Current model when MakeRequest exits. The start
            // model's free-spin mode, next route, coin balance and frames are overwritten with the
            // response's values.
            _startProvider.Current.FreeSpinMode = _responseProvider.Current.FreeSpinMode;
            _startProvider.Current.NextRoute = _responseProvider.Current.NextRoute;
            _startProvider.Current.BalanceInCoins = _responseProvider.Current.BalanceInCoins;
            _startProvider.Current.Frames = _responseProvider.Current.Frames;
        }
    }
}
