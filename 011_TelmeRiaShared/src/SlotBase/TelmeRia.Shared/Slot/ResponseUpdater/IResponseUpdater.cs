/*
 * Contravariant callback run when a response is received, so a handler for a base response type
 * also fits derived types.
 */
namespace TelmeRia.Shared.Slot.ResponseUpdater
{
    public interface IResponseUpdater<in TResponse>
    {
        void UpdateOnResponseReceived(TResponse response);
    }
}
