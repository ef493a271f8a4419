/*
 * Extends the Slot273 scatter game selector. After the base builds the popup, it finds every node
 * with id "MultipliersIndicator" and hands them, with the current response's freeSpinModeId, to
 * the injected state switcher. With Slot283MultiplierIndicator, a mode of 3 posts "state_3" to the
 * active indicators.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.Scatter;
using TelmeRia.Shared.Slot.ScatterGameSelector.Popup;
using TelmeRia.Slot.Slot.Slot273.ScatterGame;
using TelmeRia.Slot.Slot.Slot283.MultiplierIndicator;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot283
{
    internal class Slot283ScatterGameSelectorComponent : Slot273ScatterGameSelectorComponent
    {
	    private readonly ISlotMultiplierIndicatorStateSwitcher _indicatorSwitcher;
	    private readonly IResponseProvider<SpinResponse> _responseProvider;

		public Slot283ScatterGameSelectorComponent(ISlotUiControlFactory factory, 
            IStageHolder stageHolder, 
            Slot273ScatterGameConfig config,
			ISlotMultiplierIndicatorStateSwitcher indicatorSwitcher, 
			IResponseProvider<SpinResponse> responseProvider)
            : base(factory, stageHolder , config)
        {
			_indicatorSwitcher = indicatorSwitcher;
			_responseProvider = responseProvider;
		}
       
        protected override ScatterGameSelectorPopup CreateScatterPopup()
        {
            ScatterGameSelectorPopup popup = base.CreateScatterPopup();

			// Read at the moment the popup is created, so the indicator reflects whatever response
			// is current then.
			int stateId = _responseProvider.Current.freeSpinModeId;

	        var indicatorObjectList = popup.FindAllById<AbstractNode>("MultipliersIndicator");

			_indicatorSwitcher.SwitchIndicatorState(indicatorObjectList, stateId);

			return popup;
        }
    }
}
