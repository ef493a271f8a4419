/*
 * Applies a custom reels cheat to the view reels passed in.
 */
namespace TelmeRia.Slot.CustomCheat.Applier;

using System.Collections.Generic;

public interface ICustomReelsCheatApplier
{
    void Apply(List<List<int>> viewReels);
}
