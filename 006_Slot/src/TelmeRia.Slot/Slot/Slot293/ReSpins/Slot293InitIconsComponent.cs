/*
 * When the start-game response's spin response has a positive ReSpinCount, applies the view-reels
 * modifier to the initial reels and then runs the base environment processing. Otherwise the
 * initial reels stay as received.
 */
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.SlotCommon.IconEnumerator;

namespace TelmeRia.Slot.Slot.Slot293.ReSpins
{
    internal class Slot293InitIconsComponent : EnvironmentComponent
    {
        private readonly IStartGameResponseProvider _startResponse;
        private readonly IViewReelsModifier _modifier;

        public Slot293InitIconsComponent(
            IStartGameResponseProvider startResponse,
            IViewReelsModifier modifier)
        {
            _startResponse = startResponse;
            _modifier = modifier;
        }

        public override void ProcessEnvironment()
        {
            if (_startResponse.Response.SpinResponse.ReSpinCount > 0)
                _startResponse.Response.InitialReels.ApplyModifier(_modifier);
            
            // Runs after the modifier, so the base processing sees the modified reels.
            base.ProcessEnvironment();
        }
    }
}
