namespace Slots.Common.StagesBase
{
    using System;

    using ClientLibraries.Utils;

    public interface IPopup : IScreen, IViewContext
    {
        event System.Action Showed;

        void SetShown();
    }

    public interface IPopup<T> : IPopup
    {
        System.Threading.CancellationTokenRegistration SetCloseToken(
            System.Threading.CancellationToken cancellationToken);

        event Action<T> Close;
    }
}
