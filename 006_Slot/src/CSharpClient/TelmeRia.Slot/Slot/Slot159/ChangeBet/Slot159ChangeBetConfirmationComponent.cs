/*
 * Gates bet changes on the pending coin prize. It keeps the prize from PrizeChanged messages and
 * resets it to zero on Collect. The confirmation popup is asked for only while that prize can be
 * collected. After the base bet change it sends a ChangeBet message with the old and new bet ids,
 * which the collect component uses to collect under the old bet.
 */
using System;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot159.Collect;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Components.ChangeBet;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot159.ChangeBet
{
	class Slot159ChangeBetConfirmationComponent : 
		global::TelmeRia.Slot.Components.ChangeBet.ChangeBetConfirmationComponent,
		IListener<Slot159Events.PrizeChanged>, IListener<Slot159Events.Collect>
	{
		/// <summary>
		/// The last prize reported by PrizeChanged. It is zeroed on Collect, so a collected pot no
		/// longer triggers the popup.
		/// </summary>
		private long _prize;
		
		protected override bool IsNeedShowPopup => TelmeRia.Slot.Slot.Slot159.Slot159Helper.CanCollectPrize(_prize);

		public Slot159ChangeBetConfirmationComponent(
			FooterComponent footerComponent, 
			IFaceliftFeatureChecker faceliftFeatureChecker, 
			IGameSession gameSession, 
			IEventAggregator eventAggregator, 
			IStageHolder stageHolder) 
			: base(footerComponent, faceliftFeatureChecker, gameSession, eventAggregator, stageHolder) 
		{
		}

		public void Handle(Slot159Events.PrizeChanged message)
		{
			_prize = message.Prize;
		}
		
		public void Handle(Slot159Events.Collect message)
		{
			_prize = 0;
		}
		
		protected override bool IsBetValid()
		{
			// A bet is valid when the balance covers a spin, or when no prize is pending. For
			// example, a prize of 0 passes even with a low balance.
			return GameFeatureManager.IsBalanceEnoughForSpin() || _prize == 0;
		}

		protected override void PerformBetChange(Action changeBetAction, int currentBetId)
		{
			base.PerformBetChange(changeBetAction, currentBetId);
			
			// This is read after the base call and sent as the new id, with currentBetId as the
			// old id.
			var betId = GameFeatureManager.BetId;
			
			var message = new TelmeRia.Slot.Slot.Slot159.Collect.Slot159Events.ChangeBet(currentBetId, betId);
			EventAggregator.SendMessage(message);
		}
	}
}
