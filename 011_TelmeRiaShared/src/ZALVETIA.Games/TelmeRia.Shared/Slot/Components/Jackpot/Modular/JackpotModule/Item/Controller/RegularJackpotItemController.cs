/*
 * Sets every control of one jackpot type to the amount that the panel data provider gives for that
 * type. It does no counting or animation of its own; any animation depends on each control's
 * SetAmount.
 */
using Slots.Common.Utils;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.ControlHolder;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Panel;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Item.Controller
{
    public class RegularJackpotItemController : IJackpotItemController
    {
        private readonly IJackpotPanelDataProvider _jackpotPanelDataProvider;
        private readonly IJackpotControlProvider _jackpotControlProvider;

        public NamedJackpot JackpotType { get; }

        public RegularJackpotItemController(IJackpotPanelDataProvider jackpotPanelDataProvider, IJackpotControlProvider jackpotControlProvider, NamedJackpot jackpotType)
        {
            _jackpotPanelDataProvider = jackpotPanelDataProvider;
            _jackpotControlProvider = jackpotControlProvider;
            JackpotType = jackpotType;
        }

        public void Update()
        {
            var jackpotControls = _jackpotControlProvider.GetControlsByType(JackpotType);
            var jackpotItemData = _jackpotPanelDataProvider.GetDataForType(JackpotType);
            // The amount is read once per Update, so all controls of the type receive the same
            // value.
            jackpotControls.ForEach(i => i.SetAmount(jackpotItemData.Amount));
        }
    }
}
