/*
 * Autofac module that wires payments for the Pras store on top of PaymentModuleBase. A purchase
 * resolved through IPurchaseService reaches SelectPurchaseServiceDecorator, which fetches a
 * session token, stores it in SelectExtraProvider and authorizes the singleton PrasPurchaseService
 * before buying. When that service raises PurchaseRequested, StartPrasPurchase runs the store's
 * buy flow. The same PrasPurchaseService instance also backs the e-payments facade, the payment
 * flow and the settings screen. Most components are single instances, so this state is shared.
 */
using Autofac;

using BrivaRix.Android.Select.Payments;

using ZALVETIA.Android.Select;
using ZALVETIA.Android.Select.Payments;

using ZALVETIA.Common.Bootstrapper;

using InAppPurchases.Pras;

using Pras;

using Slots.Android.Google.Payments;
using Slots.Android.Select.Payments;
using Slots.Common.Payments.Abstract;
using IPaymentFlowSettings = Slots.Common.Payments.Abstract.IPaymentFlowSettings;
using Slots.Common.PaymentsV2;
using Slots.Common.PaymentsV2.NPS;
using PaymentExtra = Slots.Common.PaymentsV2.NPS.PaymentExtra;

using Slots.Common.Network;
using Slots.Common.API;
using Slots.Common.API.Abstract;
using Slots.Common.Payments;
using Slots.Common.Payments.GroupedSku.Parsing;
using Slots.Common.Payments.GroupedSku.Register;
using Slots.Common.Payments.InternalPurchase;

using Playtika.Http;
using Playtika.Serialization;

using Psf.PaymentFlow;
using Psf.PaymentFlow.EPayments;
using Psf.Payments.EPayments;

using UserService.Authorization;

namespace BrivaRix.Android.Select.CompositionModules
{
    public class SelectPaymentsModule : PaymentModuleBase<PrasPurchase>
    {
        /// <summary>
        /// Kept in the game directory by NpsFileKeyValueStorage below.
        /// </summary>
        private const string PaymentsFileName = "payments.json";

        private readonly SelectEarlyBootstrapper _earlyBootstrapper;

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(SelectPaymentsModule));

        public SelectPaymentsModule(EarlyBootstrapper earlyBootstrapper)
            : base(earlyBootstrapper)
        {
            // The cast throws InvalidCastException for any other early bootstrapper; GetGameDir
            // and PrasConfig are read from it later.
            _earlyBootstrapper = (SelectEarlyBootstrapper) earlyBootstrapper;
        }

