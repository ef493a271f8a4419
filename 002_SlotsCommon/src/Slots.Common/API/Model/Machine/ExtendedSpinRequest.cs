/*
 * Spin request wrapper that pairs the base SpinRequest with extra data typed only by the
 * IExtendedSpinData interface.
 */
using System.Runtime.Serialization;

namespace Slots.Common.API.Model.Machine
{
	[DataContract]
	public class ExtendedSpinRequest
	{
		[DataMember]
		public SpinRequest requestVideoslot {
			get;
			set;
		}

		[DataMember]
		public IExtendedSpinData videoslotGameRequestData {
			get;
			set;
		}
	}
}
