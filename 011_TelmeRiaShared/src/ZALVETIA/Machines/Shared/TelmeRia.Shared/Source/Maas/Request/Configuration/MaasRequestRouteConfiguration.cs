/*
 * Base class for route tables. A subclass calls Request to start a builder for a route, adds
 * decorators and handlers, and finishes with BuildAndRegister(this). That stores the finished
 * request in a dictionary keyed by its Route, which RouteRequests exposes read-only.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Shared.Maas.Request.Builder;

namespace TelmeRia.Shared.Maas.Request.Configuration
{
    public abstract class MaasRequestRouteConfiguration : IMaasRequestRouteConfiguration
    {
        private readonly Dictionary<string, IMaasRequest> _requestRoutes = new Dictionary<string, IMaasRequest>();
        private readonly MaasRequestBuilderFactory _builderFactory;

        public IReadOnlyDictionary<string, IMaasRequest> RouteRequests => _requestRoutes;

        public MaasRequestRouteConfiguration(MaasRequestBuilderFactory builderFactory)
        {
            _builderFactory = builderFactory;
        }

        public void Register(IMaasRequest request)
        {
            // The indexer overwrites, so registering the same route twice keeps the later request
            // instead of throwing.
            _requestRoutes[request.Route] = request;
        }

        /// <summary>
        /// Both helpers only create a builder through the factory and choose the matching
        /// WithRequest overload. Registration is still up to the caller.
        /// </summary>
        protected MaasRequestBuilder<TResult> Request<TResult, TDto, TRequestDto>(string route,
            System.Func<TRequestDto, Task<TDto>> requestFactory)
            where TResult : class
            where TRequestDto : class, new()
        {
            return _builderFactory.Create<TResult>(route).WithRequest(requestFactory);
        }

        protected MaasRequestBuilder<TResult> Request<TResult, TDto>(string route, System.Func<Task<TDto>> requestFactory)
            where TResult : class
        {
            return _builderFactory.Create<TResult>(route).WithRequest(requestFactory);
        }
    }
}
