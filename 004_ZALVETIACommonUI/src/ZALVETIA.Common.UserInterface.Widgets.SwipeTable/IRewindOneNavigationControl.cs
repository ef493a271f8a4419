/*
 * Declares a control whose events ask for the next or previous page and whose two directions can
 * each be enabled or disabled.
 */
using System;

namespace ZALVETIA.Common.UserInterface.Widgets.SwipeTable
{
    public interface IRewindOneNavigationControl
    {
        event Action NextClicked;

        event Action PreviousClicked;

        void SetNextState(bool enabled);

        void SetPreviousState(bool enabled);
    }
}
