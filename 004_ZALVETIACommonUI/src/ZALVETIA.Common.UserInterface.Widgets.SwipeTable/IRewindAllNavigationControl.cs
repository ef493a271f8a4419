/*
 * Declares a control whose events ask for the first or last page and whose two buttons can each be
 * enabled or disabled.
 */
using System;

namespace ZALVETIA.Common.UserInterface.Widgets.SwipeTable
{
    public interface IRewindAllNavigationControl
    {
        event Action LastClicked;

        event Action FirstClicked;

        void SetLastState(bool enabled);

        void SetFirstState(bool enabled);
    }
}
