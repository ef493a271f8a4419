/*
 * Lobby feature button exposing its node and button, with five state setters from loading to
 * locked. It is IDisposable, so its owner must dispose it.
 */
using System;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.Lobby.Items
{
	public interface IFeatureLobbyButton: IDisposable
	{
		ContainerNode Node { get; }
		ButtonNode Button { get; }

		void SetLoadingState();
		void SetReadyState();
		void SetCompleteState();
		void SetMaintenanceState();
		void SetLockedState();
	}
}
