/*
 * Builds a PaymentPageLppcModel from the current payment page response, resolving option bundles
 * into SKU rewards and then adjusting them. As in the other builders, benefits for every option
 * are queued on one rewards reader transaction and resolved by a single ExecuteAsync. Each
 * resolved group is then amended. The coins amount is overwritten from the bundle item with SKU id
 * 0, a default Boost reward is added when the coins carry the boost flag, and a status points
 * reward computed by the TRS controller from the option cost is added when none exists. Rewards
 * disabled by segmentation are stripped last.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.API.Model.Payments;
using Slots.Common.API.Model.Reward;
using Slots.Common.API.Model.SkuData;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.Managers.TotalRewardSocial;
using Slots.Common.Payments.Model;
using PaymentPageType = Slots.Common.API.Model.Payments.PaymentPageType;
using Slots.Common.PaymentsV2;
using Slots.Common.RewardsCommon;
using Slots.Common.RewardsCommon.SkuModel;
using System.Collections.Generic;
using Core.Utils;


namespace Slots.Common.Payments.Builders
{
  public class SkuRewardsNewPaymentPageBuilder : ISkuRewardsPaymentPageBuilder<Slots.Common.API.Model.Payments.PaymentPage>
  {
    private readonly IRewardsReader _rewardsReader;
    private readonly ITrsController _trsController;
    private readonly IRewardsCleaner _rewardsCleaner;

    public SkuRewardsNewPaymentPageBuilder(
      IRewardsReader rewardsReader,
      ITrsController trsController,
      IRewardsCleaner rewardsCleaner)
    {
      _rewardsReader = rewardsReader;
      _trsController = trsController;
      _rewardsCleaner = rewardsCleaner;
    }

    public async Task<PaymentPageLppcModel> BuildAsync(
      Slots.Common.API.Model.Payments.PaymentPage paymentPage,
      CancellationToken cancellationToken,
      PaymentPageType paymentPageType = PaymentPageType.Unknown)
    {
      PaymentPageLppcModel paymentPageModel = new PaymentPageLppcModel()
      {
        PaymentPageId = paymentPage.PageId,
        Status = paymentPage.Status,
        BackgroundUrl = paymentPage.LocalizedImagesUrls?.NewBackgroundUrl ?? paymentPage.LocalizedImagesUrls?.BackgroundUrl ?? string.Empty,
        AdditionalData = paymentPage.AdditionalData,
        Options = new List<OptionModel>(),
        TrsMultiplier = paymentPage.TierMultiplier
      };
      IRewardsReaderTransaction rewardsReaderTransaction = _rewardsReader.StartTransaction();
      Dictionary<int, List<BenefitInfo>> optionBenefits = new Dictionary<int, List<BenefitInfo>>();
      foreach (Slots.Common.API.Model.Payments.Option option in paymentPage.Options)
      {
        Slots.Common.API.Model.Payments.Option responseOption = option;
        // A missing OldCost becomes 0 through GetValueOrDefault.
        OptionModel optionModel = new OptionModel()
        {
          OptionId = responseOption.OptionId,
          OldCost = responseOption.OldCost.GetValueOrDefault(),
          SrPoints = responseOption.SrPoints,
          TotalRewards = responseOption.TotalRewards,
          CurrencyInfo = new CurrencyInfoBase()
          {
            currencyId = responseOption.CurrencyId,
            cost = responseOption.Cost,
            isDefault = responseOption.DefaultOption,
            optionId = responseOption.OptionId,
            productName = responseOption.MobileProductName,
            pageAttributeId = responseOption.PageAttributeId,
            paymentTypeId = responseOption.PaymentTypeId,
            srPoints = responseOption.SrPoints
          }
        };
        List<BenefitInfo> benefitInfoList = new List<BenefitInfo>();
        foreach (BundleItems<object> bundleItem in responseOption.Bundle.BundleItems)
        {
          SkuId skuId = (SkuId) bundleItem.SkuId;
          benefitInfoList.Add(new BenefitInfo()
          {
            SkuId = skuId,
            SkuData = bundleItem.SkuData
          });
        }
        // A duplicate OptionId makes Add throw, so ids must be unique within the page.
        optionBenefits.Add(responseOption.OptionId, benefitInfoList);
        rewardsReaderTransaction.AttachBenefitsGroup(benefitInfoList);
        paymentPageModel.Options.Add(optionModel);
      }
      // A single execution resolves every group that was queued in the loop above.
      await rewardsReaderTransaction.ExecuteAsync();
      foreach (OptionModel option in paymentPageModel.Options)
      {
        // The key is the same list instance attached in the first pass, found through
        // CurrencyInfo.optionId, which equals OptionId.
        SkuRewards rewardsGroup = rewardsReaderTransaction.GetByKey(optionBenefits[option.CurrencyInfo.optionId]);
        Slots.Common.API.Model.Payments.Option sourceOption = paymentPage.Options.First(x => x.OptionId == option.OptionId);
        // Amending runs before cleaning, so the Boost and SrPoints rewards added here also pass
        // through the segmentation filter.
        AmendCustomSkuData(rewardsGroup, sourceOption, paymentPageModel.TrsMultiplier);
        option.BundleRewards = _rewardsCleaner.RemoveDisabledBySegmentationRewards(rewardsGroup);
      }
      return paymentPageModel;
    }

    private void AmendCustomSkuData(
      SkuRewards skuRewards,
      Slots.Common.API.Model.Payments.Option optionResponse,
      double trsMultiplier)
    {
      // When coins are present, the bundle must hold an item with SKU id 0, or First throws an
      // InvalidOperationException.
      if (skuRewards.ExistingRewards.Contains(SkuId.Coins))
      {
        CoinsSkuData rewardByType = skuRewards.GetRewardByType<CoinsSkuData>(SkuId.Coins);
        // The quantity from the response replaces the amount the rewards reader resolved.
        rewardByType.Amount = optionResponse.Bundle.BundleItems.First(x => x.SkuId == 0).Quantity;
        // Boost is attached only when it is missing, so it is never added twice.
        if (rewardByType.Boost && !skuRewards.ContainsReward(SkuId.Boost))
          skuRewards.AttachReward(SkuId.Boost, BoostRewardSkuData.Default);
      }
      // Status points are computed from this option's cost, whether or not a coins reward exists.
      int statusPointsAmountForPurchase = _trsController.GetStatusPointsAmountForPurchase(optionResponse.Cost);
      // An existing SrPoints reward is left untouched, and a computed amount of 0 or less adds
      // nothing; for example, a cost that yields 50 points with no SrPoints reward attaches one
      // with Value 50.
      if (skuRewards.ContainsReward(SkuId.SrPoints) || statusPointsAmountForPurchase <= 0)
        return;
      // The added reward carries the current TRS status and the page's tier multiplier along with
      // the points.
      skuRewards.AttachReward(SkuId.SrPoints, new SrPointsFakeSkuData()
      {
        Value = statusPointsAmountForPurchase,
        TrsStatus = _trsController.CurrentStatus,
        TrsMultiplier = trsMultiplier
      });
    }
  }
}
