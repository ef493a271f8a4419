/*
 * Connects a configured list of cash icon ids to a controller. Initialize reads the paytable and
 * bet manager, then registers each id with a price taken from the first prize of that icon's
 * paytable entry. The displayed values are refreshed from the bet manager when InitGame is
 * entering and after MakeRequest exits, so a bet change shows on the next request. The non-generic
 * class fixes the controller type to the plain interface.
 */
using TelmeRia.Core;
using TelmeRia.Shared;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Components;
using Monosyne.Actions.Debugging;

namespace TelmeRia.Shared.Slot.Components.CashIcons
{
    using TelmeRia.Core.ReelNetAPI;
    using System.Collections.Generic;
    using System.Linq;
    using Monosyne.Logs;

    public class CashIconsComponent : CashIconsComponent<ICashIconsController>
    {
        public CashIconsComponent(ICashIconsController cashIconsController, IList<int> cashIconIds) 
            : base(cashIconsController, cashIconIds)
        {
        }
    }

    public class CashIconsComponent<TIconsController> : SlotComponent
        where TIconsController : ICashIconsController
    {
        protected readonly TIconsController CashIconsController;
        protected readonly IList<int> CashIconIds;

        protected IReadOnlyDictionary<int, PayTableItem> PayTable;
        protected GameFeatureManager BetManager;

        public CashIconsComponent(TIconsController cashIconsController, IList<int> cashIconIds)
        {
            CashIconsController = cashIconsController;
            CashIconIds = cashIconIds;
        }

        public override void Initialize()
        {
            base.Initialize();

            // The paytable comes from the start-game response, so prices are set once at
            // initialization and are not reloaded.
            PayTable = MachineEnvironment.ResponseWrapper.REStartGameResponse.Paytable;
            BetManager = MachineEnvironment.BetManager;

            InitializeCashIcons();
        }
        
        public override void Subscribe()
        {
            base.Subscribe();

            GameStateMachine.InitGame.Entering += UpdateIcons;
            GameStateMachine.MakeRequest.Exited += UpdateIcons;
            
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.InitGame.Entering -= UpdateIcons;
                GameStateMachine.MakeRequest.Exited -= UpdateIcons;
            }
            base.Unsubscribe();
        }

        protected virtual void UpdateIcons()
        {
            // The bet value is passed to the controller, and each icon's text becomes that bet
            // times its price.
            CashIconsController.UpdateBet(BetManager.FeatureValue);
        }

        protected virtual void InitializeCashIcons() 
        {
            for (var i = 0; i < CashIconIds.Count; i++)
            {
                var id = CashIconIds[i];
                InitializeCashIcon(id, i);
            }
        }
        
        protected virtual void InitializeCashIcon(int iconId, int iconIndex)
        {
            var iconPrice = GetIconPrice(iconId);
            CashIconsController.RegisterIcon(MachineEnvironment.IconModel, iconId, iconPrice);
        }

        protected virtual double GetIconPrice(int iconId)
        {
            // An id that is missing from the paytable gets price 0, so its text shows a value of 0
            // for any bet.
            if (!PayTable.TryGetValue(iconId, out var payTableItem))
            {
                return 0;
            }

            // Only the first prize is used. For prizes [5, 10, 20] the price is 5, and a bet of 2
            // shows 10. An empty prize list yields the default value 0.
            return payTableItem.Prizes.FirstOrDefault();
        }
    }
}
