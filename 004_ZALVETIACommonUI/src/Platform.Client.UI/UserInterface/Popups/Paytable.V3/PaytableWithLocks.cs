/*
 * Paytable whose last page marks lines as locked or unlocked. PostInitialize stores the available
 * and maximum line counts, and UpdatePage posts unlock to the first available lock nodes and lock
 * to the rest whenever the last page is requested.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.Popups.Paytable.V3
{
    public class PaytableWithLocks : PaytablePopup
    {
        private int _linesCount;
        private int _maxLinesCount;

        public PaytableWithLocks(ContainerNode node) : base(node)
        {
        }

        public void PostInitialize(int availableLinesCount, int maxLinesCount)
        {
            _linesCount = availableLinesCount;
            _maxLinesCount = maxLinesCount;
        }

        protected override void UpdatePage(ControlNode page, int pageNumber)
        {
            base.UpdatePage(page, pageNumber);

            // Compares the requested number before clamping, so a request past the last page does
            // not refresh the locks.
            if (pageNumber == PagesCount)
            {
                for (int i = 0; i < _maxLinesCount; i++)
                {
                    // For example, with 20 available of 25, lock1 to lock20 get unlock and lock21
                    // to lock25 get lock.
                    page.FindById<AbstractNode>($"lock{i + 1}").PostStateMachineEvent(i < _linesCount ? "unlock" : "lock");
                }
            }
        }
    }
}
