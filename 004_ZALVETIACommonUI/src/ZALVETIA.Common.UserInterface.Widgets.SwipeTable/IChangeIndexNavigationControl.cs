using System;

namespace ZALVETIA.Common.UserInterface.Widgets.SwipeTable
{
    /// <summary>
    /// A navigation control that asks for a page by its index (e.g. page dots).
    /// </summary>
    public interface IChangeIndexNavigationControl
    {
        event Action<int> PageIndexClicked;
    }
}
