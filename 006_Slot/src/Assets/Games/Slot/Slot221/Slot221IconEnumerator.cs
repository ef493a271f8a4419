/*
 * Lets per-reel overrides replace the default icon at specific enumeration indices. The nudge
 * system records these overrides, and the nudging controller clears them when its last active
 * nudge ends.
 */
using ReelsEngine;
using System.Collections.Generic;
namespace TelmeRia.Slot.Slot.Slot221
{
  public class Slot221IconEnumerator : DefaultIconEnumerator, IDynamicNudgingIconEnumerator, IIconEnumerator
  {
    private readonly IDictionary<uint, int>[] _mapping;

    public Slot221IconEnumerator(int reelCount, int lineCount)
      : base(reelCount, lineCount)
    {
      // One dictionary per reel, so every reel argument must lie in 0..reelCount-1.
      this._mapping = new IDictionary<uint, int>[reelCount];
      for (int index = 0; index < reelCount; ++index)
        this._mapping[index] = (IDictionary<uint, int>) new Dictionary<uint, int>();
    }

    public override int GetNext(int reelIndex, uint enumerationIndex)
    {
      // A mapped index wins over the default enumeration, and unmapped indices fall through to the
      // base.
      return !this._mapping[reelIndex].ContainsKey(enumerationIndex) ? base.GetNext(reelIndex, enumerationIndex) : this._mapping[reelIndex][enumerationIndex];
    }

    public void MapNudgedWinIndex(int reel, uint enumerationId, int iconId)
    {
      // Mapping the same index again overwrites the earlier icon instead of throwing.
      if (this._mapping[reel].ContainsKey(enumerationId))
        this._mapping[reel][enumerationId] = iconId;
      else
        this._mapping[reel].Add(enumerationId, iconId);
    }

    public void ClearNudgedWinIndexes()
    {
      foreach (IDictionary<uint, int> dictionary in this._mapping)
        dictionary.Clear();
    }
  }
}
