/*
 * Wraps the list of mystery icon swaps for one spin; the spin model holds it as an optional
 * member.
 */
using System.Collections.Generic;
namespace TelmeRia.Slot.Slot.Slot376.Model.MysteryReplacement;

public class Slot376MysteryIconReplacementsModel
{
    public Slot376MysteryIconReplacementsModel(List<Slot376MysteryIconReplacementModel> mysteryIconReplacements)
    {
        MysteryIconReplacements = mysteryIconReplacements;
    }
    
    public List<Slot376MysteryIconReplacementModel> MysteryIconReplacements { get; set; }
}
