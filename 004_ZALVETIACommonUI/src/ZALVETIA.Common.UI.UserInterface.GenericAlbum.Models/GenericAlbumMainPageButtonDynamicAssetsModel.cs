/*
 * Holds the scene containers for a main page button's down, up, hover, tooltip and disabled looks,
 * set once in the constructor and read-only afterwards.
 */
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.Models
{
    public class GenericAlbumMainPageButtonDynamicAssetsModel
    {
        public readonly ContainerNode MainPageButtonDownCn;
        public readonly ContainerNode MainPageButtonUpCn;
        public readonly ContainerNode MainPageButtonHoverCn;
        public readonly ContainerNode MainPageButtonTooltipCn;
        public readonly ContainerNode MainPageButtonDisabledCn;

        public GenericAlbumMainPageButtonDynamicAssetsModel(
            ContainerNode mainPageButtonDown,
            ContainerNode mainPageButtonUpCn,
            ContainerNode mainPageButtonHoverCn,
            ContainerNode handlerHolder,
            ContainerNode mainPageButtonDisabledCn = null)
        {
            MainPageButtonDownCn = mainPageButtonDown;
            MainPageButtonUpCn = mainPageButtonUpCn;
            MainPageButtonHoverCn = mainPageButtonHoverCn;
            // The fourth argument, handlerHolder, is the one stored as the tooltip container.
            MainPageButtonTooltipCn = handlerHolder;
            // Callers that pass no disabled container leave this null, so readers must check it
            // before use.
            MainPageButtonDisabledCn = mainPageButtonDisabledCn;
        }
    }
}
