/*
 * Declares a single awaitable call that opens payment flow settings.
 */
using System.Threading.Tasks;

namespace Slots.Common.Payments.Abstract
{
	public interface IPaymentFlowSettings
	{
		Task OpenSettingsAsync();
	}
}
