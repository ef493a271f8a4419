/*
 * Records a user action in the Mgap game under "mgap_game_user_action", with eight values covering
 * the funnel, game id, action, original transaction, multiplier and coin amounts. Each object
 * argument is converted with the invariant culture, and a null leaves the field null instead of
 * the empty string Convert.ToString would return. The layout matches the Mgap2 game event field
 * for field.
 */
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class MgapGameUserActionEvent : global::EventStreaming.ESEventBase
	{
		public string tran_funnel_id;
		public string mgap_id;
		public string user_action;
		public string orig_tran_id;
		public string winning_multiplier;
		public string orig_transaction_coins;
		public string win_total_coins_amount;
		public string mgap_cost;
		
		
		
		public MgapGameUserActionEvent(
			object tranFunnelId, 
			object mgapId, 
			object userAction, 
			object origTranId, 
			object winningMultiplier, 
			object origTransactionCoins, 
			object winTotalCoinsAmount, 
			object mgapCost) 
		: base("mgap_game_user_action")
		{
			tran_funnel_id = tranFunnelId != null ? System.Convert.ToString(tranFunnelId, CultureInfo.InvariantCulture) : null;
			mgap_id = mgapId != null ? System.Convert.ToString(mgapId, CultureInfo.InvariantCulture) : null;
			user_action = userAction != null ? System.Convert.ToString(userAction, CultureInfo.InvariantCulture) : null;
			orig_tran_id = origTranId != null ? System.Convert.ToString(origTranId, CultureInfo.InvariantCulture) : null;
			winning_multiplier = winningMultiplier != null ? System.Convert.ToString(winningMultiplier, CultureInfo.InvariantCulture) : null;
			// A coin count passed as the long 1500000 is stored as "1500000", with no group
			// separators.
			orig_transaction_coins = origTransactionCoins != null ? System.Convert.ToString(origTransactionCoins, CultureInfo.InvariantCulture) : null;
			win_total_coins_amount = winTotalCoinsAmount != null ? System.Convert.ToString(winTotalCoinsAmount, CultureInfo.InvariantCulture) : null;
			mgap_cost = mgapCost != null ? System.Convert.ToString(mgapCost, CultureInfo.InvariantCulture) : null;
		}
	}
}
