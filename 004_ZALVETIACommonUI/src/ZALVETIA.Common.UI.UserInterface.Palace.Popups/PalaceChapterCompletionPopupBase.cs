/*
 * Common base for the chapter completion popups: each subclass exposes a holder node for flying
 * coin animations and raises ClosePopupRequested through FireClosePopupRequested instead of
 * closing itself.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using ZALVETIA.Common.UI.UserInterface.Popups;

namespace ZALVETIA.Common.UI.UserInterface.Palace.Popups
{
    public abstract class PalaceChapterCompletionPopupBase : PopupV3Layout<Unit>
    {
        public event Action ClosePopupRequested;

        public abstract ContainerNode FlyingCoinsAnimationHolder { get; }

        public PalaceChapterCompletionPopupBase(ContainerNode node) : base(node)
        {
        }

        protected void FireClosePopupRequested()
        {
            ClosePopupRequested?.Invoke();
        }
    }
}
