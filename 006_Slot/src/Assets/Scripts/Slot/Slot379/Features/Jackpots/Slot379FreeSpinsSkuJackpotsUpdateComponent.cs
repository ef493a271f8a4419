/*
 * Refreshes the jackpot panel when free spins begin. It extends the free-spins SKU listener and,
 * on FreeSpinsStarted, runs the base handling first and then asks the injected jackpot panel
 * controller to update. The panel controller is the only state this class adds; every other
 * dependency passes straight to the base constructor.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Maas.Api.Model;
using TelmeRia.Shared.Slot.AsyncCommunication.SpinProcessors;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Controller;
using TelmeRia.Shared.Slot.Components.Sku;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.Events.SkuGames;
using TelmeRia.Slot.Footer;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot379.Features.Jackpots
{
    public class Slot379FreeSpinsSkuJackpotsUpdateComponent : MaasFreeSpinsSkuFeatureListenerComponent
    {
        private readonly IJackpotPanelController _jackpotPanelController;

        public Slot379FreeSpinsSkuJackpotsUpdateComponent(IEventAggregator eventAggregator,
                                                          ISpinStopFooter spinStopFooter,
                                                          IGameStateMachine<SpinResponse> stateMachine,
                                                          MaasDefaultBetManager betManager,
                                                          IJackpotPanelController jackpotPanelController) 
            : base(eventAggregator, spinStopFooter, stateMachine, betManager)
        {
            _jackpotPanelController = jackpotPanelController;
        }

        public override void Handle(FreeSpinsStarted message)
        {
            // Base handling comes first, and the panel update is added after it rather than
            // replacing it.
            base.Handle(message);
            _jackpotPanelController.Update();
        }
    }
}
