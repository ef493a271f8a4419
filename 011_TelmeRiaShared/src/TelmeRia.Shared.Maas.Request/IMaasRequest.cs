/*
 * Pairs a string Route with an ExecuteAsync step that takes an untyped DTO and a cancellation
 * token.
 */
using System.Threading.Tasks;

namespace TelmeRia.Shared.Maas.Request
{
    public interface IMaasRequest
    {
        string Route { get; }

        Task ExecuteAsync(object dto, System.Threading.CancellationToken token);
    }
}
