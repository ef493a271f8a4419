using Autofac;

using UserService;
using UserService.API;
using UserService.Authorization;

namespace ZALVETIA.Common.BootstrapperModules
{
    /// <summary>
    /// The user service (sign-in) of every platform: its settings, API, the authorization context it keeps and
    /// its facade; the platforms add how they register, track and delete users.
    /// </summary>
    public class UserServiceCommonModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<UserServiceSettings>()
                .AsSelf()
                .SingleInstance();

            builder.RegisterType<UserServiceApi>()
                .AsSelf()
                .SingleInstance();

            builder.RegisterType<AuthorizationContextProvider>()
                .AsSelf()
                .As<IAuthorizationContextProvider>()
                .SingleInstance();

            builder.RegisterType<UserServiceFacade>()
                .As<IUserServiceFacade>()
                .As<IAuthorizationFacade>()
                .SingleInstance();
        }
    }
}
