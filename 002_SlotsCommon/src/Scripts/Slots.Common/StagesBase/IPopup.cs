/*
 * A popup is both screen and view context; the generic form adds a Close event carrying T and a
 * cancellation token hookup.
 */
namespace Slots.Common.StagesBase
{
    using System;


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
