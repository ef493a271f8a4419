/*
 * A frame scene control whose look is driven by state-machine events named after a level. It
 * remembers the highest level shown, so upgrades only go up. A change with a positive WinAmount
 * instead plays the win animation with the amount shown as coin text, then settles on the static
 * state for the target level. The root node and coin text node are looked up in
 * InitializeComponents, so the other methods need initialization to have run first.
 */
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Data;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Slots.Common.Utils;
using System.Threading;
using System.Threading.Tasks;
using static Monosyne.Ext.CommonNodeExtensions;
using static Slots.Common.Utils.TypeExtensions;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Ui
{
    [DynamicSlotResource("game369/slot/frame/windmill/frames.object")]
    [NotUniquePerMoment(15)]
    public class Slot369FrameControl : UiControl
    {
        private ControlNode _rootNode;
        protected BitmapTextNode coinTxt;
        /// <summary>
        /// Highest level shown so far. It starts at 0, and Default does not reset it.
        /// </summary>
        int _state;
        public Slot369FrameControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _rootNode = _sceneObject as ControlNode;
            coinTxt = _sceneObject.FindById<BitmapTextNode>("coins_txt");
        }

        public void Default()
        {
            _rootNode.PostStateMachineEvent("default");
        }

        /// <summary>
        /// Jumps straight to the static look with no animation, and only for a level above the
        /// current one. With _state at 2, SetState(1) and SetState(2) do nothing.
        /// </summary>
        public void SetState(int id)
        {
            if (id <= _state)
            {
                return;
            }

            _state = id;
            var state = GetStaticState(id);
            _rootNode.PostStateMachineEvent(state);
        }

        /// <summary>
        /// The win path always plays "frame3_win" whatever the level, posts the static state for
        /// change.To, then clears the coin text. It does not update _state. The upgrade path is
        /// skipped unless To is above _state: at level 1, a change to 2 plays "frame2_show", then
        /// "frame2_static", and sets _state to 2.
        /// </summary>
        public async Task UpdateStateAsync(ISlot369FrameStateChange change, CancellationToken token)
        {
            var id = change.To;
            var winState = GetWinState();
            var upgradeState = GetUpgradeState(id);
            var staticState = GetStaticState(id);
            if (change.WinAmount > 0)
            {
                coinTxt.TextLineRenderer.Text = change.WinAmount.ToShortenedString();
                // ContinueWith runs after the animation task finishes in any way, including
                // cancellation, so the static event is posted even if the show is cut short.
                await _rootNode.PostStateMachineEventAsync(winState, token).ContinueWith(t =>
                {
                    _rootNode.PostStateMachineEvent(staticState);
                }).WithCancellation(token);
                coinTxt.TextLineRenderer.Text = "";
                return;
            }
            if (id <= _state)
            {
                return;
            }
            _state = id;
            await _rootNode.PostStateMachineEventAsync(upgradeState, token).ContinueWith(t =>
            {
                _rootNode.PostStateMachineEvent(staticState);
            }).WithCancellation(token);
        }

        string GetWinState()
        {
            return $"frame3_win";
        }

        string GetUpgradeState(int id)
        {
            return $"frame{id}_show";
        }

        string GetStaticState(int id)
        {
            return $"frame{id}_static";
        }

    }

}
