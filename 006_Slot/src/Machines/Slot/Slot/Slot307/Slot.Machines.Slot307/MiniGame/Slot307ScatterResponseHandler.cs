/*
 * Turns a scatter response into the chosen free-spin feature and writes that choice into the
 * current spin response. The returned GameSelected describes the pick, and the shared spin
 * response now carries the free-spin count and mode for later free-spin handling.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.ScatterGameSelector;

namespace TelmeRia.Slot.Slot.Slot307.Minigame
{
  public class Slot307ScatterResponseHandler
  {
    private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
    public Slot307ScatterResponseHandler(IResponseProvider<SpinResponse> spinResponseProvider)
    {
      _spinResponseProvider = spinResponseProvider;
    }

    public GameSelected HandleResponse(int choose, ScatterResponse scatterResponse)
    {
      var model = new GameSelected(scatterResponse.ScatterInfos, scatterResponse.Choose);
      model.Type = FeaturedType.FreeSpin;
      // TotalWin holds the free-spin count of the selected option, not a coin amount.
      model.TotalWin = model.SelectedInfo.FreeSpinCount;

      var count = model.SelectedInfo.FreeSpinCount;
      var owner = _spinResponseProvider.Current;

      // One count seeds the current, total and FreeSpins counters, IsBegin marks the series as
      // starting, and freeSpinModeId records which option was picked.
      owner.CurrentFreeSpins = count;
      owner.TotalFreeSpins = count;
      owner.FreeSpins.Count = count;
      owner.FreeSpins.IsBegin = true;
      owner.freeSpinModeId = model.SelectedInfo.Id;
      return model;
    }
  }
}
