/*
 * Decides whether a reel stop should shake the screen. It uses three game state conditions fetched
 * once in the constructor and the current spin model's ScatIconsFeatureActive map.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot401.Model;

namespace TelmeRia.Slot.Slot.Slot401.Features.Shake
{
  public class Slot401SlotShakeDetector
  {
    private const int ShakeThreshold = 6;
    private readonly IResponseProvider<Slot401MaasSpinModel> _responseProvider;
    private readonly Dictionary<string, ICondition> _gameStateConditions = new();

    
    public Slot401SlotShakeDetector(
      IResponseProvider<Slot401MaasSpinModel> responseProvider,
      IConditionProvider conditionProvider
    )
    {
      _responseProvider = responseProvider;
      _gameStateConditions.Add(
        "IsRegularSpins",
        conditionProvider.GetCondition<ICondition>("IsRegularSpins")
      );
      _gameStateConditions.Add(
        "IsFreeSpins",
        conditionProvider.GetCondition<ICondition>("IsFreeSpins")
      );
      _gameStateConditions.Add(
        "IsReSpins",
        conditionProvider.GetCondition<ICondition>("IsReSpins")
      );
    }

    public bool CanShake(string state, int reelIndex)
    {
      // During respins this returns true before the dictionary is read, so any state name passes.
      // Outside respins, a name not among the three keys throws.
      if (_gameStateConditions["IsReSpins"].IsSatisfied()) return true;
      return _gameStateConditions[state].IsSatisfied() && ScatIconsFeatureActive(reelIndex);
    }

    private bool ScatIconsFeatureActive(int reelIndex)
    {
      var scatIconsFeatureActive = _responseProvider.Current.ScatIconsFeatureActive;
      // Counts the map entries keyed at or below the reel index. A shake needs six or more of them
      // plus an entry keyed at this reel. With keys 0 to 5, reel 5 counts six and shakes, while
      // reel 4 counts only five. A null map gives false.
      var coinCounter = scatIconsFeatureActive?.Count(x => x.Key <= reelIndex) >= ShakeThreshold;
      return coinCounter == true && scatIconsFeatureActive.Any(x => x.Key == reelIndex);
    }
  }
}
