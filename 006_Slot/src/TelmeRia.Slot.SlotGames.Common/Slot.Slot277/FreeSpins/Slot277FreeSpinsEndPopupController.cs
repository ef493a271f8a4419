/*
 * Controller for the free spins end popup. It adds super-bonus details on top of the base popup
 * when the "IsDenominationIndicatorActive" condition holds. The condition is looked up once in the
 * constructor and checked each time the popup is customized. In that case both counters show the
 * super bonus FreeSpinsLeft. The popup state comes from the config entry whose FreeSpinsType
 * matches the popup data's mode id.
 */
using System.Linq;
using TelmeRia.Slot.Slot.Slot277.FreeSpins.Popups;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using Slots.Common.Machines.Resources;
using TelmeRia.Shared.Popups.FreeSpins.Data.End;
using TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.Base;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.FreeSpins;
using TelmeRia.Slot.Slot.Slot277.SuperBonus;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot277.FreeSpins
{
    public class Slot277FreeSpinsEndPopupController : MultipleStatesFreeSpinsEndPopupControllerBase<Slot277EndFreeSpinsPopup>
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot277FreeSpinsConfig _freeSpinsConfig;
        private readonly ISlot277SuperBonusDataProvider _superBonusDataProvider;
        private readonly ICondition _denominationIndicatorActiveCondition;

        public Slot277FreeSpinsEndPopupController(ISlotUiControlFactory slotUiControlFactory,
            IResponseProvider<SpinResponse> responseProvider,
            IStageHolder stageHolder,
            IConditionProvider conditionProvider,
            Slot277FreeSpinsConfig freeSpinsConfig,
            ISlot277SuperBonusDataProvider superBonusDataProvider,
            EndFreeSpinsPopupDto freeSpinDto) 
            : base(slotUiControlFactory, stageHolder, freeSpinDto)
        {
            _responseProvider = responseProvider;
            _freeSpinsConfig = freeSpinsConfig;
            _superBonusDataProvider = superBonusDataProvider;
            _denominationIndicatorActiveCondition =
                conditionProvider.GetCondition<ICondition>("IsDenominationIndicatorActive");
        }
        
        protected override void CustomizePopup(Slot277EndFreeSpinsPopup popup)
        {
            // The base customization runs first, so the super-bonus counters and state set below
            // override whatever it set.
            base.CustomizePopup(popup);

            if (_denominationIndicatorActiveCondition.IsSatisfied())
            {
                int freeSpinsLeft = _superBonusDataProvider.GetData().FreeSpinsLeft;
                // First throws InvalidOperationException when no FreeSpinsTypes entry matches the
                // mode id. Every mode id that can reach this popup with the condition satisfied
                // therefore needs an entry.
                var superBonusPopupSettings = _freeSpinsConfig.FreeSpinsTypes
                    .First(i => i.FreeSpinsType == FreeSpinDto?.FreeSpinModeId);

                // The lose and win counters are both set to the same freeSpinsLeft value.
                popup.UpdateLoseFreeSpinCounter(freeSpinsLeft);
                popup.UpdateWinFreeSpinCounter(freeSpinsLeft);
                popup.UpdateFreeSpinModeState(superBonusPopupSettings.EndFreeSpinsPopupState);
            }
        }
    }
}
