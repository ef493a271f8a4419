/*
 * A service popup returning Close or ResetApp, which fills the given linear layouts with a time
 * scale and extra options.
 */
using Monosyne.Ext.Layouts;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UserInterface.Popups
{
    public interface IServicePopup : IPopupV3<ServicePopupResult>
    {
        void TimeScaleInitialize(LinearLayout timeScaleLayout);
        void AppendNewOption(LinearLayout linearLayout);
    }
    
    public enum ServicePopupResult
    {
        Close,
        ResetApp
    }
}
