/*
 * Base for Slot252 jackpot win popups that close on their own. Once components initialize, it
 * finds the background and total-win text nodes by id, and subclasses fill them in Init with an
 * amount and a background state name.
 */
using Monosyne;
using Monosyne.Scene.V3;
using ZALVETIA.Common.UI.UserInterface.Popups;

namespace TelmeRia.Slot.Slot.Slot252.Popups
{
    internal abstract class Slot252JackpotWinPopup : AutoClosePopupV3Layout<Unit>
    {
        protected AbstractNode _popupBg;
        protected AbstractTextRendererNode _totalWin;

        public Slot252JackpotWinPopup(ContainerNode node)
            : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            _popupBg = FindById<AbstractNode>("bg_popup");
            _totalWin = FindById<AbstractTextRendererNode>("totalWin_text");
        }

        public abstract void Init(long totalWin, string state);
    }
}
