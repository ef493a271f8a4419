/*
 * Builds start-popup DTOs from two sources. GetData covers a normal start or a retrigger, reading
 * the current and previous spin responses, the free-spin quantity calculator and a retrigger
 * condition. GetSuperFreSpinsData takes the spin count and mode id from its caller and a win count
 * from the sticky-icons config, and marks the DTO as super.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Popups.FreeSpins.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.FreeSpins.Data.Calculator;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot292.FreeSpins
{
    public class Slot292FreeSpinsStartDataProvider
    {
        private readonly IFreeSpinQuantityCalculator _freeSpinCalculator;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot292StickyIconsConfig _stickyIconsConfig;
        private readonly ICondition _isFreeSpinsReTrigger;

        public Slot292FreeSpinsStartDataProvider(
            IConditionProvider conditionProvider,
            IFreeSpinQuantityCalculator freeSpinCalculator,
            IResponseProvider<SpinResponse> responseProvider, 
            Slot292StickyIconsConfig stickyIconsConfig)
        {
            _freeSpinCalculator = freeSpinCalculator;
            _responseProvider = responseProvider;
            _stickyIconsConfig = stickyIconsConfig;
            // The condition object is fetched once here and evaluated again on each GetData call,
            // so its result reflects the state at that call.
            _isFreeSpinsReTrigger = conditionProvider.GetCondition<ICondition>(FreeSpinPopupConditions.ReTriggerFreeSpinsPopup);
        }

        public Slot292StartFreeSpinsDto GetData()
        {
            var isRetrigger = _isFreeSpinsReTrigger.IsSatisfied();
            var currentFreeSpinsQuantity = _freeSpinCalculator.GetFreeSpinsQuantity();

            // Adds up the value of each dynamic icon in the current response; for example, icons
            // worth 2 and 3 give 5, and no icons give 0.
            var wildSymbolsAmount = _responseProvider.Current.GetDynamicIcons().Sum(i => i.value);

            // With no previous response, the previous count falls back to 0.
            return new Slot292StartFreeSpinsDto(
                _responseProvider.Previous?.CurrentFreeSpins ?? 0,
                _responseProvider.Current.TotalFreeSpins,
                currentFreeSpinsQuantity,
                _responseProvider.Current.freeSpinModeId,
                wildSymbolsAmount,
                0,
                false,
                isRetrigger);
        }

        public Slot292StartFreeSpinsDto GetSuperFreSpinsData(int freeSpinsCount, int freeSpinModeId)
        {
            // The freeSpinModeId passed in must have an entry in StickyWinCountDictionary.
            var winCount = _stickyIconsConfig.StickyWinCountDictionary[freeSpinModeId];
            
            // Previous is 0 and both total and current are freeSpinsCount; the super flag is set
            // and the retrigger flag cleared.
            return new Slot292StartFreeSpinsDto(
                0,
                freeSpinsCount,
                freeSpinsCount,
                freeSpinModeId,
                0,
                winCount, 
                true,
                false
                );
        }
    }
}
