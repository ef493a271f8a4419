/*
 * Shows cash icon values for this slot using a bet derived from the shared component's feature
 * value, divided by the bet multiplier in the current start-game model.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Slot.Slot.Slot409.Model;

namespace TelmeRia.Slot.Slot.Slot409.CashIcon
{
    public class Slot409CashIconsComponent : CashIconsComponent
    {
        private readonly IResponseProvider<Slot409MaasStartGameModel> _startModel;

        public Slot409CashIconsComponent(IResponseProvider<Slot409MaasStartGameModel> startModel, 
                                         ICashIconsController cashIconsController, 
                                         IList<int> cashIconIds) : base(cashIconsController, cashIconIds)
        {
            _startModel = startModel;
        }

        protected override void UpdateIcons()
        {
            // For example, a FeatureValue of 100 with a BetMultiplier of 20 passes 5 to UpdateBet.
            CashIconsController.UpdateBet(BetManager.FeatureValue / _startModel.Current.BetMultiplier);
        }
    }
}
