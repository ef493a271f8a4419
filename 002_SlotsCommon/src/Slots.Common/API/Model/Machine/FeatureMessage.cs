/*
 * Feature trigger data held as public fields. Because values is List<object>, the types of its
 * items are not fixed here.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Slots.Common.API.Model.Machine
{
	[DataContract]
	public class FeatureMessage
	{
		[DataMember]
		public int triggerId;

		[DataMember]
		public List<object> values;

		[DataMember]
		public string triggerType;

		[DataMember]
		public int winType;
	}
}
