/*
 * Holds per-slot fast-spin settings keyed by slot id and returns them, falling back to a built-in
 * configuration for any id it does not hold.
 */
using System.Collections.Generic;
using Slots.Common.FastSpin.Configuration;

namespace TelmeRia.Slot.Slot.Slot390.FastSpin
{
  public class Slot390FastSpinConfigurationProvider : IFastSpinConfigurationProvider
  {
    public void SetConfiguration(IDictionary<int, FastSpinConfiguration> configuration)
    {
      _configuration = configuration;
    }

    public FastSpinConfiguration GetFastSpinConfig(int slotId)
    {
      // An unknown id gets a new object on each call, with speed multiplier 4, win box duration
      // 250 and idle interval 3000.
      if (!_configuration.TryGetValue(slotId, out FastSpinConfiguration config))
      {
        return new FastSpinConfiguration
        {
          SpinSpeedMultiplier = 4,
          WinBoxDisplayDuration = 250,
          IdleAnimationInterval = 3000
        };
      }

      return config;
    }

    /// <summary>
    /// Starts empty, so until SetConfiguration runs every slot id gets the fallback.
    /// </summary>
    private IDictionary<int, FastSpinConfiguration> _configuration = new Dictionary<int, FastSpinConfiguration>();
  }
}
