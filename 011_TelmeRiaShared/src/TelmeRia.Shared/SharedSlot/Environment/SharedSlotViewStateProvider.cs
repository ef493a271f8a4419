using System;

namespace TelmeRia.Shared.SharedSlot.Environment
{
    /// <summary>Whether a popup (the lobby's or the machine's) covers the shared slot's view, and when that changes.</summary>
    public class SharedSlotViewStateProvider
    {
        public event Action<SharedSlotViewState> ViewStateChanged;

        public SharedSlotViewState ViewState { get; private set; } = SharedSlotViewState.Clear;

        public bool IsViewBlocked() => ViewState != SharedSlotViewState.Clear;

        public void ChangeViewState(SharedSlotViewState viewState)
        {
            if (ViewState == viewState)
            {
                return;
            }

            ViewState = viewState;
            ViewStateChanged?.Invoke(viewState);
        }
    }
}
