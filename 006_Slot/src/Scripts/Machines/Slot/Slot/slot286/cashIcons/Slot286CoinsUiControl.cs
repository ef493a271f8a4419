using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot286.CashIcons
{
    /// <inheritdoc />
    [DynamicSlotResource("slot/stickyicons/icon_{0}.object")]
    public class Slot286CoinsUiControl : UiControl
    {
        /// <summary>
        /// Gets scene node.
        /// </summary>
        public AbstractNode Node => this;


        /// <summary>
        /// Initializes a new instance of the <see cref="Slot286CoinsUiControl" /> class.
        /// </summary>
        /// <param name="rootNode">Root scene node for the control.</param>
        public Slot286CoinsUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        /// <summary>
        /// Sets position for the current control.
        /// </summary>
        /// <param name="position">Control position.</param>
        public void SetPosition(Vector2D position)
        {
            this.Node.TransformModel.Position = position;
        }

        /// <summary>
        /// Animates the icon.
        /// </summary>
        public System.Threading.Tasks.Task AnimAsync(int icon, System.Threading.CancellationToken token)
        {
            return this._sceneObject.PostStateMachineEventAsync($"anim_{icon}", token);
        }

        /// <summary>
        /// Sets the icon multiplier.
        /// </summary>
        /// <param name="multiplier">Icon new multiplier.</param>
        public void SetMultiplier(string multiplier)
        {
            var coinTextNode = this._sceneObject.FindById<BitmapTextNode>("coin_txt");

            coinTextNode.TextRenderer.Text = multiplier;
        }
    }
}
