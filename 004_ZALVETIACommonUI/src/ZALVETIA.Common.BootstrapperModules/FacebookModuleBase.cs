using Autofac;

using Facebook.Common;

using Slots.Common.Config;

namespace ZALVETIA.Common.BootstrapperModules
{
    /// <summary>
    /// Facebook of every platform: its settings (the app, its namespace, the Graph API version, the client token)
    /// from the dynamic config's "facebook" section; the platforms register their Facebook SDK on them.
    /// </summary>
    public abstract class FacebookModuleBase : Module
    {
        public const string AppIdKey = "facebook:app_id";
        public const string AppNamespaceKey = "facebook:app_namespace";
        public const string ApiVersionKey = "facebook:api_version";
        public const string ClientTokenKey = "facebook:client_token";

        protected readonly IDynamicConfig DynamicConfig;

        protected FacebookModuleBase(IDynamicConfig dynamicConfig)
        {
            DynamicConfig = dynamicConfig;
        }

        protected override void Load(ContainerBuilder builder)
        {
            builder.Register(c => new FacebookSettings
                {
                    AppId = DynamicConfig.GetValueSafe<string>(AppIdKey),
                    AppNamespace = DynamicConfig.GetValueSafe<string>(AppNamespaceKey),
                    ApiVersion = DynamicConfig.GetValueSafe<string>(ApiVersionKey),
                    ClientToken = DynamicConfig.GetValueSafe<string>(ClientTokenKey)
                })
                .AsSelf()
                .SingleInstance();
        }
    }
}
