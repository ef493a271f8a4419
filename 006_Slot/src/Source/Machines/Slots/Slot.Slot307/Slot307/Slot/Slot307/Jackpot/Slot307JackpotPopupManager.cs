/*
 * Plays the panel animation for a won jackpot, then opens the jackpot popup with that jackpot's
 * current panel amount. The key is a jackpot id from the type-to-id mapping, and it is turned back
 * into the jackpot type to read the panel data.
 */
namespace TelmeRia.Slot.Slot.Slot307.Jackpot
{
    using TelmeRia.Shared.Popups;
    using TelmeRia.Shared.Slot.Components.Jackpot;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Panel;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Animation;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;

    using Monosyne;

    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    public class Slot307JackpotPopupManager : ISlot307JackpotPopupManager
    {
        #region Variables

        private readonly JackpotPanelItemAnimationController _jackpotPanelControl;
        private readonly IJackpotPanelDataProvider _panelDataProvider;
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly IJackpotTypeToIdMappingConfig _typeToIdMappingConfig;

        #endregion

        #region Constructors and Destructors

        public Slot307JackpotPopupManager(IJackpotPanelDataProvider panelDataProvider, IJackpotTypeToIdMappingConfig typeToIdMappingConfig,
                                          IMachineOpenPopupManager machineOpenPopupManager, JackpotPanelItemAnimationController jackpotPanelControl)
        {
            _panelDataProvider = panelDataProvider;
            _typeToIdMappingConfig = typeToIdMappingConfig;
            _machineOpenPopupManager = machineOpenPopupManager;
            _jackpotPanelControl = jackpotPanelControl;
        }

        #endregion

        #region Interface Implementations

        /// <inheritdoc />
        public async Task ShowPopupAsync(int key, CancellationToken token)
        {
            await _jackpotPanelControl.AnimAsync(key, token);
            // Reverse lookup by value: First throws if no jackpot maps to the key, and with the
            // module's mapping, key 4 resolves to RubyBeads.
            var type = _typeToIdMappingConfig.TypeToIdMapping.First(p => p.Value == key).Key;
            // The amount is read only after the animation has finished, and the key itself is
            // passed on so the popup can pick its state from it.
            var dto = new Slot307JackpotDto(_panelDataProvider.GetDataForType(type).Amount, key);
            await _machineOpenPopupManager.OpenPopupAsync<Slot307JackpotPopupController, Slot307JackpotDto, Unit>(dto, token);
        }

        #endregion
    }
}
