using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator.Listeners;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;

namespace TelmeRia.Slot.Slot.Slot273.Progress.Component
{
    /// <summary>273's accumulator bonus ended: the bonus win goes to the free spins' total as the shared one does.</summary>
    public class Slot273ProgressBonusEndedComponent : ProgressBonusEndedComponent
    {
        public Slot273ProgressBonusEndedComponent(IResponseProvider<SpinResponse> spinResponseProvider)
            : base(spinResponseProvider)
        {
        }
    }
}
