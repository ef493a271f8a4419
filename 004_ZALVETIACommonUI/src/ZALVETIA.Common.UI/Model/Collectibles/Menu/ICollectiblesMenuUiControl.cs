/*
 * Contract for the disposable collectibles dropdown menu: four button-click events, calls to show
 * and hide it, and one to disable the recent chests button.
 */
using System;

namespace ZALVETIA.Common.Model.Collectibles.Menu
{
    public interface ICollectiblesMenuUiControl : IDisposable
    {
        event Action HowToPlayButtonClicked;
        event Action PrologueButtonClicked;
        event Action TheStoryButtonClicked;
        event Action RecentChestButtonClicked;
        void DropdownMenu_Appear();
        void DropdownMenu_Disappear();
        void RecentChestsBtn_Disable();
    }
}
