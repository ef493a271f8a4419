/*
 * Tells the re-spin code where sticky icons sit and what to draw there, reading the current spin
 * response or, when there is none, the start-game response. Regular re-spin modes treat a
 * configured set of icons as sticky and draw each through a replacement table, while higher modes
 * use only the jackpot re-spin icon.
 */
namespace TelmeRia.Slot.Slot.Slot349.ReSpins.Icons;

using Core.BaseGame;
using Core.ReelNetAPI;
using Slot336.CashIcons;
using Model;
using Model.Spin;
using Monosyne;
using Configs;
using System.Collections.Generic;
using System.Linq;

public class Slot349StickyIconsProvider(
    IResponseProvider<Slot349MaasSpinModel> spinResponseProvider,
    IResponseProvider<Slot349MaasStartGameModel> startGameResponseProvider,
    Slot349Config config,
    IResponseProvider<SpinResponse> responseProvider)
{
  private readonly IResponseProvider<Slot349MaasSpinModel> _spinResponseProvider = spinResponseProvider;
  private readonly IResponseProvider<Slot349MaasStartGameModel> _startGameResponseProvider = startGameResponseProvider;
  private readonly IResponseProvider<SpinResponse> _responseProvider = responseProvider;
  private readonly Slot349Config _config = config;
  
  public IEnumerable<Slot336CashIconInfo> GetStickyIcons()
  {
    // Mode ids up to RegularReSpinModeId count as regular; any higher id uses the jackpot icon
    // alone.
    var icons = GetReSpinModeId() <= _config.ParamsConfig.RegularReSpinModeId
        ? _config.Icons.RegularReSpinViewReelIcons
        : new List<int> { _config.Icons.JackpotReSpinIcon };

    return GetViewReelsModel()
      .Find(icons)
      .Select(x => new Slot336.CashIcons.Slot336CashIconInfo(new Point(x.Reel, x.Line), 0));
  }

  private List<List<int>> GetViewReelsModel()
  {
    // The start-game reels are transposed so both sources are indexed as [reel][line], which
    // GetDrawIndex relies on.
    return _responseProvider.Current == null
        ? _startGameResponseProvider.Current.ViewReels.Transpose()
        : _responseProvider.Current.ViewReels;
  }

  private int GetReSpinModeId()
  {
    // Falls back from the spin's mode to the start-game re-spin mode, then to 0 when neither has
    // one.
    return _responseProvider.Current?.ReSpinModeId ?? _startGameResponseProvider.Current.ReSpinMode?.ReSpinModeId ?? 0;
  }

  public IconIndex GetStickyIcon(int reelIndex, int lineIndex) => new(reelIndex, lineIndex, GetDrawIndex(reelIndex, lineIndex));

  private int GetDrawIndex(int reelIndex, int lineIndex)
  {
    return GetReSpinModeId() <= _config.ParamsConfig.RegularReSpinModeId
        ? _config.Icons.RegularReSpinsIconReplacementDictionary[
            GetViewReelsModel()[reelIndex][lineIndex]]
        : _config.Icons.JackpotReSpinIcon;
  }

  public IEnumerable<Slot336CashIconInfo> GetNewStickyIcons()
  {
    // Only a spin model carries new sticky icons; with no current model, or one without positions,
    // the result is an empty list.
    if(_spinResponseProvider.Current == null)
      return new List<Slot336CashIconInfo>(0);
    var model = _spinResponseProvider.Current.NewStickyIcons;
    return model?.Positions?.Select(x => new Slot336.CashIcons.Slot336CashIconInfo(new Point(x.X, x.Y), 0))?.ToList() ?? [];
  }
}
