using System;

namespace ZALVETIA.Common.UserInterface.Widgets.SwipeTable
{
    /// <summary>
    /// Navigation controls of a swipe table: they ask it to move and show the page it is on.
    /// </summary>
    public interface IScrollControlsBehavior : IDisposable
    {
        event Action<NavigationWayType> IncreaseClicked;

        event Action<NavigationWayType> DecreaseClicked;

        event Action<int> ChangeIndexClicked;

        event Action<int> CurrentPageIndexChanged;

        bool IsPaused { get; set; }

        void Update(int index);
    }
}
