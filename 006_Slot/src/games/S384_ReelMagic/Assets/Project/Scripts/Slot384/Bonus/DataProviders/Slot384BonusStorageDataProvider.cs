/*
 * Stores or clears pick-bonus data on both the start-game model and, when present, the spin model,
 * and counts updates since the last clear so a repeated trigger can be detected.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus;
using TelmeRia.Slot.Slot.Slot384.Model;

namespace TelmeRia.Slot.Slot.Slot384.Bonus.DataProviders
{
    public class Slot384BonusStorageDataProvider
    {
        private readonly IResponseProvider<Slot384MaasSpinModel> _responseProvider;
        private readonly IResponseProvider<Slot384MaasStartGameModel> _startResponseProvider;

        /// <summary>
        /// Number of UpdateBonus calls since construction or the last ClearBonus.
        /// </summary>
        private int _bonusCounter = 0;

        public Slot384BonusStorageDataProvider(IResponseProvider<Slot384MaasSpinModel> responseProvider,
            IResponseProvider<Slot384MaasStartGameModel> startResponseProvider)
        {
            _responseProvider = responseProvider;
            _startResponseProvider = startResponseProvider;
        }

        /// <summary>
        /// Also zeroes the start-game accumulated win and resets the counter.
        /// </summary>
        public void ClearBonus()
        {
            _startResponseProvider.Current.PickBonusData = null;
            _startResponseProvider.Current.AccumulatedWin = 0;
            if (_responseProvider.Current != null)
            {
                _responseProvider.Current.PickBonusData = null;
            }

            _bonusCounter = 0;
        }

        public void UpdateBonus(Slot384PickBonusData data)
        {
            _startResponseProvider.Current.PickBonusData = data;
            if (_responseProvider.Current != null)
            {
                _responseProvider.Current.PickBonusData = data;
            }

            _bonusCounter++;
        }

        public bool HasBonus()
        {
            // True when either model holds bonus data; a missing spin model counts as holding
            // none.
            return !(_startResponseProvider.Current.PickBonusData == null && _responseProvider.Current?.PickBonusData == null);
        }

        /// <summary>
        /// True once UpdateBonus has run at least once since the last clear.
        /// </summary>
        public bool IsReTrigger()
        {
            return _bonusCounter > 0;
        }
    }
}
