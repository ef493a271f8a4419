/*
 * Toaster with an Initialize call and an event raised when update-version is clicked.
 */
using System;

namespace ZALVETIA.Common.UI.UserInterface.UpdateVersionToaster
{
    public interface IUpdateVersionToaster
    {
        void Initialize();

        event Action UpdateVersionClicked;
    }
}
