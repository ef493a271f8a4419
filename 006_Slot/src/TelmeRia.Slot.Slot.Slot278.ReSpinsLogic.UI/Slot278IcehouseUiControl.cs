/*
 * Icehouse control used during the falling animation. It shows a prize's shortened value and sets
 * its state from the prize's jackpot.
 */
using TelmeRia.Slot.Slot.Slot278.ReSpinsLogic.Controllers;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Slots.Common.Utils;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot278.ReSpinsLogic.UI
{
    [SlotResource("slot/prize_grid/icehouse.object")]
    [NotUniquePerMoment(18)]
    internal class Slot278IcehouseUiControl : UiControl
    {
        private const string CoinTextId = "coin_txt";

        private ControlNode _root;
        private TextRendererNode _text;
        /// <summary>
        /// Jackpot indexes 0 to 3 select a named state. A negative index means a plain number. Any
        /// index above 3 makes the lookup throw.
        /// </summary>
        private readonly IDictionary<int, string> _jackpots = new Dictionary<int, string>
        {
            {0, "mini"},
            {1, "minor"},
            {2, "major"},
            {3, "mega"},
        };

        public Slot278IcehouseUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _root = (ControlNode)_sceneObject;
            _text = _root.FindById<TextRendererNode>(CoinTextId);
        }

        public void Show(PrizeGridItemData prize)
        {
            // For example, Jackpot 2 posts icon_major, and Jackpot -1 posts icon_num.
            var jackpot = prize.Jackpot >= 0 ? _jackpots[prize.Jackpot] : "num";
            _text.TextLineRenderer.Text = prize.Value.ToShortenedStringEx();
            _root.PostStateMachineEvent($"icon_{jackpot}");
        }

        public void Hide()
        {
            // Returns to the default state and leaves the text unchanged.
            _root.PostStateMachineEvent("default");
        }
    }
}
