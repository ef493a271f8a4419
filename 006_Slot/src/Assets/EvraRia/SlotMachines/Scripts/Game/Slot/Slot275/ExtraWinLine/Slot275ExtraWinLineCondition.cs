/*
 * Satisfied when the current response has a paying win line at index 0, is a scatter, or shows any
 * out-of-line icon; the previous response is ignored.
 */
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Slot.Slot275.Config;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot275.ExtraWinLine
{
  public class Slot275ExtraWinLineCondition<TResponse> : IResponseCondition<TResponse> where TResponse : SpinResponse
  {
    private readonly Slot275IconsConfig _config;

    public Slot275ExtraWinLineCondition(Slot275IconsConfig config)
    {
      _config = config;
    }

    public bool IsSatisfied(TResponse current, TResponse previous)
    {
      // Uses the same paying-line-zero test as GetExtraLineIcons in the controller.
      var isExtraLine = current.WinLines.Any(x => x.LineIndex == 0 && x.WinAmount > 0);
      return (isExtraLine || current.IsScatter ||
              !current.FindIcons(_config.OutOfLineIconId).IsNullOrEmpty());
    }
  }
}
