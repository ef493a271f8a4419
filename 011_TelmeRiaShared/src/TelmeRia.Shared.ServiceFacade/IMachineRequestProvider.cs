/*
 * Two request-provider shapes share one name and are told apart by their generic arity.
 */
using Slots.Common.API.Model.Machine;

using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.ServiceFacade
{
    /// <summary>
    /// TRequestParams is contravariant (in), so a provider that accepts a base parameter type can
    /// stand in wherever one for a derived parameter type is expected.
    /// </summary>
    public interface
        IMachineRequestProvider<TResponse, in TRequestParams>
    {
        Task<TResponse> MakeRequestAsync(TRequestParams requestParams, CancellationToken token);
    }

    /// <summary>
    /// This form takes only a cancellation token and no request parameters.
    /// </summary>
    public interface IMachineRequestProvider<TResponse>
    {
        Task<TResponse> MakeRequestAsync(CancellationToken token);
    }
}
