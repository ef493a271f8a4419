/*
 * Bonus action request made of an action string, a cheat string and an int choice, all marked as
 * data members.
 */
using System.Runtime.Serialization;

namespace Slots.Common.API.Model.Machine
{
	[DataContract]
	public class BonusActionRequest
	{
		[DataMember]
		public string action {
			get;
			set;
		}

		[DataMember]
		public string cheat {
			get;
			set;
		}

		[DataMember]
		public int choice {
			get;
			set;
		}
	}
}
