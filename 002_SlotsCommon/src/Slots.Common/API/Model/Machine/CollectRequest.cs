/*
 * Collect request carrying one int choice; it is the base class of CollectOnPageRequest.
 */
using System.Runtime.Serialization;

namespace Slots.Common.API.Model.Machine
{
	[DataContract]
	public class CollectRequest
	{
		[DataMember]
		public int choice {
			get;
			set;
		}
	}
}
