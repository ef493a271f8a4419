/*
 * Builds a PaymentPageLppcModel from a legacy generic payment page response and resolves each
 * option's bundle into SKU rewards through one rewards reader transaction. The first pass creates
 * the option models and queues each bundle's benefits, built from the items' original SKU data, as
 * a group. ExecuteAsync resolves all groups at once, and a second pass attaches each resolved
 * group to its option. No multipliers, status, TRS multiplier or sorting are applied, so options
 * stay in response order.
 */
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Slots.Common.API.Model.Payments;
using Slots.Common.API.Model.Reward;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.Payments.Model;
using PaymentPageType = Slots.Common.API.Model.Payments.PaymentPageType;
using Slots.Common.PaymentsV2;
using Slots.Common.RewardsCommon;
using Slots.Common.RewardsCommon.SkuModel;
using System.Collections.Generic;

namespace Slots.Common.Payments.Builders
{
  public class SkuRewardsLegacyPaymentPageBuilder : ISkuRewardsPaymentPageBuilder<API.Model.Payments.PaymentPage<object>>
  {
    private readonly IRewardsReader _rewardsReader;

    public SkuRewardsLegacyPaymentPageBuilder(IRewardsReader rewardsReader) => _rewardsReader = rewardsReader;

    public async Task<PaymentPageLppcModel> BuildAsync(
      API.Model.Payments.PaymentPage<object> paymentPage,
      CancellationToken cancellationToken,
      PaymentPageType paymentPageType = PaymentPageType.Unknown)
    {
      // The background prefers NewBackgroundUrl, falls back to BackgroundUrl and ends with an
      // empty string when both are null.
      PaymentPageLppcModel paymentPageModel = new PaymentPageLppcModel()
      {
        PaymentPageId = paymentPage.PageId,
        AdditionalData = paymentPage.PaymentAdditionalData,
        BackgroundUrl = paymentPage.LocalizedImagesUrls?.NewBackgroundUrl ?? paymentPage.LocalizedImagesUrls?.BackgroundUrl ?? string.Empty,
        Options = new List<OptionModel>()
      };
      IRewardsReaderTransaction rewardsReaderTransaction = _rewardsReader.StartTransaction();
      Dictionary<int, List<BenefitInfo>> optionBenefits = new Dictionary<int, List<BenefitInfo>>();
      foreach (Slots.Common.API.Model.Payments.Option<object> option in paymentPage.Options)
      {
        Slots.Common.API.Model.Payments.Option<object> responseOption = option;
        // OldCost is copied straight across, without the GetValueOrDefault that the other two
        // builders apply.
        OptionModel optionModel = new OptionModel()
        {
          OptionId = responseOption.OptionId,
          OldCost = responseOption.OldCost,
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
          // The rewards reader is fed OriginalSkuData, not the SkuData field that the new builder
          // uses.
          SkuId skuId = (SkuId) bundleItem.SkuId;
          benefitInfoList.Add(new BenefitInfo()
          {
            SkuId = skuId,
            SkuData = bundleItem.OriginalSkuData
          });
        }
        // A duplicate OptionId makes Add throw, which ends the build.
        optionBenefits.Add(responseOption.OptionId, benefitInfoList);
        rewardsReaderTransaction.AttachBenefitsGroup(benefitInfoList);
        paymentPageModel.Options.Add(optionModel);
      }
      // Every option's group has to be attached before this single execution, because groups
      // attached afterwards would not be resolved by it.
      await rewardsReaderTransaction.ExecuteAsync();
      foreach (OptionModel option in paymentPageModel.Options)
      {
        // The list instance stored under the option's id is the key that finds its resolved group.
        SkuRewards rewardsGroup = rewardsReaderTransaction.GetByKey(optionBenefits[option.CurrencyInfo.optionId]);
        option.BundleRewards = rewardsGroup;
      }
      return paymentPageModel;
    }
  }
}
