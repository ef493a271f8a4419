/*
 * Supplies the start bonus popup with its control type and its win value, both taken from
 * Slot384BonusGameDataProvider and Slot384MainConfig.
 */
using TelmeRia.Slot.Slot.Slot384.Configs;

namespace TelmeRia.Slot.Slot.Slot384.Bonus.DataProviders
{
    public class Slot384StartBonusPopupDataProvider
    {
        private readonly Slot384MainConfig _config;
        private readonly Slot384BonusGameDataProvider _dataProvider;

        public Slot384StartBonusPopupDataProvider(Slot384MainConfig config, Slot384BonusGameDataProvider dataProvider)
        {
            _config = config;
            _dataProvider = dataProvider;
        }
        
        /// <summary>
        /// Two lookups: the current mode id selects a key in StartBonusModeIdMapping, and that key
        /// selects the control node id from StartBonusControlNodeIdMapping.
        /// </summary>
        public string GetStartPopupType() =>
            _config.PickBonusConfig.StartBonusControlNodeIdMapping[
                _config.PickBonusConfig.StartBonusModeIdMapping[_dataProvider.GetModeId()]];

        public long GetWinValue() => _dataProvider.GetBonusGameWinValue();
    }
}
