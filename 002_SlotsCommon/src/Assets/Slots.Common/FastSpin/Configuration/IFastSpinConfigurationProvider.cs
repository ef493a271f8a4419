/*
 * Holds fast-spin settings keyed by slot id: one call sets the whole dictionary, and another
 * returns one slot's configuration.
 */
using System.Collections.Generic;

namespace Slots.Common.FastSpin.Configuration
{
	public interface IFastSpinConfigurationProvider
	{
		void SetConfiguration(IDictionary<int, FastSpinConfiguration> configuration);

		FastSpinConfiguration GetFastSpinConfig(int slotId);
	}
}
