/*
 * Autofac module that registers the native crash parts. The NativeCrashLogs directory under the
 * game directory is a named singleton. A default HTTP service is added if none exists.
 * CrashPlatformInfoFactory receives the Android context, and the App Center sender receives the
 * API key and the named directory. AndroidNativeCrashHandler is a singleton that uses the same
 * directory. The factory and the sender are ExternallyOwned, so the container never disposes them.
 */
using Android.Content;
using Autofac;
using Autofac.Core;
using ZALVETIA.Common.Bootstrapper;
using Core.Storage;

namespace ZALVETIA.Android.Common.Analytics.NativeCrashHandler
{
	public class AndroidNativeCrashHandlerModule : Module
	{
		private readonly EarlyBootstrapper _earlyBootstrapper;
		private readonly Context _androidContext;
		private readonly string _appCenterApiKey;

		public const string NativeCrashLogsDirectory = "NativeCrashLogsDirectory";

		public AndroidNativeCrashHandlerModule(
			string appCenterApiKey,
			EarlyBootstrapper earlyBootstrapper,
			Context androidContext)
		{
			_earlyBootstrapper = earlyBootstrapper;
			_androidContext = androidContext;
			_appCenterApiKey = appCenterApiKey;
		}

		protected override void Load(ContainerBuilder builder)
		{
			// The game directory is opened when the module loads, not when the registration is
			// resolved.
			var gameDirectory = XFileStorage.Provider.OpenDirectory(_earlyBootstrapper.GetGameDir());

			// The named registration lets the sender and the handler resolve the same directory
			// instance.
			builder.Register(_ => gameDirectory.Subdirectory("NativeCrashLogs"))
				.Named<IDirectory>(NativeCrashLogsDirectory)
				.SingleInstance();

			// The sender posts the native crash logs through the plain HTTP service.
			builder.RegisterType<Core.Http.HttpService>()
				.As<Core.Http.IHttpService>()
				.IfNotRegistered(typeof(Core.Http.IHttpService))
				.SingleInstance();

			builder.RegisterType<CrashPlatformInfoFactory>()
				.WithParameter(TypedParameter.From(_androidContext))
				.ExternallyOwned();

			builder.RegisterType<AppCenterNativeCrashSender>()
				.WithParameter(TypedParameter.From(_appCenterApiKey))
				.WithParameter(ResolvedParameter.ForNamed<IDirectory>(NativeCrashLogsDirectory))
				.ExternallyOwned();

			// As a container-owned singleton, its Dispose runs when the container is disposed,
			// which unsubscribes it from events.
			builder.RegisterType<AndroidNativeCrashHandler>()
				.WithParameter(ResolvedParameter.ForNamed<IDirectory>(NativeCrashLogsDirectory))
				.SingleInstance();
		}
	}
}
