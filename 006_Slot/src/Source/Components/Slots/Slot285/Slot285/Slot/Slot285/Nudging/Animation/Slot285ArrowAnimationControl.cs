/*
 * Wraps the arrow scene object and exposes its animations as tasks: a numbered show state, a flash
 * and a hide. It also places the arrow directly by X and Y. Each call starts the named animation
 * on the scene object with the caller's token and returns that task.
 */
namespace TelmeRia.Slot.Slot.Slot285.Nudging.Animation
{
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Slots.Common.Scene.Resources.Slot;
    using Slots.Common.Screen;
    using Slots.Common.Utils;

    [SlotResource("slot/animations/cupid/arrow.object")]
    public class Slot285ArrowAnimationControl : UiControl
    {
        /// <summary>
        /// Formatted with the id passed in, so 3 selects the animation named show_3.
        /// </summary>
        private const string ArrowStateId = "show_{0}";

        public Slot285ArrowAnimationControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public Task ChangeArrowStateAsync(int position, CancellationToken token)
        {
            return this._sceneObject.StartActionAsync(
                this._sceneObject.GetAnimation(string.Format(ArrowStateId, position)), token);
        }

        public Task FlashArrowAsync(CancellationToken token)
        {
            return this._sceneObject.StartActionAsync(this._sceneObject.GetAnimation("flash"), token);
        }

        public Task HideArrowAsync(CancellationToken token)
        {
            return this._sceneObject.StartActionAsync(this._sceneObject.GetAnimation("hide"), token);
        }


        /// <summary>
        /// Sets only X and Y of the transform. The controller uses this to put the arrow on a cupid
        /// fly holder before the arrow is fired.
        /// </summary>
        public void SetPosition(float x, float y)
        {
            this.TransformModel.PositionX = x;
            this.TransformModel.PositionY = y;
        }
    }
}
