using System.Threading;
using System.Threading.Tasks;
using System;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot278.ReSpinsLogic
{
    /// <summary>
    /// The respins start popup of slot 278: its node of the slot scene shown (no respins start popup class of 278 is in
    /// the sources; the node name is a guess).
    /// </summary>
    public class Slot278StartRespinPopupWorker : IWorker
    {
        private readonly Lazy<ControlNode> _popup;

        public Slot278StartRespinPopupWorker(ISlotSceneProvider scene)
        {
            _popup = new Lazy<ControlNode>(() => scene.SlotScene.FindById<ControlNode>("respin_start_popup"));
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _popup.Value?.PostStateMachineEventAsync("show", token) ?? Task.CompletedTask;
        }
    }
}
