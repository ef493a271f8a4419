/*
 * Multiplier footer view that uses "x" as the multiplier symbol. After the base add-points action,
 * it counts the win text down to zero. It can also end and stop its running action on request.
 */
using TelmeRia.Slot.Footer;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using Monosyne.Ext;
using static Monosyne.Utils.MathHelper;

namespace TelmeRia.Slot.Slot.Slot78
{
	public class Slot78FooterWithMultiplierView : FooterWithMultiplierView
	{
		protected override string MultiplierSymbol => "x";

		public Slot78FooterWithMultiplierView(AbstractNode footerNode)
			: base(footerNode)
		{
		}

		protected override AbstractIntervalAction BuildAddPointsAction(long value)
		{
			// After the base action, interpolates from _win down to 0 over 1000 units of duration.
			// Each step writes the value to the win text with comma separators.
			InterpolateIntervalAction<long> other = new InterpolateIntervalAction<long>().WithParameters(1000f, _win, 0L, (long x1, long x2, float amount) => LinearInterpolation(x1, x2, amount));
			other.ValueChange += delegate(long v)
			{
				_winText.TextLineRenderer.Text = v.ToCommaSeparatedString();
			};
			return new SequenceInterval(base.BuildAddPointsAction(value), other);
		}

		public void StopActionActivator()
		{
			// Does nothing when there is no activator or no current action. Otherwise it ends the
			// action and then stops it.
			if (_actionActivator != null && _actionActivator.Action != null)
			{
				_actionActivator.End();
				_actionActivator.Stop();
			}
		}
	}
}
