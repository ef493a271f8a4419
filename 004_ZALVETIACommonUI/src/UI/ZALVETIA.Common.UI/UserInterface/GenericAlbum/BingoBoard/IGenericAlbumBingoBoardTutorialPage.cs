/*
 * The generic album's bingo board tutorial page, exposing its background container.
 */
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.BingoBoard
{
    public interface IGenericAlbumBingoBoardTutorialPage
    {
        ContainerNode PageBackground { get; }
    }
}
