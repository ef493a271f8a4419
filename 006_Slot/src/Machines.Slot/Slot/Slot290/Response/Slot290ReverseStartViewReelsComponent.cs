/*
 * Stores the response wrapper on load. When the environment is processed, it runs the base
 * processing first and then reverses the order of the start response's initial reels.
 */
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot290.Response
{
    internal class Slot290ReverseStartViewReelsComponent : EnvironmentComponent
    {
        protected ResponseWrapper _responseWrapper;

        public override void Load(LoadContext context)
        {
            _responseWrapper = context.ResponseWrapper;
        }

        public override void ProcessEnvironment()
        {
            base.ProcessEnvironment();
            _responseWrapper.REStartGameResponse.InitialReels.Reverse();
        }
    }
}
