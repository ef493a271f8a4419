/*
 * The bingo board tutorial popup is set up with a reward and a loader that fills a container for a
 * given page index, under a cancellation token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.BingoBoard
{
    public interface IBingoBoardTutorialPopup
    {
        void InitializeTutorialData(long reward, Func<int, ContainerNode, CancellationToken, Task> loadPageImageFunction);
    }
}
