/*
 * Shows a prize's value as text and animates it. SetText writes the string to the renderer of the
 * "text" node, and WinAsync posts "Win" to the "anim" node's state machine and returns a task that
 * can be awaited or cancelled. Both nodes are looked up in InitializeComponents, so both methods
 * rely on it having run.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot310.Map.UiControls.Effects
{
    /// <summary>
    /// The text flying up from a prize of the slot 310 map when the character wins it (the prize's value).
    /// </summary>
    [NotUniquePerMoment(1)]
    [SceneResource("game310/slot/tilemap/prize_text_effect.object")]
    public class Slot310PrizeTextEffectUiControl : UiControl
    {
        protected ControlNode _anim;
        protected AbstractTextRendererNode _text;

        public Slot310PrizeTextEffectUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Starts no animation itself; WinAsync plays the win separately.
        /// </summary>
        public void SetText(string text)
        {
            _text.TextRenderer.Text = text;
        }

        public Task WinAsync(CancellationToken token) => _anim.PostStateMachineEventAsync("Win", token);

        protected override void InitializeComponents()
        {
            _anim = _sceneObject.FindById<ControlNode>("anim");
            _text = _sceneObject.FindById<AbstractTextRendererNode>("text");
            base.InitializeComponents();
        }
    }
}
