/*
 * Reads social jackpot results from the current spin model. Any entry in its list counts as a win,
 * and only the first entry's win, cast to long, goes into the popup data with the fixed jackpot
 * id.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Slot.Slot.Slot401.Model;

namespace TelmeRia.Slot.Slot.Slot401.Features.SocialJackpot
{
  public class Slot401SocialJackpotDataProvider
  {
    private const int SocialJackpotId = 4;
    private readonly IResponseProvider<Slot401MaasSpinModel> _spinResponseProvider;

    public Slot401SocialJackpotDataProvider(IResponseProvider<Slot401MaasSpinModel> spinResponseProvider)
    {
      _spinResponseProvider = spinResponseProvider;
    }

    public bool IsSocialJackpotWin()
    {
      return _spinResponseProvider.Current.SocialJackpot.SocialJackpots.Any();
    }

    public JackpotPopupDto GetSocialJackpotWinInfo()
    {
      // Call only after IsSocialJackpotWin returns true, because index 0 of an empty list throws.
      return new JackpotPopupDto(
        SocialJackpotId,
        1,
        (long)_spinResponseProvider.Current.SocialJackpot.SocialJackpots[0].JackpotWin
      );
    }
  }
}
