/*
 * A Hot Today button that raises a single click event.
 */
using System;

namespace ZALVETIA.Common.UI.UserInterface.HotToday
{
    public interface IHotTodayButton
    {
        event Action HotTodayBtnClicked;
    }
}
