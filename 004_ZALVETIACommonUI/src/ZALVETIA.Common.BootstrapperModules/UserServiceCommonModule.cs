using Autofac;

using OneConnect;

using Slots.Common.Authentication;
using Slots.Common.Authentication.Flow;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Facebook;
using Slots.Common.Session;

using UserService;
using UserService.API;
using UserService.Authorization;

namespace ZALVETIA.Common.BootstrapperModules
{
    /// <summary>
    /// The user service (sign-in) of every platform: its settings, API, the authorization context it keeps and
    /// its facade; the platforms add how they register, track and delete users. On it the game's sign-in flow
    /// (AuthenticationFlowFacade, with the user context it signs in from: the Facebook social service, OneConnect,
    /// Apple and Google, each asked only when the player signs in with it) and the session it keeps.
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

            builder.RegisterType<FacebookService>().As<ISocialService>().SingleInstance();
            builder.RegisterType<OneConnectClient>().As<IOneConnect>().SingleInstance();
            builder.RegisterType<AppleAuthContextStub>().As<IAppleAuthContext>().SingleInstance();
            builder.RegisterType<GoogleAuthContextStub>().As<IGoogleAuthContext>().SingleInstance();
            builder.RegisterType<SocialServicePreAuthenticator>().SingleInstance();
            builder.RegisterType<AuthenticationUserContext>().SingleInstance();

            builder.RegisterType<SessionManager>().SingleInstance();
            builder.RegisterType<SessionValidationController>().As<ISessionValidationController>().SingleInstance();

            builder.RegisterType<AuthenticationFlowFacade>()
                .AsSelf()
                .As<IAuthenticationFlowFacade>()
                .SingleInstance();
        }
    }
}
