using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Slot.Components.RandomFeature;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Ext;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot180.RandomFeatures
{
    internal class Slot180CashPayPopupComponent : RandomFeatureComponentBase
    {
        private SlotPopupController slotPopupController;
        
        public Slot180CashPayPopupComponent()
            : base(RandomFeatureType.CASH_PAY)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            // The controller is created here rather than in the constructor, so Initialize must
            // run before TriggerAsync.
            slotPopupController = new SlotPopupController(MachineEnvironment.EventAggregator);
        }

        public override async Task TriggerAsync()
        {
            if (MachineEnvironment.CancellationTokenSource.IsCancellationRequested)
            {
                return;
            }
            
            var popup = CreatePopup();
            // First throws if the current response has no win line whose index is 0.
            popup.SetWinAmount(GameStateMachine.Stop.CurrentResponse.WinLines.First(i => i.LineIndex == 0).WinAmount);
            await slotPopupController.ShowAsyncV3(popup);
        }

        private Slot180CashPayPopup CreatePopup()
        {
            return MachineEnvironment.SlotUiControlFactory.CreateAndInitialize<Slot180CashPayPopup>();
        }
    }
}
