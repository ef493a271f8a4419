using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.Slot262.Config;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot262.ReelMultiplier
{
    /// <summary>
    /// The reel multipliers of slot 262: tells whether the current spin's reels show any multiplier icon (the regular
    /// spins condition of Slot262ConditionRegistrar asks it).
    /// </summary>
    internal class Slot262ReelMultiplierComponent : SlotComponent, ISlot262ReelMultiplierMonitor
    {
        private readonly ISlot262MultipliersConfig _multipliersConfig;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot262ReelMultiplierComponent(ISlot262MultipliersConfig multipliersConfig, IResponseProvider<SpinResponse> responseProvider)
        {
            _multipliersConfig = multipliersConfig;
            _responseProvider = responseProvider;
        }

        public bool IsMultiplierIconsExist =>
            _responseProvider.Current?.ViewReels?.Any(reel => reel.Any(_multipliersConfig.AllMultiplierIcons.Contains)) == true;
    }
}
