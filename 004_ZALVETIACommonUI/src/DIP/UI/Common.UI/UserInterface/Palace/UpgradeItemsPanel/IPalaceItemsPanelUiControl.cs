using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Palace.UpgradeItemsPanel
{
	public interface IPalaceItemsPanelUiControl : IDisposable
	{
		bool ItemsHolderActive { get; }
		event Action OnItemsActiveChanged;

		ButtonNode ClosePanelButton { get; }

		ButtonNode BuildAllButton { get; }

		bool PanelIsOpened { get; }

		void InsertItem(LayoutElementUiControl item);
		void RemoveItem(LayoutElementUiControl item);

		Task ShowPanelAsync(CancellationToken token);

		Task HidePanelAsync(CancellationToken token);

		Task ShowItemsInProgressState(CancellationToken token);

		Task ShowItemsCompletedState(CancellationToken token);

		Task ShowBuildAllButtonAsync(CancellationToken token);

		Task HideBuildAllButtonAsync(CancellationToken token);

		/// <summary>
		/// Interactivity of __items__ in this panel.
		/// Blocking the panel prevents from clicking the items.
		/// </summary>
		void BlockPanel();

		/// <summary>
		/// Interactivity of __items__ in this panel.
		/// Unblocking the panel allows clicking the items.
		/// </summary>
		void UnblockPanel();

		void SetItemGlow(int itemsCount);
		void SetItemExplosion(int itemsCount);
	}
}
