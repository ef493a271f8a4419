/*
 * Attempts to set the HTTP handler's per-server connection limit.
 */
namespace Slots.Common.Utils.Http
{
    public interface ILantavexHttpClientHandlerConfigurator
    {
        void TrySetMaxConnectionsPerServer(int maxConnectionsPerServer);
    }
}
