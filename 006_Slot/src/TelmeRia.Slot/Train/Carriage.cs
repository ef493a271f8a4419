using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot
{
    /// <summary>The view of one prize type on a carriage: its node and the text of its reward.</summary>
    public class WheelPrizeView
    {
        public WheelPrizeView(PrizeType type, AbstractNode node, AbstractTextRendererNode text)
        {
            Type = type;
            Node = node;
            Text = text;
        }

        public PrizeType Type { get; }
        public AbstractNode Node { get; }
        public AbstractTextRendererNode Text { get; }
    }

    /// <summary>
    /// A carriage of the train: its node, moved along Y, and the views of the prize types; it shows the view of the
    /// prize it carries with its reward (coins: the prize's value times the total bet; others: the value).
    /// </summary>
    public class Carriage : ICarriage
    {
        protected readonly AbstractNode _car;
        protected readonly IReadOnlyList<WheelPrizeView> _prizeView;
        protected long _totalBet;

        public Carriage(AbstractNode car, IReadOnlyList<WheelPrizeView> prizeView)
        {
            _car = car;
            _prizeView = prizeView;
        }

        public float PositionY
        {
            get => _car.TransformModel.PositionY;
            set => _car.TransformModel.PositionY = value;
        }

        public void SetTotalBet(long totalBet) => _totalBet = totalBet;

        public void SetWin(WheelPrize prize)
        {
            foreach (var view in _prizeView)
            {
                view.Node.Visible = view.Type == prize.Type;
            }

            var shown = _prizeView.FirstOrDefault(v => v.Type == prize.Type);
            if (shown?.Text != null)
            {
                shown.Text.TextRenderer.Text = FormatReward(prize);
            }
        }

        public virtual string FormatReward(WheelPrize prize)
        {
            return prize.Type == PrizeType.COIN
                ? (prize.Value * _totalBet).ToCommaSeparatedString()
                : prize.Value.ToCommaSeparatedString();
        }
    }

    /// <summary>The train's head: its node, which plays its start when the train sets off.</summary>
    public class CarriageHead : IHeadCarriage
    {
        private readonly AbstractNode _head;

        public CarriageHead(AbstractNode head)
        {
            _head = head;
        }

        public float PositionY
        {
            get => _head.TransformModel.PositionY;
            set => _head.TransformModel.PositionY = value;
        }

        public void SetWin(WheelPrize prize)
        {
        }

        public void Start() => _head.PostStateMachineEvent("start");
    }
}
