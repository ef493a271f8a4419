/*
 * Computes a jackpot amount from the paytable: the current bet's feature value times the first
 * prize listed for the paytable icon tied to this jackpot. GetData chains two config lookups,
 * jackpot type to jackpot id and then jackpot id to icon id. It then indexes the start-game
 * response's paytable by that icon id.
 */
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Item;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Paytable;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Item.Data
{
    public class PaytableIconsJackpotElementDataCalculator : IJackpotElementDataCalculator
    {
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly IJackpotPaytableIconToIdMappingConfig _jackpotIconMapping;
        private readonly IJackpotTypeToIdMappingConfig _jackpotTypeToIdMapping;
        private readonly IBetManagerProvider _betManagerProvider;
        public NamedJackpot Type { get; }

        public PaytableIconsJackpotElementDataCalculator(IJackpotPaytableIconToIdMappingConfig jackpotIconMapping,
            IJackpotTypeToIdMappingConfig jackpotTypeToIdMapping,
            IStartGameResponseProvider startGameResponseProvider,
            IBetManagerProvider betManagerProvider,
            NamedJackpot type)
        {
            Type = type;
            _jackpotIconMapping = jackpotIconMapping;
            _jackpotTypeToIdMapping = jackpotTypeToIdMapping;
            _betManagerProvider = betManagerProvider;
            _startGameResponseProvider = startGameResponseProvider;
        }

        public JackpotItemData GetData()
        {
            var id = _jackpotTypeToIdMapping.TypeToIdMapping[Type];
            // Both dictionary indexers throw KeyNotFoundException on a missing key, so each
            // jackpot served here needs an entry in both mappings.
            var jackpotIconId = _jackpotIconMapping.JackpotIdToIconId[id];
            // Only the first prize entry is used; for example, a prize of 50 with FeatureValue 20
            // yields 1000.
            var prizeValue = _startGameResponseProvider.Response.Paytable[jackpotIconId].Prizes[0];
            return new JackpotItemData(_betManagerProvider.BetManager.FeatureValue * prizeValue);
        }
    }
}
