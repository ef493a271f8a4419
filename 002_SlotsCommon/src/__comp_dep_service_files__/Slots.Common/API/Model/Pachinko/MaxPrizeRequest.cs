/*
 * Max prize request naming the play type as a string.
 */
using System.Runtime.Serialization;

namespace Slots.Common.API.Model.Pachinko
{
	public class MaxPrizeRequest
    {
        [DataMember]
        public string playType;
    }
}
