/*
 * Presents one jackpot award for a jackpot icon id. It animates the matching re-spin panel,
 * resolves the jackpot type and its amount, shows the popup, then awards the amount in the footer,
 * each step awaited in that order. Cancellation at any step ends the method quietly and skips the
 * remaining steps.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.Jackpot.Controllers.Show;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Panel;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Animation;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Slot.Slot.Slot348.Footer;

namespace TelmeRia.Slot.Slot.Slot348.Jackpots.Config
{
    public class Slot348JackpotPopupManager : ISlot348JackpotPopupManager
    {
        private readonly Slot348FooterAnimationController _footerAnimationController;
        private readonly JackpotPanelItemAnimationController _jackpotPanelControl;
        private readonly IJackpotTypeToIdMappingConfig _typeToIdMappingConfig;
        private readonly IJackpotPanelDataProvider _panelDataProvider;
        private readonly IJackpotShowPopupController _popupController;
        private readonly Slot348JackpotConfig _jackpotConfig;

        public Slot348JackpotPopupManager(
            JackpotPanelItemAnimationController jackpotPanelControl, 
            IJackpotPanelDataProvider panelDataProvider,
            IJackpotTypeToIdMappingConfig typeToIdMappingConfig, 
            IJackpotShowPopupController popupController, 
            Slot348JackpotConfig jackpotConfig, 
            Slot348FooterAnimationController footerAnimationController)
        {
            _jackpotPanelControl = jackpotPanelControl;
            _panelDataProvider = panelDataProvider;
            _typeToIdMappingConfig = typeToIdMappingConfig;
            _popupController = popupController;
            _jackpotConfig = jackpotConfig;
            _footerAnimationController = footerAnimationController;
        }

        public async Task ShowPopupAsync(int key, CancellationToken token)
        {
            try
            {
                // The icon id is turned into a jackpot id by subtracting 20, for example key 50 →
                // jackpot 30 and key 52 → jackpot 32.
                var jackpotId = key - 20;
                // Keys outside the panel mapping throw KeyNotFoundException, which the catch below
                // does not handle.
                var panel = _jackpotConfig.ReSpinJackpotPanelMapping[key];
                await _jackpotPanelControl.AnimAsync(panel, token);

                // The type is found by reverse lookup on the id. First throws
                // InvalidOperationException if no type maps to the id.
                var jackpotType = _typeToIdMappingConfig.TypeToIdMapping.First(p => p.Value == jackpotId).Key;
                var amountData = _panelDataProvider.GetDataForType(jackpotType);
                // The amount comes from the panel data for that type at this moment, and the count
                // is fixed at 1.
                var jackpotPopupData = new JackpotPopupDto(jackpotId, 1,  amountData.Amount);

                await _popupController.ShowPopupAsync(jackpotPopupData, token);
                // The footer award starts only after the popup task completes.
                await _footerAnimationController.AwardPrizeAsync(amountData.Amount, true, token);
            }
            catch (OperationCanceledException e)
            {
            }
        }
    }
}
