/*
 * Request and response bodies for buying a personal offer. PurchaseOfferAsync in LobbyApi fills
 * most request fields. The language defaults to "en", and carrier, android_id and o_uid are left
 * unset there. The response returns a tran_id.
 */
using Slots.Common.API.Model.PersonalOffer;

namespace Slots.Common.API.Model.PersonalOffer
{
	public class PurchaseOfferRequestJson : AuthenticatedRequestOld
	{
 		public int    purchase_type;
		public string transaction_token;

		public string receipt_data;
		public string product_id;
		public byte   transaction_source_type_id;

		public int    in_app_message_id;
		public int    platform_type_id;
		public string udid;
		public long   offer_id;
		public int    device_id;
		public int    tz;
		public string os;
		public string device;
		public string ver;
		public string language = "en";
		public string carrier;
		public int    client_type_id;
		public string user_sn_id;
		public string guid;
		public string android_id;
		public string o_uid;
	}

	public class PurchaseOfferResponseJson
	{
		public long tran_id;
	}
}
