/*
 * Ad button with a click event, a write-only availability flag, and a timer update from a
 * TimeSpan.
 */
using System;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.Advertising
{
    public interface IAdvertisingButtonUiControl
    {
        event Action AdvertisingButtonClicked;
        bool IsAvailable { set; }
        void UpdateTimer(TimeSpan timeSpan);
    }
}
