/*
 * Turns a batch payment page response into a PaymentPageLppcModel whose options carry resolved SKU
 * rewards and multiplier data. The work runs in two passes around one rewards reader transaction.
 * The first pass builds each option model and attaches its bundle's benefits as a group. A single
 * ExecuteAsync then resolves every group together, and the second pass reads each group back and
 * adds multipliers taken from the bundle item with SKU id 0. Options are sorted by id at the end.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne.Ext;
using Slots.Common.API.Model.Payments;
using Slots.Common.API.Model.Reward;
using Slots.Common.API.Model.SkuData;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.Payments.Model;
using PaymentPageType = Slots.Common.API.Model.Payments.PaymentPageType;
using Slots.Common.PaymentsV2;
using Slots.Common.RewardsCommon;
using Slots.Common.RewardsCommon.SkuModel;
using System;
using System.Collections.Generic;
using XLog;

namespace Slots.Common.Payments.Builders
{
  public class SkuRewardsBatchPaymentPageBuilder : ISkuRewardsPaymentPageBuilder<BatchPaymentPage>
  {
    private readonly IRewardsReader _rewardsReader;

    public SkuRewardsBatchPaymentPageBuilder(IRewardsReader rewardsReader) => _rewardsReader = rewardsReader;

    public async Task<PaymentPageLppcModel> BuildAsync(
      BatchPaymentPage paymentPage,
      CancellationToken cancellationToken,
      PaymentPageType paymentPageType = PaymentPageType.Unknown)
    {
      // Only NewBackgroundUrl is used, with an empty string when the URL set or that field is
      // null; unlike the other builders, there is no fallback to BackgroundUrl.
      PaymentPageLppcModel paymentPageModel = new PaymentPageLppcModel()
      {
        PaymentPageId = paymentPage.PageId,
        AdditionalData = paymentPage.AdditionalData,
        BackgroundUrl = paymentPage.LocalizedImagesUrls?.NewBackgroundUrl ?? string.Empty,
        Options = new List<OptionModel>(),
        TrsMultiplier = paymentPage.TierMultiplier
      };
      IRewardsReaderTransaction rewardsReaderTransaction = _rewardsReader.StartTransaction();
      Dictionary<int, List<BenefitInfo>> optionBenefits = new Dictionary<int, List<BenefitInfo>>();
      foreach (BatchOption option in paymentPage.Options)
      {
        BatchOption batchOption = option;
        // A missing OldCost becomes 0 through GetValueOrDefault.
        OptionModel optionModel = new OptionModel()
        {
          OptionId = batchOption.OptionId,
          OldCost = batchOption.OldCost.GetValueOrDefault(),
          SrPoints = batchOption.SrPoints,
          TotalRewards = batchOption.TotalRewards,
          CurrencyInfo = new CurrencyInfoBase()
          {
            currencyId = batchOption.CurrencyId,
            cost = batchOption.Cost,
            isDefault = batchOption.DefaultOption,
            optionId = batchOption.OptionId,
            productName = batchOption.MobileProductName,
            pageAttributeId = batchOption.PageAttributeId,
            paymentTypeId = batchOption.PaymentTypeId,
            srPoints = batchOption.SrPoints
          }
        };
        List<BenefitInfo> benefitInfoList = new List<BenefitInfo>();
        foreach (BatchBundleItemState batchBundleItemState in batchOption.Bundle)
        {
          // Benefits come from each bundle item's LatestSkuState, both for the SKU id and for the
          // SKU data.
          SkuId skuId = (SkuId) batchBundleItemState.LatestSkuState.SkuId;
          benefitInfoList.Add(new BenefitInfo()
          {
            SkuId = skuId,
            SkuData = batchBundleItemState.LatestSkuState.Data
          });
        }
        // Dictionary.Add throws if two options share an OptionId, so option ids must be unique
        // within a page.
        optionBenefits.Add(batchOption.OptionId, benefitInfoList);
        // Groups are only queued here, and their rewards are not available until ExecuteAsync has
        // run.
        rewardsReaderTransaction.AttachBenefitsGroup(benefitInfoList);
        paymentPageModel.Options.Add(optionModel);
      }
      // One execution resolves every attached group, so every option has to be queued before this
      // call.
      await rewardsReaderTransaction.ExecuteAsync();
      foreach (OptionModel option in paymentPageModel.Options)
      {
        // The lookup key is the same list instance that was attached in the first pass, found
        // through CurrencyInfo.optionId, which was set equal to OptionId.
        SkuRewards rewardsGroup = rewardsReaderTransaction.GetByKey(optionBenefits[option.CurrencyInfo.optionId]);
        // First cannot fail here, because every option model was built from this same Options
        // list.
        BatchOption optionResponse = paymentPage.Options.First(x => x.OptionId == option.OptionId);
        IList<SkuMultiplier> multipliers = GetMultipliers(optionResponse);
        option.BundleRewards = rewardsGroup;
        option.SkuMultipliers = multipliers;
      }
      // Sorting comes after the rewards are filled in, so the returned order is ascending OptionId
      // whatever the response order was; for example, ids 3, 1, 2 come back as 1, 2, 3.
      paymentPageModel.Options = paymentPageModel.Options.OrderBy(x => x.OptionId).ToList();
      return paymentPageModel;
    }

    private IList<SkuMultiplier> GetMultipliers(BatchOption optionResponse)
    {
      // Multipliers are read only from the bundle item whose latest SKU id is 0; if there is no
      // such item, or it has no multiplier list, the option gets an empty list.
      BatchBundleItem batchBundleItem = optionResponse.Bundle.FirstOrDefault<BatchBundleItemState>(i => i.LatestSkuState.SkuId == 0)?.LatestSkuState;
      List<BatchMultiplierData> source = batchBundleItem?.MultiplierResponse?.MultiplierResponse;
      if (source.IsNullOrEmpty())
        return new List<SkuMultiplier>();
      return new List<SkuMultiplier>()
      {
        new SkuMultiplier()
        {
          // A single SkuMultiplier is produced, holding that item's SKU id, its amount before
          // discount and each multiplier name and value in response order.
          SkuId = (SkuId) batchBundleItem.SkuId,
          AmountWithoutDiscount = batchBundleItem.AmountWithoutDiscount,
          Multipliers = source.Select(multiplierData => new SkuMultiplierData()
          {
            MultiplierName = multiplierData.MultiplierName,
            MultiplierValue = multiplierData.MultiplierValue
          }).ToList()
        }
      };
    }
  }
}
