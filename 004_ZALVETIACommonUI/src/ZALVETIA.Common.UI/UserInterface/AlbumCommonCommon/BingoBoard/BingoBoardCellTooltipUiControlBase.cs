/*
 * Contract shared by bingo cell tooltips: show and hide as cancellable tasks, a shown check, and
 * placement from an alignment model.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.BingoBoard
{
    public abstract class BingoBoardCellTooltipUiControlBase: UiControl
    {
        protected BingoBoardCellTooltipUiControlBase(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Does nothing by default; subclasses may override it to use the rarity.
        /// </summary>
        public virtual void SetData(int rarity)
        {
        }

        public abstract Task ShowAsync(CancellationToken token);
        public abstract Task HideAsync(CancellationToken token);
        public abstract bool TooltipShown();
        public abstract void SetupAlignment(Enums.BingoCellAlignModel alignModel);
    }
}
