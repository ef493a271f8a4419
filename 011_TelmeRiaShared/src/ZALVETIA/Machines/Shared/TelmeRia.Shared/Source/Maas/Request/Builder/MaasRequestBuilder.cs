/*
 * Fluent builder that assembles one route's request object and registers it with a route
 * configuration. A base request is set once through a WithRequest overload. Each decorator call
 * then wraps the current request, so the last decorator added ends up outermost. Error handlers
 * are only collected while building. BuildAndRegister adds a single exception-handling layer over
 * a composite of all the handlers, then hands the finished request to the configuration.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Shared.Maas.Request.Decorators;
using TelmeRia.Shared.Maas.Request.ExceptionHandling;
using TelmeRia.Shared.Maas.Response.Processing;
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Shared.Slot;
using Slots.Common;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Machines;

namespace TelmeRia.Shared.Maas.Request.Builder
{
    public class MaasRequestBuilder<TResult> where TResult : class
    {
        private readonly ISlotRequestFacade _requestFacade;
        private readonly IRequestGuidManager _requestRequestGuidManager;
        private readonly IProviderFactory _providerFactory;
        private readonly IWritableResponseProvider<TResult> _responseProviderWriter;
        private readonly IRequestRouteService _routeService;
        private readonly IMaasResponseAdapterService _adapterService;
        private readonly IEventAggregator _eventAggregator;
        private readonly ICurrentSlotIdStorage _currentSlotIdStorage;
        private readonly IFeaturesErrorsEventStream _errorsEventStream;
        private readonly IGameSession _gameSession;
        private readonly IRawResponseProcessor _rawResponseProcessor;
        
        /// <summary>
        /// Holds the current outermost request. Each decorator replaces it with a wrapper around
        /// the previous value.
        /// </summary>
        private IMaasRequest<TResult> _request;
        private readonly string _requestRoute;
        
        /// <summary>
        /// Handlers are kept in the order added and are passed together to one composite at build
        /// time.
        /// </summary>
        private readonly List<IMaasRequestErrorHandler> _handlers = new List<IMaasRequestErrorHandler>();

        public MaasRequestBuilder(ISlotRequestFacade requestFacade,
            IRequestGuidManager requestRequestGuidManager,
            IProviderFactory providerFactory,
            IWritableResponseProvider<TResult> responseProviderWriter, IRequestRouteService routeService,
            IMaasResponseAdapterService adapterService, IEventAggregator eventAggregator, IGameSession gameSession, 
            IRawResponseProcessor rawResponseProcessor, ICurrentSlotIdStorage currentSlotIdStorage, 
            IFeaturesErrorsEventStream errorsEventStream, string requestRoute)
        {
            _requestFacade = requestFacade;
            _requestRequestGuidManager = requestRequestGuidManager;
            _providerFactory = providerFactory;
            _responseProviderWriter = responseProviderWriter;
            _routeService = routeService;
            _adapterService = adapterService;
            _eventAggregator = eventAggregator;
            _gameSession = gameSession;
            _rawResponseProcessor = rawResponseProcessor;
            _currentSlotIdStorage = currentSlotIdStorage;
            _errorsEventStream = errorsEventStream;
            _requestRoute = requestRoute;
        }

        /// <summary>
        /// Throws InvalidOperationException if a base request is already set, so only one
        /// WithRequest call succeeds per builder.
        /// </summary>
        public MaasRequestBuilder<TResult> WithRequest(IMaasRequest<TResult> request)
        {
            VerifyRequestNoExits();

            _request = request;
            return this;
        }

        public MaasRequestBuilder<TResult> WithRequest<TDto, TRequestDto>(Func<TRequestDto, Task<TDto>> requestFactory)
            where TRequestDto : class, new()
        {
            VerifyRequestNoExits();
            
            // This overload is the only one that passes the raw response processor. The route
            // comes from the builder's constructor argument.
            _request = new MaasRequest<TResult, TDto, TRequestDto>(requestFactory, _rawResponseProcessor, _providerFactory, _requestRoute);

            return this;
        }

        public MaasRequestBuilder<TResult> WithRequest<TDto>(Func<Task<TDto>> requestFactory)
        {
            VerifyRequestNoExits();
            
            // This variant takes a parameterless factory and gets no raw response processor.
            _request = new MaasRequest<TResult, TDto>(requestFactory, _providerFactory, _requestRoute);
            
            return this;
        }

        /// <summary>
        /// May overlap others.
        /// </summary>
        public MaasRequestBuilder<TResult> WithDecorator(Func<IMaasRequest<TResult>,IMaasRequest<TResult>> decoratorFunc)
        {
            // If this runs before WithRequest, the function receives null as the inner request. A
            // later WithRequest then throws, because _request is no longer null.
            _request = decoratorFunc.Invoke(_request);
            return this;
        }
        
        public MaasRequestBuilder<TResult> WithResponseProvider()
        {
            return WithDecorator(r => new ResponseProviderMaasRequest<TResult>(r, _responseProviderWriter));
        }

        public MaasRequestBuilder<TResult> WithAutoNextRoute()
        {
            return WithDecorator(r => new SetNextRouteMaasRequest<TResult>(r, _routeService));
        }

        public MaasRequestBuilder<TResult> WithRequestFacade()
        {
            return WithDecorator(r => new RequestFacadeMaasRequest<TResult>(_requestFacade, r));
        }

        public MaasRequestBuilder<TResult> WithClearGuid()
        {
            return WithDecorator(r => new ClearGuidMaasRequest<TResult>(r, _requestRequestGuidManager));
        }

        public MaasRequestBuilder<TResult> WithStartGameAdapt()
        {
            return WithDecorator(r => new AdaptOldStartGameMaasRequest<TResult>(r, _adapterService));
        }

        public MaasRequestBuilder<TResult> WithSpinAdapt()
        {
            return WithDecorator(r => new AdaptOldSpinMaasRequest<TResult>(r, _adapterService));
        }

        public MaasRequestBuilder<TResult> WithEventAggregatorMessage()
        {
            return WithDecorator(r => new SendResponseEventMaasRequest<TResult>(r, _eventAggregator));
        }

        public MaasRequestBuilder<TResult> WithUpdateSessionData()
        {
            return WithDecorator(r => new UpdateGameSessionBalanceMaasRequest<TResult>(r, _gameSession));
        }

        public MaasRequestBuilder<TResult> WithExceptionHandler(IMaasRequestErrorHandler errorHandler)
        {
            _handlers.Add(errorHandler);
            return this;
        }

        public MaasRequestBuilder<TResult> WithExceptionsHandlers(params IMaasRequestErrorHandler[] handlers)
        {
            _handlers.AddRange(handlers);
            return this;
        }
        
        public MaasRequestBuilder<TResult> WithCommonExceptionsHandlers()
        {
            // Adds four handlers in a fixed order: application exceptions, operation
            // cancellations, task cancellations, and last a general Exception handler that also
            // uses the slot id storage and the errors event stream.
            _handlers.Add(new SlotCancelExceptionHandler<global::Core.AppException>(_eventAggregator));
            _handlers.Add(new OperationCanceledExceptionHandler());
            _handlers.Add(new TaskCanceledExceptionHandler());
            _handlers.Add(new SlotCancelWithPopupExceptionHandler<Exception>(_eventAggregator,_currentSlotIdStorage, _errorsEventStream));

            return this;
        }

        public MaasRequestBuilder<TResult> WithCommonDecorators()
        {
            // The wrappers are applied in this order, so the response-provider wrapper ends
            // outermost and the facade wrapper innermost. The session-balance wrapper throws when
            // the result does not implement IUserBalanceResponse, so this set fits only such
            // result types.
            return WithRequestFacade()
                .WithAutoNextRoute()
                .WithUpdateSessionData()
                .WithResponseProvider();
        }

        public void BuildAndRegister(IMaasRequestRouteConfiguration configuration)
        {
            // With no handlers, no exception layer is added. When handlers exist, their layer is
            // added last, so it wraps every decorator and the base request.
            if (_handlers.Count > 0)
            {
                WithDecorator(r => new ExceptionHandlerMaasRequest<TResult>(r,
                    new CompositeMaasRequestErrorHandler(_handlers)));
            }
            
            // With MaasRequestRouteConfiguration, the request is stored under its Route and
            // replaces any earlier request for that route.
            configuration.Register(_request);
        }
        
        private void VerifyRequestNoExits()
        {
            if (_request != null)
            {
                throw new InvalidOperationException("Request is already set");
            }
        }
    }
}
