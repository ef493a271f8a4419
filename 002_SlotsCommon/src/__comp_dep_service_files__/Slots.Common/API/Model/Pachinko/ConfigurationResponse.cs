/*
 * Game setup: availability, play type, the list of tubes, the jackpot and a first-play flag.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Pachinko
{
	public class ConfigurationResponse
	{
		public bool GameAvailable { get; set; }
		public PlayType Type { get; set; }
		public IEnumerable<TubeInfoResponse> Tubes { get; set; }
		public long Jackpot { get; set; }
		public bool FirstPlay { get; set; }
	}
}
