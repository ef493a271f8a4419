/*
 * Collect request that adds pageId; the inherited choice is also a data member and is serialized
 * with it.
 */
using System.Runtime.Serialization;

namespace Slots.Common.API.Model.Machine
{
	[DataContract]
	public class CollectOnPageRequest : CollectRequest
	{
		[DataMember]
		public int pageId {
			get;
			set;
		}
	}
}
