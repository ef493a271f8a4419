/*
 * The generic album chest popup is paged through next and previous events and through swipe
 * touches. ShowPageAsync takes a page index, a page count and a list of actions, each of which is
 * handed a container node to parent content into. PlayOutroAsync plays the outro, and
 * OpenAnimationFinished reports that the opening has ended.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.BingoBoard;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.ChestPopup
{
    public interface IGenericAlbumChestPopup
    {
        event Action NextClicked;
        event Action PreviousClicked;
        event Action<WidgetNode, AbstractTouchEvent> SwipeAreaTouchEvent;
        event Action OpenAnimationFinished;
        
        Task ShowPageAsync(int pageIndex, int pagesCount, List<Action<ContainerNode>> setParentActions,
            CancellationToken token);

        Task PlayOutroAsync(CancellationToken token);
    }
}
