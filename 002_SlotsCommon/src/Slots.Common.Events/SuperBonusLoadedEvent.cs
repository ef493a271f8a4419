using Slots.Common.API.Model.Bonus;

namespace Slots.Common.Events
{
    /// <summary>
    /// The super bonus wheel's configuration was loaded from the server (SuperBonusService.GetSuperBonusInfoAsync).
    /// </summary>
    public class SuperBonusLoadedEvent
    {
        public SuperBonusWheelConfigurationDto Configuration { get; }

        public SuperBonusLoadedEvent(SuperBonusWheelConfigurationDto configuration)
        {
            Configuration = configuration;
        }
    }
}
