/*
 * Declares a strategy that turns a US-dollar price, given as a double, into display text.
 */
namespace Slots.Common.Managers.CurrencyRendering
{
	public interface ICurrencyRenderingStrategy
	{
		string RenderPrice(double usdPrice);
	}
}
