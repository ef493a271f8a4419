/*
 * Drives the cupid scene object in three ways: it switches to a numbered animation state, returns
 * to the default animation, and moves another node to a numbered up or down arrow target. Node and
 * animation ids are built from the position. So the scene needs anim_N, arrow_N_up, arrow_N_down
 * and arrow_N_fly_from entries for every position used.
 */
namespace TelmeRia.Slot.Slot.Slot285.Nudging.Animation
{
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne;
    using Monosyne.Actions.Interval;
    using Monosyne.Ext;
    using Monosyne.Ext.Actions.Move;
    using Monosyne.Models;
    using Monosyne.Scene.V3;
    using Slots.Common.Scene.Resources.Slot;
    using Slots.Common.Screen;
    using Slots.Common.Utils;

    [SlotResource("slot/animations/cupid/scene.object")]
    public class Slot285CupidAnimationControl : UiControl
    {
        private const string CupidAnimStateId = "anim_{0}";
        private const string DownStateId = "arrow_{0}_down";
        private const string FlyFromHolderId = "arrow_{0}_fly_from";
        private const string UpStateId = "arrow_{0}_up";
        /// <summary>
        /// Duration of the arrow move in milliseconds; it is cast to float when the action is
        /// created.
        /// </summary>
        private const int FlyArrowToIcon = 100;

        public Slot285CupidAnimationControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public Task ChangeCupidStateAsync(int position, CancellationToken token)
        {
            return this._sceneObject.StartActionAsync(
                _sceneObject.GetAnimation(string.Format(CupidAnimStateId, position)), token);
        }

        public Task SetDefaultAsync(CancellationToken token)
        {
            return _sceneObject.StartActionAsync(_sceneObject.GetAnimation("default"), token);
        }

        /// <summary>
        /// Moves source to the target node over 100 ms with linear interpolation. The move is
        /// started on this control's scene object with the caller's token, not on the source node.
        /// </summary>
        public Task MoveToDestinationAsync(AbstractNode source, int position, bool isUp, CancellationToken token)
        {
            return this._sceneObject.StartActionAsync(new MoveToObject(source, this.GetDestination(position, isUp))
            {
                DurationInMilliseconds = (float) FlyArrowToIcon
            }.WithInterpolateFunction(Vector2D.LinearInterpolation), token);
        }

        /// <summary>
        /// Returns the node that marks where the arrow starts for the given id.
        /// </summary>
        public AbstractNode GetFlyHolder(int position)
        {
            return this._sceneObject.FindById<AbstractNode>(string.Format(FlyFromHolderId, position));
        }

        /// <summary>
        /// isUp chooses the pattern, so position 3 with isUp false looks up arrow_3_down.
        /// </summary>
        private AbstractNode GetDestination(int position, bool isUp)
        {
            return this._sceneObject.FindById<AbstractNode>(string.Format(isUp ? UpStateId : DownStateId,
                position));
        }
    }
}
