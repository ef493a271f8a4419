/*
 * Holds the services that every MaasRequestBuilder needs and creates a new builder for each route.
 * The only per-call work is resolving the response provider writer that matches the requested
 * result type.
 */
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Response.Processing;
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Shared.Slot;
using Slots.Common;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Machines;

namespace TelmeRia.Shared.Maas.Request.Builder
{
    public class MaasRequestBuilderFactory
    {
        private readonly ISlotRequestFacade _requestFacade;
        private readonly IRequestGuidManager _requestRequestGuidManager;
        /// <summary>
        /// The lifetime scope is used only to resolve IWritableResponseProvider&lt;TResult&gt;.
        /// That type depends on the generic argument of each Create call, so it cannot be taken as
        /// a constructor dependency.
        /// </summary>
        private readonly ILifetimeScope _scope;
        private readonly IProviderFactory _providerFactory;
        private readonly IMaasResponseAdapterService _adapterService;
        private readonly IRequestRouteService _routeService;
        private readonly IGameSession _gameSession;
        private readonly IEventAggregator _eventAggregator;
        private readonly IRawResponseProcessor _rawResponseProcessor;
        private readonly ICurrentSlotIdStorage _currentSlotIdStorage;
        private readonly IFeaturesErrorsEventStream _errorsEventStream;
        
        public MaasRequestBuilderFactory(ISlotRequestFacade requestFacade, IRequestGuidManager requestRequestGuidManager,
            ILifetimeScope scope,
            IProviderFactory providerFactory, IMaasResponseAdapterService adapterService, IRequestRouteService routeService,
            IGameSession gameSession, IEventAggregator eventAggregator, IRawResponseProcessor rawResponseProcessor, 
            ICurrentSlotIdStorage currentSlotIdStorage, IFeaturesErrorsEventStream errorsEventStream)
        {
            _requestFacade = requestFacade;
            _requestRequestGuidManager = requestRequestGuidManager;
            _scope = scope;
            _providerFactory = providerFactory;
            _adapterService = adapterService;
            _routeService = routeService;
            _gameSession = gameSession;
            _eventAggregator = eventAggregator;
            _rawResponseProcessor = rawResponseProcessor;
            _currentSlotIdStorage = currentSlotIdStorage;
            _errorsEventStream = errorsEventStream;
        }

        /// <summary>
        /// Each call returns a fresh builder with its own request slot and handler list; only the
        /// services are shared between builders. The writer is resolved when the builder is
        /// created, so if Autofac has no registration for that result type, the call fails here,
        /// before any request is configured.
        /// </summary>
        public MaasRequestBuilder<TResult> Create<TResult>(string route) where TResult : class
        {
            return new MaasRequestBuilder<TResult>(_requestFacade, _requestRequestGuidManager, _providerFactory,
                _scope.Resolve<IWritableResponseProvider<TResult>>(), _routeService,
                _adapterService, _eventAggregator, _gameSession, _rawResponseProcessor, _currentSlotIdStorage, 
                _errorsEventStream, route);
        }
    }
}
