using Autofac;

using Playtika.Serialization;
using Playtika.Serialization.NewtonsoftJson;

namespace ZALVETIA.Common.Bootstrapper
{
    /// <summary>
    /// The payments of a store whose purchases are TPurchase: the store's module registers its purchase service,
    /// facades and flow; this base keeps what the early bootstrapper made (the store's config) and registers the
    /// DTO formatter the payment APIs send their requests with.
    /// </summary>
    public abstract class PaymentModuleBase<TPurchase> : Module
    {
        protected readonly EarlyBootstrapper EarlyBootstrapper;

        protected PaymentModuleBase(EarlyBootstrapper earlyBootstrapper)
        {
            EarlyBootstrapper = earlyBootstrapper;
        }

        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<JsonDtoFormatter>()
                .As<IDtoFormatter>()
                .SingleInstance()
                .IfNotRegistered(typeof(IDtoFormatter));
        }
    }
}
