/*
 * Palace items panel that adds scrolling: content and size-template holders, the scroll area node,
 * next and previous item events with enable setters, and an event raised when the displayed
 * position changes. It also inherits the rooftop navigation contract.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

using System;

namespace ZALVETIA.Common.UI.UserInterface.Palace.UpgradeItemsPanel
{
	public interface IPalaceScrollableItemsPanelUiControl : IPalaceItemsPanelUiControl, IPalaceRooftopNavigatorUiControl
	{
		ControlNode ContentHolder { get; }

		ControlNode ItemsSizeTemplate { get; }

		ScrollAreaNode ContentScrollNode { get; }

		event Action OnScrollToNextItemClicked;

		event Action OnScrollToPreviousItemClicked;

		event Action OnDisplayedContentPositionChanged;

		void PlayAdditionalEffectOnItemsScoll();

		void SetPreviousItemEnabled(bool enabled);

		void SetNextItemEnabled(bool enabled);
	}
}
