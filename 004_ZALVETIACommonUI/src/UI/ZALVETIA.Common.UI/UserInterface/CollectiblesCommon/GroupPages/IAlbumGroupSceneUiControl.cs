/*
 * Album group scene with a content holder and a swipe area. Next and previous navigation are
 * settable Action properties rather than events, so assigning one replaces any handler set
 * earlier.
 */
using System;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.GroupPages
{
    public interface IAlbumGroupSceneUiControl
    {
        ContainerNode ContentHolder { get; }
        WidgetNode SwipeArea { get; }

        Action NextGroupClicked { get; set; }

        Action PrevGroupClicked { get; set; }


        void UpdateItemsAmount(int itemsAmount, int collectedItemsAmount);
    }
}
