/*
 * The bingo board page exposes one info tooltip holder and lists of holders for cells, Pegasus
 * content and cell tooltips. StartAnimationFinished reports the end of the opening animation.
 * ShowActionWithFadeAsync takes an async action to run with a fade, and music has separate play
 * and stop pairs for the regular track and the bingo-complete track.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.BingoBoard
{
    public interface IBingoBoardPage
    {
        ContainerNode InfoTooltipHolder { get; }
        IList<ContainerNode> CellHolders { get; }
        IList<ContainerNode> PegasusHolders { get; }
        IList<ContainerNode> CellTooltipHolders { get; }

        event Action StartAnimationFinished;
        Task ShowActionWithFadeAsync(Func<Task> action);
        void PlayMusic();
        void StopMusic();
        void PlayBingoCompleteMusic();
        void StopBingoCompleteMusic();
    }
}