        protected override void Load(ContainerBuilder builder)
        {
            // Base registrations go first, so a service registered again below becomes Autofac's
            // default for it.
            base.Load(builder);

            builder.RegisterType<SelectPaymentExtraPreparer>()
                .As<IPaymentExtraPreparer>()
                .SingleInstance();

            // One instance serves both interfaces, so the token the decorator writes through
            // ISelectAccessTokenRepository is the one IPrasExtraProvider puts into buy extras.
            builder.RegisterType<SelectExtraProvider>()
                .As<InAppPurchases.Pras.IPrasExtraProvider>()
                .As<ISelectAccessTokenRepository>()
                .SingleInstance();

            // A single PrasPurchaseService serves both its own type and the e-payments interface.
            // OnActivated runs once, when the singleton is created, and hooks PurchaseRequested to
            // StartPrasPurchase; the decorator's PurchaseRequested forwards to this same event.
            builder.RegisterType<PrasPurchaseService>()
                .As<InAppPurchases.EPayments.IEPaymentsPurchaseService<PrasPurchase>>()
                .AsSelf()
                .SingleInstance()
                .OnActivated(e => e.Instance.PurchaseRequested += productName => StartPrasPurchase(e.Instance, productName));

            // Anything resolving IPurchaseService<PrasPurchase> gets the decorator instead of the
            // bare service, so purchases take the token step.
            builder.RegisterType<SelectPurchaseServiceDecorator>()
                .As<InAppPurchases.IPurchaseService<PrasPurchase>>()
                .SingleInstance();

            // The generic and the non-generic payment service interfaces both resolve to this one
            // instance.
            builder.RegisterType<InAppPurchases.PaymentService<PrasPurchase, PaymentExtra>>()
                .As<InAppPurchases.IPaymentService<PaymentExtra>>()
                .As<InAppPurchases.IPaymentService>()
                .SingleInstance();

            // The game's payment facade (PaymentsV2): a buy goes through IPaymentService<PaymentExtra> above; no
            // e-payments service of its own here (the web store's purchases come through the payment flow below).
            builder.Register(c => new NpsFileKeyValueStorage(System.IO.Path.Combine(_earlyBootstrapper.GetGameDir(), PaymentsFileName)))
                .AsSelf()
                .SingleInstance();
            // Storage, factory and verification of Lantavex payments are all typed on PrasPurchase
            // and PaymentExtra.
            builder.RegisterType<LantavexPaymentStorage<PrasPurchase>>().As<InAppPurchases.IPaymentStorage<PrasPurchase, PaymentExtra>>().SingleInstance();
            builder.RegisterType<LantavexPaymentFactory<PrasPurchase>>().As<InAppPurchases.IPaymentFactory<PrasPurchase, PaymentExtra>>().SingleInstance();
            builder.RegisterType<LantavexPaymentSettings>().AsSelf().SingleInstance();
            builder.RegisterType<Slots.Common.Payments.EPayments.EpaymentMethodProvider>().As<IPaymentMethodProvider>().SingleInstance();
            builder.RegisterType<PaymentAwaiterStub>().As<IPaymentAwaiter>().SingleInstance();
            builder.RegisterType<Slots.Common.Payments.BillingPaymentAwaiter>().As<IBillingPaymentAwaiter>().SingleInstance();
            // The constructor parameter named epaymentService receives null instead of a resolved
            // service, and so does the same parameter of the service below.
            builder.RegisterType<CapiLantavexPaymentService>()
                .WithParameter(new NamedParameter("epaymentService", null))
                .As<Slots.Common.PaymentsV2.ILantavexPaymentService>()
                .SingleInstance();
            builder.RegisterType<Slots.Common.Payments.PsfLantavexPaymentService>()
                .WithParameter(new NamedParameter("epaymentService", null))
                .AsSelf()
                .SingleInstance();
            builder.RegisterType<Slots.Common.Payments.PaymentsFacadeSwitcher>().SingleInstance();

            // The payment server's API (payment pages, transactions, the session token the store authorizes with) and
            // the purchase check: each purchase the store hands out is verified by updating its transaction at the
            // payment server (or, for the game's own currencies, at the internal purchase server).
            builder.RegisterType<GroupSkuIdRegistrar>().As<IGroupSkuIdProvider>().SingleInstance();
            builder.RegisterType<GroupSkuTypeMapping>().As<IGroupSkuTypeProvider>().SingleInstance();
            builder.RegisterType<GroupedSkuDataParsingService>().SingleInstance();
            builder.RegisterType<Slots.Common.Payments.EPayments.EPaymentsUpdateTransactionRequestProvider>().As<IEpaymentsUpdateTransactionRequestProvider>().SingleInstance();
            builder.RegisterType<PaymentTransactionApi>().As<IPaymentTransactionApi>().SingleInstance();
            builder.RegisterType<PaymentsApi>().SingleInstance();
            builder.RegisterType<UserServiceApi>().As<IUserServiceApi>().SingleInstance();
            // One controller serves both the payment server API, whose session token the decorator
            // and the marketplace fetch, and the transaction service.
            builder.RegisterType<PaymentServiceApiController>().As<IPaymentServiceApi>().As<ITransactionService>().SingleInstance();
            builder.RegisterType<InternalPurchaseApi>().As<IInternalPurchaseApi>().SingleInstance();
            builder.RegisterType<InternalUpdateTransactionApi>().SingleInstance();
            builder.RegisterType<InternalPurchaseService>().As<IInternalPurchaseService>().SingleInstance();
            // Two verifiers: one for Pras purchases and one for the base purchase type.
            builder.RegisterType<LantavexPaymentVerifier<PrasPurchase>>().As<InAppPurchases.IPaymentVerifier<PrasPurchase, PaymentExtra>>().SingleInstance();
            builder.RegisterType<LantavexPaymentVerifier<InAppPurchases.Purchase>>().As<InAppPurchases.IPaymentVerifier<InAppPurchases.Purchase, PaymentExtra>>().SingleInstance();
            builder.RegisterType<Slots.Common.Analytics.EventStreaming.EventStreamWritersFactory>().As<Slots.Common.Analytics.EventStreaming.IEventStreamWritersFactory>().SingleInstance();

            // The Config instance made by the early bootstrapper, so everything resolving it here
            // shares the one the marketplace uses.
            builder.RegisterInstance(_earlyBootstrapper.PrasConfig);

            builder.RegisterType<GoogleUpdateTransactionRequestProvider>()
                .As<IUpdateTransactionRequestProvider>()
                .SingleInstance();

            // No SingleInstance: each resolve builds a new settings object, which holds only the
            // two singletons it is given.
            builder.RegisterType<SelectPaymentSettings>()
                .As<IPaymentFlowSettings>();

            builder.RegisterType<EPaymentsPaymentFlowService<PrasPurchase>>()
                .As<IPaymentFlowService>()
                .SingleInstance();

            builder.Register(c =>
            {
                // Resolving IComponentContext gives a context that stays usable after this
                // registration returns; the delegate below resolves IAuthorizationFacade from it
                // only when the facade asks for a session token.
                var context = c.Resolve<IComponentContext>();

                return new EPaymentsPurchaseServiceFacade<PrasPurchase>
                (
                    c.Resolve<InAppPurchases.EPayments.IEPaymentsPurchaseService<PrasPurchase>>(),
                    () => context.Resolve<IAuthorizationFacade>().GetSessionTokenAsync(),
                    c.Resolve<IEPaymentsApiService>()
                );

            }).As<IPurchaseServiceFacade<PrasPurchase>>()
            .SingleInstance();

            // The transactions facade and the API service below are built from the same base path,
            // the HTTP service registered under the name Authorized, and the DTO formatter.
            builder.Register(c => new EPaymentsTransactionsFacade
            (
                c.Resolve<IUriResolver>().BasePath,
                c.ResolveNamed<IHttpService>("Authorized"),
                c.Resolve<IDtoFormatter>())
            )
            .As<ITransactionsFacade<InAppPurchases.EPayments.EPaymentsPurchase>>()
            .SingleInstance();

            builder.Register(c => new EPaymentsApiService
            (
                c.Resolve<IUriResolver>().BasePath,
                c.ResolveNamed<IHttpService>("Authorized"),
                c.Resolve<IDtoFormatter>())
            )
            .As<IEPaymentsApiService>()
            .SingleInstance();
        }

        // The store asks for a product it does not hold yet: the Pras SDK's purchase flow buys it, and a purchase paid
        // there is handed to the game as restored (PrasPurchaseService.Purchase now finds it in the store).
        private static async void StartPrasPurchase(PrasPurchaseService purchaseService, string productName)
        {
            // This runs as a PurchaseRequested handler and returns void, so errors are caught
            // here: a cancellation is logged as info, and any other failure as an error.
            try
            {
                // If this buy throws, including on cancel, Purchase is not called.
                await purchaseService.GetCurrentBillingService().PurchaseProduct(productName);
                await purchaseService.Purchase(productName);
            }
            catch (PurchaseCanceledException)
            {
                Log.Info($"Purchase of '{productName}' cancelled.");
            }
            catch (System.Exception ex)
            {
                Log.Error($"Purchase of '{productName}' failed.", ex);
            }
        }
    }
}
