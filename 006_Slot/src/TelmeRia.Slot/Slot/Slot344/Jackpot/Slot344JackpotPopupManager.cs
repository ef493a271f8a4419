/*
 * Opens the jackpot win popup for a jackpot id, serving as the ISlot307JackpotPopupManager
 * implementation. It first waits for the panel item animation for that id. It then maps the id
 * back to its jackpot type through the type-to-id config and reads that type's current amount from
 * the panel data provider. It also takes the multiplier from the current spin response. Finally,
 * it packs id, multiplier and amount into a JackpotPopupDto and opens
 * Slot344JackpotPopupController through the machine popup manager as a suspending popup action.
 */
using System.Threading;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Animation;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Panel;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Slot.Slot.Slot307.Jackpot;
using Monosyne;
using Slots.Common.BlockingAction;
using System.Linq;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot344.Jackpot
{
    public class Slot344JackpotPopupManager : ISlot307JackpotPopupManager
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly JackpotPanelItemAnimationController _jackpotPanelControl;
        private readonly IJackpotPanelDataProvider _panelDataProvider;
        private readonly IJackpotTypeToIdMappingConfig _typeToIdMappingConfig;

        public Slot344JackpotPopupManager(IResponseProvider<SpinResponse> responseProvider,
                                          IMachineOpenPopupManager machineOpenPopupManager,
                                          JackpotPanelItemAnimationController jackpotPanelControl,
                                          IJackpotPanelDataProvider panelDataProvider,
                                          IJackpotTypeToIdMappingConfig typeToIdMappingConfig
        )
        {
            _responseProvider = responseProvider;
            _machineOpenPopupManager = machineOpenPopupManager;
            _jackpotPanelControl = jackpotPanelControl;
            _panelDataProvider = panelDataProvider;
            _typeToIdMappingConfig = typeToIdMappingConfig;
        }

        public async Task ShowPopupAsync(int key, CancellationToken token)
        {
            // The panel animation is awaited in full before the popup is opened, so the two never
            // play together.
            await _jackpotPanelControl.AnimAsync(key, token);

            // This is a reverse lookup from id to type. With the module's mapping, key 2 resolves
            // to MAJOR. First throws InvalidOperationException when no entry has that value, so
            // key must be one of the configured ids.
            var jackpot = _typeToIdMappingConfig.TypeToIdMapping.First(p => p.Value == key).Key;
            var panelData = _panelDataProvider.GetDataForType(jackpot);

            // Read from the current spin response at the time the popup opens, not when the
            // jackpot was won.
            var multiplier = GetJackpotMultiplier();

            var dto = new JackpotPopupDto(key, multiplier, panelData.Amount);

            await _machineOpenPopupManager.OpenPopupAsync<Slot344JackpotPopupController, JackpotPopupDto, Unit>(
                dto,
                token,
                BlockingActionCommandType.SuspendWithRemoveAction,
                false,
                BlockingActionSource.Popup);
        }

        /// <summary>
        /// Returns 1 when the response has no "WIN_MULTIPLIER" feature, so the popup shows the
        /// plain amount in the totalwin text.
        /// </summary>
        private int GetJackpotMultiplier()
        {
            return _responseProvider.Current.IsFeatureExists("WIN_MULTIPLIER")
                ? _responseProvider.Current.GetWonMultiplierFeature().MultiplierValue
                : 1;
        }
    }
}
