/*
 * Icon id sets for this slot, filled from the IconsConfig JSON section by Slot409MainConfig.Load.
 * The fake reel provider reads RegularIcons, Mystery1 and Mystery2 from it to swap mystery icons
 * for random regular ones.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot409.Configs;

public class Slot409IconsConfig
{
    public const string Green = "green";
    public const string Blue = "blue";
    public const string White = "white";

    /// <summary>
    /// The collections default to null and the ids to zero until the object is populated.
    /// </summary>
    public List<int> RegularIcons { get; set; }
    public int Mystery1 { get; set; }
    public int Mystery2 { get; set; }
    public int EmptyScatIcon { get; set; }
    public int EmptyRsIcon { get; set; }
    public List<int> AllScatIcons { get; set; }
    public List<int> AllStickyIconIndexes { get; set; }
    public List<int> RsRetriggerIndexes { get; set; }
    public List<int> AllChestIcons { get; set; }
    
    public IDictionary<string, IList<int>> ScatIconsByColor { get; set; }
    public IList<int> RegularBigIconsIds { get; set; }
    public IList<int> ScatBigIconsIds { get; set; }
    public IDictionary<int, int> RegularBigIconReplacementIds { get; set; }
    public IDictionary<string, IList<int>> StickyIconsByTag { get; set; }
    
    public IDictionary<int, int> RetriggerIconsMapping { get; set; }
}
