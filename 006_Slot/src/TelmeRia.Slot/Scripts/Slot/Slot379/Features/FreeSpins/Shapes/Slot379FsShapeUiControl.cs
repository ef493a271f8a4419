/*
 * A free-spins shape overlay that acts as a movable sticky icon and contains a prize wheel strip.
 * When the scene loads, InitializeComponents caches its nodes and routes the btn_start click to
 * OpenStartPrizeWheelClicked. It also fills the prize strip if ShapeFakeReels was assigned
 * beforehand. The show, hide and start-button animations are handed back as actions for the caller
 * to run. ShowBonus, SetPrize and RollWheel instead post state-machine events to the scene
 * themselves and swallow cancellation.
 */
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot379.Model;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.Shapes
{
    [DynamicSlotResource("slot/lockitlink/rect{0}x{1}/scene.object")]
    [NotUniquePerMoment(30)]
    public class Slot379FsShapeUiControl : UiControl, IMovableIcon
    {
        /// <summary>
        /// Number of item_N nodes in the prize strip, item_1 through item_21.
        /// </summary>
        private const int PrizeFakeReelsCount = 21;
        private ControlNode _root;

        private ControlNode _sceneNode;

        private AbstractButtonNode _startButton;

        private ControlNode _wheelNode;

        private const string ShowStartButtonState = "start_bonus";

        private const string BonusState = "bonus";

        private List<ControlNode> _prizeFakeReels;
        /// <summary>
        /// Raised with this control and false when btn_start is clicked; the prize wheel controller
        /// invokes its handler directly with true for timed reveals.
        /// </summary>
        public event Action<Slot379FsShapeUiControl, bool> OpenStartPrizeWheelClicked;

        public AbstractNode Node => this;
        public string ShapeName { get; set; }
        /// <summary>
        /// Replaced by a new instance in InitializeComponents, so a value set before initialization
        /// does not survive it.
        /// </summary>
        public Slot379ShapeDimension Dimension { get; set; }
        public Point CurrentPosition { get; set; }

        /// <summary>
        /// Must be assigned, together with Bet, before InitializeComponents runs for the strip to
        /// be filled there. Otherwise SetPrizeFakeReel has to be called afterwards.
        /// </summary>
        public Slot379ShapeFakeReels ShapeFakeReels { get; set; }
        public long Bet { get; set; }

        public Slot379FsShapeUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            _sceneNode = _sceneObject as ControlNode;

            base.InitializeComponents();

            _root = (ControlNode)_sceneObject;

            _startButton = _sceneObject.FindById<ButtonNode>("btn_start");

            _wheelNode = _sceneNode.FindById<ControlNode>("reelstrip");

            _prizeFakeReels = new List<ControlNode>(25);

            Dimension = new Slot379ShapeDimension();

            if (ShapeFakeReels != null)
            {
                SetPrizeFakeReel();
            }

            _startButton.Clicked += OnItemClicked;
            _startButton.AcceptTouch = true;
        }

        private void OnItemClicked()
        {
            OpenStartPrizeWheelClicked?.Invoke(this, false);
        }

        /// <summary>
        /// Appends the 21 item nodes to _prizeFakeReels, so each call adds another 21. Slots 0–19
        /// cycle through Reels: with 3 reels they take reels 0,1,2,0,1,2,… and slot 20 takes the
        /// last reel. Each value is the reel's Value times Bet. Reels must not be empty, because
        /// the modulo would divide by zero.
        /// </summary>
        public void SetPrizeFakeReel()
        {
            var tasks = new List<Task>();
            for (var id = 1; id <= PrizeFakeReelsCount; id++)
            {
                var reel = _sceneNode.FindById<ControlNode>("item_" + id);
                _prizeFakeReels.Add(reel);
            }

            int index;
            for (var i = 0; i < PrizeFakeReelsCount - 1; i++)
            {
                if (i >= ShapeFakeReels.Reels.Count)
                {
                    index = i % ShapeFakeReels.Reels.Count;
                }
                else
                {
                    index = i;
                }
                tasks.Add(SetPrize(i, ShapeFakeReels.Reels[index].Type, ShapeFakeReels.Reels[index].Value * Bet));
            }

            // The final slot always shows the last reel regardless of how the cycle above ended.
            tasks.Add(SetPrize(PrizeFakeReelsCount - 1, ShapeFakeReels.Reels.Last().Type, ShapeFakeReels.Reels.Last().Value * Bet));
        }

        public AbstractIntervalAction ShowShape()
        {
            return _sceneNode.GetAnimation("show");
        }

        public AbstractIntervalAction HideShape()
        {
            return _sceneNode.GetAnimation("hide");
        }

        public AbstractIntervalAction ShowStartButton()
        {
            return _sceneNode.GetAnimation(ShowStartButtonState);
        }

        /// <summary>
        /// Posts the bonus event without a usable cancellation token and ignores
        /// OperationCanceledException.
        /// </summary>
        public async Task ShowBonus()
        {
            try
            {
                await _sceneNode.PostStateMachineEventAsync(BonusState, CancellationToken.None);
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// The type must be a key of PrizeMapper, which supplies the state event. For the coin type
        /// the amount is first written to coin_value_txt with comma separators.
        /// </summary>
        public async Task SetPrize(int nodeIndex, string type, long value)
        {
            try
            {
                var state = Slot379Constants.PrizeMapper[type];
                if (type == Slot379Constants.CoinPrizeType)
                {
                    _prizeFakeReels[nodeIndex].FindById<AbstractTextRendererNode>("coin_value_txt").TextRenderer.Text = value.ToCommaSeparatedString();
                }

                await _prizeFakeReels[nodeIndex].PostStateMachineEventAsync(state, CancellationToken.None);
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Any exception from the roll event is swallowed, so a caller's Task.WhenAll does not
        /// fault because of it.
        /// </summary>
        public async Task RollWheel()
        {
            try
            {
                await _wheelNode.PostStateMachineEventAsync("roll", CancellationToken.None);
            }
            catch (Exception)
            {
            }
        }
    }
}
