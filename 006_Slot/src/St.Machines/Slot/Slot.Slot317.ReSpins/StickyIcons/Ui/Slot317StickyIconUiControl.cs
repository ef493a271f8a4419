/*
 * Scene control for one sticky coin icon. It shows a coin value and a multiplier in text nodes and
 * drives the icon's scene state machine for the landing, win and multiplier animations. The text
 * nodes are looked up in InitializeComponents, so the value and multiplier calls depend on that
 * having run.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Threading;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons.Ui
{
    [DynamicSlotResource("game317/slot/icons/scatter_{coins}.object")]
    [NotUniquePerMoment(50)]
    internal class Slot317StickyIconUiControl : Slots.Common.Screen.UiControl, ISlot317StickyIconControl, IMovableIcon
    {
        /// <summary>
        /// All nodes with the coin_txt id are kept and updated together, and the same holds for the
        /// x_dynamic multiplier nodes.
        /// </summary>
        private IReadOnlyList<BitmapTextNode> _coin_txt;
        private IconIndex _iconIndex;

        private IReadOnlyList<BitmapTextNode> _multiplierTextNode;

        public IconIndex IconIndex
        {
            get => _iconIndex;
            // Setting the index also moves CurrentPosition to the index's point, but setting
            // CurrentPosition directly leaves the index unchanged.
            set
            {
                _iconIndex = value;
                CurrentPosition = value.AsPoint();
            }
        }

        public AbstractNode Node => this;

        public Point CurrentPosition { get; set; }

        public Slot317StickyIconUiControl(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            _coin_txt = _sceneObject.FindAllById<BitmapTextNode>("coin_txt");
            _multiplierTextNode = _sceneObject.FindAllById<BitmapTextNode>("x_dynamic");
        }

        public void SetValue(double value)
        {
            var txt = Format(value);
            _coin_txt.ForEach(x => x.TextRenderer.Text = txt);
        }

        public async Task SetValueWithDelayAsync(double value, int delay, CancellationToken token)
        {
            await GameTimer.Wait(delay, token: token).WithCancellation(token);
            SetValue(value);
        }

        public void SetPosition(Vector2D pos)
        {
            _sceneObject.TransformModel.Position = pos;
        }

        public void ShowLandingAnimation()
        {
            // Posting default first resets the state machine before anticipation is triggered.
            _sceneObject.PostStateMachineEvent("default");
            _sceneObject.PostStateMachineEvent("anticipation");
        }

        public Task ShowWinAnimationAsync(CancellationToken token)
        {
            _sceneObject.PostStateMachineEvent("default");
            return _sceneObject.PostStateMachineEventAsync("anim", token).WithCancellation(token);
        }

        public async Task MultiplierAsync(string multiplier, CancellationToken token)
        {
            _multiplierTextNode.ForEach(n => n.TextRenderer.Text = multiplier);
            // Waiting one frame lets the new multiplier text take effect before the reset and the
            // x_dynamic animation. The task ends when that event's task ends.
            await Game.NextFrameActionPass;
            _sceneObject.PostStateMachineEvent("default");

            await _sceneObject.PostStateMachineEventAsync("x_dynamic", token).WithCancellation(token);
        }

        private string Format(double value)
        {
            // Floor rounding truncates the shortened value rather than rounding it up.
            return value.ToShortenedString(3, 1, "#.#", TypeExtensions.RoundingMode.Floor);
        }
    }
}
