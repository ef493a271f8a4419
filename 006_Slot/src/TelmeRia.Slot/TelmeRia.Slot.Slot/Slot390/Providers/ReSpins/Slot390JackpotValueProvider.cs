/*
 * Looks up the amount shown for a jackpot. An integer jackpot id is first traced back to a
 * paytable icon id through the icon mapping, then to a named jackpot type through the type
 * mapping. The panel data provider then supplies the amount for that type. The ReelsGrid type is
 * never looked up and always yields 0.
 */
using System.Linq;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Panel;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Paytable;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;

namespace TelmeRia.Slot.Slot.Slot390.Providers.ReSpins
{
    public class Slot390JackpotValueProvider
    {
        private readonly IJackpotTypeToIdMappingConfig _typeToIdMappingConfig;

        private readonly IJackpotPanelDataProvider _panelDataProvider;
        
        private readonly IJackpotPaytableIconToIdMappingConfig _paytableIconToIdMappingConfig;

        public Slot390JackpotValueProvider(IJackpotTypeToIdMappingConfig typeToIdMappingConfig, IJackpotPanelDataProvider panelDataProvider, IJackpotPaytableIconToIdMappingConfig paytableIconToIdMappingConfig)
        {
            _typeToIdMappingConfig = typeToIdMappingConfig;
            _panelDataProvider = panelDataProvider;
            _paytableIconToIdMappingConfig = paytableIconToIdMappingConfig;
        }


        public long GetJackpotValue(int jackpotId)
        {
            var jackpotType = GetNamedJackpotType(jackpotId);
            return GetJackpotValue(jackpotType);
        }

        public long GetJackpotValue(NamedJackpot type)
        {
            // ReelsGrid returns 0 without asking the panel provider; every other type reads Amount
            // from its panel data.
            return type != NamedJackpot.ReelsGrid ? _panelDataProvider.GetDataForType(type).Amount : 0;
        }

        private NamedJackpot GetNamedJackpotType(int jackpotId)
        {
            // Both lookups search by Value and return the Key, so each mapping is read in reverse.
            // First throws InvalidOperationException when no entry matches, so an id missing from
            // either mapping fails instead of giving a default. If several entries share a value,
            // the first in enumeration order wins.
            var paytableItemId = _paytableIconToIdMappingConfig.JackpotIdToIconId.First(p => p.Value == jackpotId).Key;
            var jackpotNamedType = _typeToIdMappingConfig.TypeToIdMapping.First(p => p.Value == paytableItemId).Key;
            return jackpotNamedType;
        }
    }
}
