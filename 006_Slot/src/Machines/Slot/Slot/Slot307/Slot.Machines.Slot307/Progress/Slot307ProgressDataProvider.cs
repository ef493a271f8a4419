/*
 * Builds Slot307ProgressData from the progressive state in the current spin response. The state is
 * looked up by the configured progress id.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot307.Configs;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot307.Progress
{
  public class Slot307ProgressDataProvider
  {
    private readonly Slot307ProgressConfig _progressConfig;
    private readonly IResponseProvider<SpinResponse> _responseProvider;

    public Slot307ProgressDataProvider(Slot307ProgressConfig progressConfig, IResponseProvider<SpinResponse> responseProvider)
    {
      _progressConfig = progressConfig;
      _responseProvider = responseProvider;
    }

    private ProgressiveState GetState()
    {
      // Reads the response that is current at call time, so each call reflects the latest spin.
      return _responseProvider.Current.GetProgressiveState(_progressConfig.ProgressId);
    }

    public Slot307ProgressData GetData()
    {
      var state = GetState();
      // currentProgress becomes Value and progressiveSize becomes Size.
      return new Slot307ProgressData(state.currentProgress, state.progressiveSize);
    }
  }
}
