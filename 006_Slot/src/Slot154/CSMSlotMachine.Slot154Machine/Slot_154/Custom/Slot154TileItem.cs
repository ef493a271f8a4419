/*
 * One breakable tile drawn over a reel cell. The cell comes from a row-major position with
 * ReelCount columns. The constructor computes the tile's centre point and a priority, and the tile
 * also offers the background and break actions and its show, hide and reset states. Two nodes are
 * used: the base node for the background and visibility, the upper node for the break animation.
 */
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;
using TelmeRia.Shared;
using TelmeRia.Slot.Components.BreakingTiles;

namespace TelmeRia.Slot.Slot.Slot154.BreakingTiles
{
    public class Slot154TileItem : ITileItem
    {
        protected readonly ControlNode _scene;
        protected readonly ControlNode _upperScene;
        private readonly SoundPlayerNode _sound;

        /// <summary>
        /// Weight of the reel index in GetPriority.
        /// </summary>
        private const int PriorityMultiplier = 10;

        public int Position { get; }
        public Vector2D MiddlePoint { get; }
        /// <summary>
        /// Set by the break action and by Restore, and cleared only by Reset.
        /// </summary>
        public bool IsBroken { get; set; }
        public int Priority { get; set; }

        /// <summary>
        /// Protected so subclasses can use other state names for show and background animation.
        /// </summary>
        protected string _showState = "default";
        protected string _animState = "anim";

        public Slot154TileItem(AbstractNode gameScene,
            IReelsConfig reelConfig, int position, ControlNode scene, ControlNode upperScene, SoundPlayerNode sound)
        {
            _scene = scene;
            _upperScene = upperScene;
            _sound = sound;

            Position = position;
            MiddlePoint = GetMiddlePoint(gameScene, reelConfig, position);
            Priority = GetPriority(reelConfig, position);
        }

        public AbstractIntervalAction GetBackgroundAction()
        {
            return _scene.PostStateMachineEventAndWait(_animState, 0);
        }

        public AbstractIntervalAction GetBreakAction(int offset)
        {
            AbstractIntervalAction soundAction;
            
            if (offset != 0)
            {
                soundAction = new EmptyIntervalAction(0f);
            }
            else
            {
                soundAction = new FuncIntervalAction(() => _sound.Play());
            }

            // IsBroken is set as the sequence starts, before the sound and animation, so the tile
            // counts as broken while it is still animating.
            return new SequenceInterval(
                new FuncIntervalAction(() => IsBroken = true),
                soundAction,
                _upperScene.PostStateMachineEventAndWait("anim", 0)
            );
        }

        /// <summary>
        /// Restores a broken tile without animation: the base node is hidden and the tile is marked
        /// broken.
        /// </summary>
        public void Restore()
        {
            _scene.PostStateMachineEvent("hide");
            IsBroken = true;
        }
        
        public void Hide()
        {
            _scene.PostStateMachineEvent("hide");
        }
        
        public void Show()
        {
            _scene.PostStateMachineEvent(_showState);
        }

        public void Reset()
        {
            _scene.PostStateMachineEvent(_showState);
            IsBroken = false;
        }

        /// <summary>
        /// Column is position modulo ReelCount and row is position divided by it. With 5 reels,
        /// position 7 and a 100x80 symbol, that is column 2, row 1, and the point is (250, 120). On
        /// 4:3 layouts the point is scaled by the game scene's scale.
        /// </summary>
        private Vector2D GetMiddlePoint(AbstractNode gameScene, IReelsConfig reelConfig, int position)
        {
            var x = position % reelConfig.ReelCount;
            var y = position / reelConfig.ReelCount;

            var absCellX = reelConfig.SymbolSize.X * x + reelConfig.SymbolSize.X / 2f;
            var absCellY = reelConfig.SymbolSize.Y * y + reelConfig.SymbolSize.Y / 2f;

            if (Utils.Is4X3)
            {
                var scale = gameScene.TransformModel.Scale;

                absCellX *= scale.X;
                absCellY *= scale.Y;
            }

            return new Vector2D(absCellX, absCellY);
        }

        /// <summary>
        /// Later reels rank higher, and within a reel upper rows rank higher. With 5 reels and 3
        /// lines, position 7 is reel 2, row 1, so the priority is 2 * 10 + (3 - 1) = 22.
        /// </summary>
        private int GetPriority(IReelsConfig reelConfig, int position)
        {
            var reelIndex = position % reelConfig.ReelCount;
            var symbolIndex = position / reelConfig.ReelCount;

            return reelIndex * PriorityMultiplier + (reelConfig.LineCount - symbolIndex);
        }
    }
}
