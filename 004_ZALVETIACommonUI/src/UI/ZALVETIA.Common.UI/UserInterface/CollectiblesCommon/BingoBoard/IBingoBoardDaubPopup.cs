/*
 * The daub popup on the bingo board raises DaubClicked and exposes two holders for Pegasus
 * content. It also takes a star rarity and hides asynchronously under a cancellation token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.BingoBoard
{
    public interface IBingoBoardDaubPopup
    {
        event Action DaubClicked;
        ContainerNode PegasusFlyingHolder { get; }
        ContainerNode PegasusBtnHolder { get; }
        void SetStarRarity(int rarity);
        Task HideAsync(CancellationToken cancellationToken);
    }
}
