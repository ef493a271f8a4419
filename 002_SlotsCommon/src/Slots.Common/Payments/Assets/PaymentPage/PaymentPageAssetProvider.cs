/*
 * Loads a payment page's background image into a scene container node. The URL comes from the
 * dynamic assets service, keyed by the page id, when the PSF services feature is on, and from the
 * page model's BackgroundUrl when it is off. An empty URL is logged as a warning and no image is
 * loaded. Cancellation is logged and swallowed, while other exceptions propagate to the caller.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.Images;
using Monosyne.Scene.V3;
using Slots.Common.API;
using Slots.Common.FeatureChecker;
using Slots.Common.Payments.Model;
using Core.Utils;
using Slots.Common.Helpers;
using XLog;

namespace Slots.Common.Payments.Assets.PaymentPage
{
  public class PaymentPageAssetProvider : IPaymentPageAssetProvider, IDisposable
  {
    private static readonly Logger Log = LogManager.Default.GetLogger("PaymentPageAssetProvider", null);
    private readonly ILoadImageHelperV2 _loadImageHelperV2;
    private readonly IDynamicAssetsService _dynamicAssetsService;
    private readonly IFeaturesChecker _featuresChecker;

    public PaymentPageAssetProvider(
      ILoadImageHelperV2 loadImageHelperV2,
      IDynamicAssetsService dynamicAssetsService,
      IFeaturesChecker featuresChecker)
    {
      _loadImageHelperV2 = loadImageHelperV2;
      _dynamicAssetsService = dynamicAssetsService;
      _featuresChecker = featuresChecker;
    }

    public async Task LoadBackgroundImageAsync(
      PaymentPageLppcModel paymentPage,
      ContainerNode holder,
      CancellationToken token)
    {
      try
      {
        PaymentPageAssetProvider.Log.Info(string.Format("Getting bg for payment page: {0}", paymentPage.PaymentPageId));
        string bgUrl = string.Empty;
        // With the feature on, page id 12 is looked up as the asset PaymentPage_12 with the field
        // backgroundUrl; with it off, the model's stored URL is used as is.
        bgUrl = _featuresChecker.IsEnabled(FeatureType.RewardsModulePaymentsUsePSFServices) ? await _dynamicAssetsService.GetTextAssetWithCache(string.Format("PaymentPage_{0}", paymentPage.PaymentPageId), "backgroundUrl", token).WithCancellation(token) : paymentPage.BackgroundUrl;
        if (string.IsNullOrEmpty(bgUrl))
        {
          PaymentPageAssetProvider.Log.Warn(string.Format("Unable to receive bg url for payment page: {0}", paymentPage.PaymentPageId));
        }
        else
        {
          await _loadImageHelperV2.LoadImageAsync(holder, bgUrl, token, true);
        }
      }
      catch (OperationCanceledException)
      {
        // Only cancellation is caught, and the method then completes normally, so the caller
        // cannot tell a cancelled load from a finished one.
        PaymentPageAssetProvider.Log.Warn(string.Format("Background image loading for payment page :{0} were terminated due to token cancellation.", paymentPage.PaymentPageId));
      }
    }

    /// <summary>
    /// Disposing this provider also disposes the injected image helper.
    /// </summary>
    public void Dispose() => _loadImageHelperV2.Dispose();
  }
}
