/*
 * Plain settable data for one personal offer, holding prices, coin amounts, the discount, a stamp
 * flag, rewards and button texts, with no validation. The single-option control reads it to fill
 * its scene.
 */
using System;
using Slots.Common.RewardsCommon.SkuModel;

namespace ZALVETIA.Common.UI.UserInterface.PersonalOffers.Model
{
    /// <summary>
    /// Model for defining general PersonalOfferTemplateModel
    /// </summary>
    public class PersonalOfferTemplateModel
    {
        /// <summary>
        /// A value of zero makes the single-option control show the free-offer text instead of a
        /// price.
        /// </summary>
        public double                       Price                  { get; set; }
        /// <summary>
        /// Shown as the struck-out WAS price only when it is non-zero and differs from Price.
        /// </summary>
        public double                       PriceBefore            { get; set; }
        public DateTime?                    EndDate                { get; set; }
        public long                         WinCoinsAmount         { get; set; }
        public long                         CoinsAmountBefore      { get; set; }
        public double                       CoinsDiscountPercentage{ get; set; }
        public bool                         HasStamp               { get; set; }
        public SkuRewards                   SkuRewards             { get; set; }
        public string                       BackgroundUrl          { get; set; }
        public string                       BuyButtonText          { get; set; }
        public string                       FreeButtonText         { get; set; }
    }
}
