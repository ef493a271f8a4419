/*
 * Request whose only field, the link id, is filled by the constructor.
 */
namespace Slots.Common.API.Model.Dynamo
{
	public class DynamoIdentifyRequest
	{
		public string d10x_link_id;

		public DynamoIdentifyRequest(string linkId)
		{
			this.d10x_link_id = linkId;
		}
	}
			 

}
