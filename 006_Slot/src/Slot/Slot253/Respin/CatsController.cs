/*
 * Moves the scene node "cheetah" through its state machine. Show posts "single" when the current
 * spin response has any free spins and "double" when it has none, and Hide posts "default".
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;

using Monosyne.Ext;
using Monosyne.Scene.V3;

using System;

namespace TelmeRia.Slot.Slot.Slot253.Respin
{
    public class CatsController : ICatsController
    {
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly Lazy<ControlNode> _cats;

        public CatsController(
            ISlotSceneProvider slotSceneProvider,
            IResponseProvider<SpinResponse> response)
        {
            this._response = response;
            // The node is looked up on first use, so the slot scene must be loaded before Show or
            // Hide is first called.
            this._cats = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>("cheetah"));
        }
        public void Show() => this._cats.Value.PostStateMachineEvent(this._response.Current.FreeSpins.Count > 0 ? "single" : "double");

        public void Hide() => this._cats.Value.PostStateMachineEvent("default");
    }
}
