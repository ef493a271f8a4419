/*
 * Scene control for a scatter icon whose animations are named scene states built from a colour, a
 * step number or a jackpot name. Initialisation caches the scene node and every price text node.
 * The methods either set the price text directly or return actions that pair an animation with the
 * price update and short delays, and the caller runs them.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Actions;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using Monosyne.Ext;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Scatter
{
    [NotUniquePerMoment(30)]
    [SlotResource("slot/scatter_icons/scene.object")]
    public class Slot376ScatterUiControl : UiControl, IMovableIcon
    {
        /// <summary>
        /// Every text node with this id shows the price, so all copies stay in step.
        /// </summary>
        private const string ValueTextId = "coin_txt";

        public int IconPosition { get; set; }

        public AbstractNode Node => this;

        public Point CurrentPosition { get; set; }

        private ControlNode _sceneNode;
        private IReadOnlyList<BitmapTextNode> _priceTextNodes;

        protected readonly ControlNode RootControlNode;

        public Slot376ScatterUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
            RootControlNode = (ControlNode) rootNode;
        }

        /// <summary>
        /// Must run before any other method, since each animation and price method reads the fields
        /// set here.
        /// </summary>
        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            _sceneNode = _sceneObject as ControlNode;
            _priceTextNodes = _sceneObject.FindAllById<BitmapTextNode>(ValueTextId);
        }

        public void SetPrice(long price)
        {
            _priceTextNodes.ForEach(node => node.TextRenderer.Text = price.ToShortenedStringDefaultSlotValues());
        }

        public void Static(string color)
        {
            _sceneNode.PostStateMachineEvent($"static_{color}");
        }

        public AbstractIntervalAction SetRevealPriceAction(string color, long price)
        {
            return new ParallelInterval(_sceneNode.GetAnimation($"reveal_{color}"),
                new FuncIntervalAction(() => SetPrice(price)));
        }

        /// <summary>
        /// Plays one spin animation per step, each followed by a 500 delay. For example, a
        /// multiplier of 3 gives reveal_{color}_1_spin, _2_spin and _3_spin with a delay after
        /// each. A multiplier below 1 gives an empty sequence.
        /// </summary>
        public AbstractIntervalAction SetRevealCounterMultiplierAction(string color, int multiplier)
        {
            var sequence = new List<AbstractIntervalAction>();
            for (var i = 1; i <= multiplier; i++)
            {
                sequence.Add(new SequenceInterval(_sceneNode.GetAnimation($"reveal_{color}_{i}_spin")));
                sequence.Add(new DelayAction(500));
            }

            return new SequenceInterval(sequence.ToArray());
        }

        /// <summary>
        /// Same step pattern as the counter multiplier reveal, but with the _multiplier animation
        /// suffix.
        /// </summary>
        public AbstractIntervalAction SetRevealWinLinesMultiplierAction(string color, int multiplier)
        {
            var sequence = new List<AbstractIntervalAction>();
            for (var i = 1; i <= multiplier; i++)
            {
                sequence.Add(new SequenceInterval(_sceneNode.GetAnimation($"reveal_{color}_{i}_multiplier")));
                sequence.Add(new DelayAction(500));
            }

            return new SequenceInterval(sequence.ToArray());
        }

        public AbstractIntervalAction RevealJackpotAsync(string jackpot)
        {
            return new SequenceInterval(
                _sceneNode.GetAnimation($"reveal_{jackpot}"),
                new DelayAction(200)
            );
        }

        /// <summary>
        /// Sets the price while the doubling animation plays, then waits 200 before the action
        /// ends.
        /// </summary>
        public AbstractIntervalAction SetDoubleAction(string color, long price)
        {
            return new SequenceInterval(new ParallelInterval(_sceneNode.GetAnimation($"double_{color}"),
                    new FuncIntervalAction(() => SetPrice(price))),
                new DelayAction(200));
        }
    }
}
