using ZALVETIA.Common.UserInterface.Factory;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UserInterface.Popups
{
    public interface IUnauthorizedPopup : IPopupV3<Unit>
    {
        ButtonNode ChatButton { get; }

        /// <summary>
        /// Displays a special view for disabled accounts
        /// </summary>
        void AccountDisabledState();
    }
}
