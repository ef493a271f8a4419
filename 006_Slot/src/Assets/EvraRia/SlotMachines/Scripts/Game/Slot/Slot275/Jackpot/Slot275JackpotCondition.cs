using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot275.Config;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot275.Jackpot
{
  /// <summary>
  /// A jackpot is won: one of the jackpot icons stands on the reels of the current spin.
  /// </summary>
  public class Slot275JackpotCondition<TResponse> : IResponseCondition<TResponse> where TResponse : SpinResponse
  {
    private readonly Slot275IconsConfig _config;

    public Slot275JackpotCondition(Slot275IconsConfig config)
    {
      _config = config;
    }

    public bool IsSatisfied(TResponse current, TResponse previous)
    {
      return current != null && !current.FindIcons(_config.JackpotIcons).IsNullOrEmpty();
    }
  }
}
