/*
 * Wraps one win-frame scene object and drives it through state-machine events: a reset to default,
 * two numbered animations and a win animation chosen by type. It also writes the frame's coin
 * amount into the text node "coins_txt". The root node and the text node are resolved once in
 * InitializeComponents and used by every other method.
 */
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Slots.Common.Utils;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.WinFrames.Ui
{
    [NotUniquePerMoment(15)]
    [DynamicSlotResource("game369/slot/frame/windmill/win_{0}_frame.object")]
    public class Slot369WinFrameControl : UiControl
    {
        private BitmapTextNode _coinTxt;
        private ControlNode _rootNode;

        public Slot369WinFrameControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            // The as cast gives null when the scene object is not a ControlNode, and every
            // state-machine call below would then throw.
            _rootNode = _sceneObject as ControlNode;
            _coinTxt = _sceneObject.FindById<BitmapTextNode>("coins_txt");
        }

        public void Default()
        {
            // Posts the event without waiting for it to finish, unlike the async methods below.
            _rootNode.PostStateMachineEvent("default");
        }

        public Task AnimFirstAsync(CancellationToken token)
        {
            return _rootNode.PostStateMachineEventAsync("win_anim_1", token);
        }

        public Task AnimSecondAsync(CancellationToken token)
        {
            return _rootNode.PostStateMachineEventAsync("win_anim_2", token);
        }

        public Task WinAsync(string type, CancellationToken token)
        {
            // The type is placed inside the event name, e.g. type "big" posts "win_big_anim".
            return _rootNode.PostStateMachineEventAsync($"win_{type}_anim", token);
        }

        public void SetWinAmount(long winAmount)
        {
            // The amount is shown in the shortened slot format from the shared helper, not as the
            // full number.
            _coinTxt.TextLineRenderer.Text = TypeExtensions.ToShortenedStringDefaultSlotValues(winAmount);
        }
    }
}
