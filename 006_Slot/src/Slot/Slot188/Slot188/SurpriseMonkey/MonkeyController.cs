/*
 * Shows and hides the surprise monkey node by posting "show" and "hide" to its state machine; each
 * method returns the task for that transition.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot188.Bingo
{
    internal class MonkeyController
    {
        private const string MonkeyId = "surprise_monkey";

        private readonly ControlNode _monkey;

        public MonkeyController(ContainerNode scene)
        {
            _monkey = scene.FindById<ControlNode>(MonkeyId);
        }

        public Task ShowMonkeyAsync()
        {
            return _monkey.PostStateMachineEventAsync("show");
        }

        public Task HideMonkeyAsync()
        {
            return _monkey.PostStateMachineEventAsync("hide");
        }
    }
}
