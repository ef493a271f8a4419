/*
 * A swipeable panel of in-app messages, filled from a message list and a control factory. It has
 * center, left and right place items, text for coins, price and points, and swipe and click
 * events.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.Fsm;
using Monosyne.Input;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.LobbyService.InApp;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UserInterface.Panels.Mca
{
    public interface IMcaUiControl : IDisposable
    {
        ContainerNode RootObject { get; }
        ContainerNode PlaceItem { get; }

        BitmapTextNode Coins { get; }
        BitmapTextNode Price {get;}
        Monosyne.Scene.V3.MultilineBitmapTextNode TrsPoints {get;}
        AbstractState RightState { get; }
        AbstractState LeftState { get; }

        ContainerNode RightPlaceItem {get;}
        ContainerNode LeftPlaceItem {get;}
        int McaGroup { get; set; }
        ContainerNode Content { get; }



        event Action<SwipeDirection> OnSwiped;
        
        event Action OnClicked;

        void HideTitle();

        void PlaceItemCenterState();

        void PlaceItemRightState();

        void PlaceItemLeftState();

        /// <summary>
        /// Moves the control elements to the given item index, optionally animating the title
        /// swipe, and completes as a task.
        /// </summary>
        Task SwipeControlElementsToCurrent(int currentItemIndex, bool animateTitleSwipe);
        
        Task PostInitialize(List<UserMessage> items, IUiControlFactory controlFactory);
    }
}
