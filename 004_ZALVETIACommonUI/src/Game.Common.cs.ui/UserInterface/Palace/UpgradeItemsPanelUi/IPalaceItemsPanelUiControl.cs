/*
 * Defines what a palace items panel offers its callers. It covers async show and hide of the panel
 * and of the build-all button, blocking, walkthrough glow and explosion counts, and adding or
 * removing items. It also exposes the close and build-all buttons so callers can wire their
 * clicks. It extends the dimmable walkthrough component contract.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;
using ZALVETIA.Common.UI.Model.Palace;
using ZALVETIA.Common.UI.UserInterface.Palace.Walkthrough;

namespace ZALVETIA.Common.UI.UserInterface.Palace.UpgradeItemsPanel
{
    public interface IPalaceItemsPanelUiControl : IDimableWalkthroughComponent
    {
        bool PanelIsOpened { get; }
        Task ShowPanelAsync(CancellationToken cancellationToken);
        Task HidePanelAsync(CancellationToken cancellationToken);
        Task ShowItemsInProgressState(CancellationToken cancellationToken);
        Task ShowItemsCompletedState(CancellationToken cancellationToken);
        Task ShowBuildAllButtonAsync(CancellationToken cancellationToken);
        Task HideBuildAllButtonAsync(CancellationToken cancellationToken);

        void BlockPanel();
        void UnblockPanel();

        void SetItemGlow(int itemsCount);
        void SetItemExplosion(int itemsCount);

        /// <summary>
        /// Any LayoutElementUiControl, such as an item card, can be inserted.
        /// </summary>
        void InsertItem(LayoutElementUiControl item);
        void RemoveItem(LayoutElementUiControl item);

        ButtonNode ClosePanelButton { get; }
        ButtonNode BuildAllButton { get; }
    }
}
