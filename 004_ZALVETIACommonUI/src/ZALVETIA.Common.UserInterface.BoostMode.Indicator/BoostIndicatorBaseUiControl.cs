using System.Collections.Generic;
using Monosyne.Scene.V3;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UserInterface.BoostMode.Indicator
{
    /// <summary>
    /// The boost mode indicator that an offer option shows: it appears, turns from one boost to another and hides;
    /// its texts show the boost multiplier.
    /// </summary>
    public abstract class BoostIndicatorBaseUiControl : UiControl
    {
        protected abstract IReadOnlyCollection<BitmapTextNode> MultiplierTextCollection { get; }

        protected BoostIndicatorBaseUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public abstract void Show();

        public abstract void Hide();

        public abstract void Transition();
    }
}
