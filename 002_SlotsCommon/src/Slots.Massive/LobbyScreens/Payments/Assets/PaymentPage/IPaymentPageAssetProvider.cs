using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Slots.Common.Payments.Model;

namespace Slots.Common.Payments.Assets.PaymentPage
{
	public interface IPaymentPageAssetProvider : IDisposable
	{
		/// <summary>
		/// Loads Background Image for a Payment Page
		/// </summary>
		/// <param name="paymentPage">Payment Page Model</param>
		/// <param name="holder"> node, where the images will be loaded</param>
		/// <param name="token"></param>
		/// <exception cref="System.ArgumentNullException"> If at least one parameter is null</exception>
		Task LoadBackgroundImageAsync(PaymentPageLppcModel paymentPage, ContainerNode holder, CancellationToken token);
	}
}
