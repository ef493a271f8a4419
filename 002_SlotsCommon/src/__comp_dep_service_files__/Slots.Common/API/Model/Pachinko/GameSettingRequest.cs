/*
 * Setting request holding one rePlay flag.
 */
using System.Runtime.Serialization;

namespace Slots.Common.API.Model.Pachinko
{
	public class GameSettingRequest
	{
		[DataMember]
		public bool rePlay;
	}
}
