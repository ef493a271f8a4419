/*
 * Card-package info for three sources, each keyed by its own id: master packages by PackageId,
 * offers by OfferId and payment pages by PageAttributeId. All three extend CardPackageInfo. Each
 * request sends its ids as one string field, and each response wraps a list of the matching
 * subtype. Master packages add a per-type breakdown through MasterCardType.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Collectibles.CardPackages
{
    public class CardPackageInfo
    {
        public int Rareness { get; set; }
        public int PotentialRareness { get; set; }
        public int Count { get; set; }
        public int TotalCount { get; set; }
        public CardPackageTypeInfo TypeInfo { get; set; }
    }

    public class CardPackageTypeInfo
    {
        public int TypeId { get; set; }
        public string Name { get; set; }
        public string IconUrl { get; set; }
    }

    public class MasterCardPackageInfo : CardPackageInfo
    {
        public int PackageId { get; set; }
        public List<MasterCardType> CardTypes { get; set; }
    }

    public class MasterCardPackageInfoRequest
    {
        /// <summary>
        /// A single string rather than an array, so several ids must be joined into it before
        /// sending.
        /// </summary>
        public string package_ids;
    }

    public class MasterCardPackageInfoResponse
    {
        public List<MasterCardPackageInfo> Info { get; set; }
    }

    public class MasterCardType
    {
        public string TypeName { get; set; }
        public int Rareness { get; set; }
        public int Count { get; set; }
        public int TotalCount { get; set; }
    }

    public class OfferCardPackageInfo : CardPackageInfo
    {
        public int OfferId { get; set; }
    }

    public class OfferCardPackageInfoRequest
    {
        public string offer_ids;
    }

    public class OfferCardPackageInfoResponse
    {
        public List<OfferCardPackageInfo> Info { get; set; }
    }

    public class PaymentCardPackageInfo : CardPackageInfo
    {
        public int PageAttributeId { get; set; }
    }

    public class PaymentCardPackageInfoRequest
    {
        public string page_attribute_ids;
    }

    public class PaymentCardPackageInfoResponse
    {
        public List<PaymentCardPackageInfo> Info { get; set; }
    }
}
