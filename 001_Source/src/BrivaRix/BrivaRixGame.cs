using Monosyne.Platform;

using Slots.Common;

using ZALVETIA.Common.Bootstrapper;

namespace BrivaRix
{
    /// <summary>
    /// The BrivaRix game: when the engine initializes it, its bootstrapper builds the container of the game's
    /// services.
    /// </summary>
    public abstract class BrivaRixGame : SlotsGame
    {
        protected BrivaRixGame(IPlatform platform, BootstrapperBase bootstrapper)
            : base(platform)
        {
            Bootstrapper = bootstrapper;
        }

        public BootstrapperBase Bootstrapper { get; }

        protected override void Initialize()
        {
            base.Initialize();

            Bootstrapper.Build(this);
        }

        public override void Dispose()
        {
            Bootstrapper.Dispose();

            base.Dispose();
        }
    }
}
