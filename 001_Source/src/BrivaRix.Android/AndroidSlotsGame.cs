using System;

using Monosyne.Platform;

using ZALVETIA.Common.Utils;

namespace BrivaRix.Android
{
    /// <summary>
    /// The game on Android: built on the activity's platform with the Android bootstrapper; when the game asks
    /// to end (not by the back button), the application exits through the activity's kill action; when the lobby is
    /// shown, the activity reports that it is fully drawn.
    /// </summary>
    public class AndroidSlotsGame : BrivaRixGame
    {
        private readonly AndroidBootstrapper _bootstrapper;
        private readonly ApplicationExitWithoutBackButton _applicationExitWithoutBackButton;
        private readonly Action _killApplication;

        public AndroidSlotsGame(
            IPlatform platform,
            AndroidBootstrapper bootstrapper,
            ApplicationExitWithoutBackButton applicationExitWithoutBackButton,
            Action killApplication)
            : base(platform, bootstrapper)
        {
            _bootstrapper = bootstrapper;
            _applicationExitWithoutBackButton = applicationExitWithoutBackButton;
            _killApplication = killApplication;
        }

        protected override void OnLobbyShown()
        {
            _bootstrapper.Activity.ReportFullyDrawn();
        }

        public override void Exit()
        {
            base.Exit();

            _applicationExitWithoutBackButton.Exit(_killApplication);
        }
    }
}
