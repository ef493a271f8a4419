/*
 * A content scroll area paired with a dots strip. Each has its own ScrollAreaNode, an item count
 * and a per-item width, so sizes follow by multiplying: four items of width 200 span 800. Events
 * report when a scroll or scroll-to ends, when content scrolls (with a bool), and left and right
 * button clicks. Methods switch the next and previous buttons on or off and start or stop the
 * scroll sound.
 */
using System;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.SkinSpin
{
    public interface IScrollableContentArea
    {
        event Action OnScrollFinished;
        event Action OnScrollToFinished;
        event Action<bool> OnContentScrolled;
        event Action OnLeftButtonClicked;
        event Action OnRightButtonClicked;

        int ItemsInScroll { get; }
        ScrollAreaNode ContentScrollNode { get; }
        int SingleItemWidth { get; }

        int DotsInScroll { get; }
        ScrollAreaNode DotsScrollNode { get; }
        int SingleDotWidth { get; }

        void EnableNextButton();

        void DisableNextButton();

        void EnablePreviousButton();

        void DisablePreviousButton();

        void PlaySoundScroll();
        void StopSoundScroll();
    }
}
