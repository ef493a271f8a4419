/*
 * Mutable data for one palace room item. It holds the item's ids, level, asset URLs, placement on
 * the room grid, price and currency, plus older payment-page fields kept for compatibility. The
 * leaves and masks amounts are not stored; they are read from Rewards each time.
 */
using System;
using Slots.Common.API.Model.Palace;
using Slots.Common.API.Model.VirtualCurrency;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.PaymentsV2;
using Slots.Common.RewardsCommon.SkuModel;

namespace ZALVETIA.Common.UI.Model.Palace
{
	public class PalaceRoomItemData
	{
		/// <summary>
		/// Only code in the same assembly can set the item type, while every other field is public
		/// to write.
		/// </summary>
		public PalaceRoomItemType ItemType { get; internal set; }
		public int SpecialItemBoxType { get; set; }
		public int ItemId { get; set; }
		public int ParentId { get; set; }
		public long GroupId { get; set; }
		public int RoomId { get; set; }
		public int Level { get; set; }
		public string RoomAssetAssetUrl { get; set; }
		public string PaymentPageAssetUrl { get; set; }
		public int PositionX { get; set; }
		public int PositionY { get; set; }
		public int LayerNumber { get; set; }

		[Obsolete("This will be deprecated when fully migated to VCS")]
		public long LeavesRewardFromPP { get; set; }

		[Obsolete("This will be deprecated when fully migated to VCS")]
		public CurrencyInfoBase CurrencyInfo { get; set; }

		[Obsolete("This will be deprecated when fully migated to VCS")]
		public int PaymentPageId { get; set; }

		[Obsolete("This will be deprecated when fully migated to VCS")]
		public int PaymentPageType { get; set; }

		public VirtualCurrencyType CurrencyType { get; set; }
		public double Price { get; set; }
		public SkuRewards Rewards { get; set; }

		/// <summary>
		/// When Rewards is null the value is 0. Otherwise the SKU value is cast to long, which
		/// drops the fraction: a value of 12.7 gives 12.
		/// </summary>
		public long LeavesReward => (long)(Rewards?.GetValueExt(SkuId.PalaceLeaves) ?? 0d);

		/// <summary>
		/// Works the same way as LeavesReward, but for the PalaceMasks SKU.
		/// </summary>
		public long MasksReward => (long)(Rewards?.GetValueExt(SkuId.PalaceMasks) ?? 0d);
	}
}
