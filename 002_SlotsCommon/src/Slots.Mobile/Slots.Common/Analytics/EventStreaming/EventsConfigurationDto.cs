/*
 * Plain data shape for the configuration: endpoint, version, base percent, base field template and
 * per-event field templates.
 */
using System.Collections.Generic;

namespace Slots.Common.Analytics.EventStreaming
{
	public class EventsConfigurationDto
	{
		public string base_url { get; set; }
		public string version { get; set; }
		public int base_percent = 0;

		public Dictionary<string, string> base_info { get; set; }

		public Dictionary<string, Dictionary<string, string>> events { get; set; }
	}
}
