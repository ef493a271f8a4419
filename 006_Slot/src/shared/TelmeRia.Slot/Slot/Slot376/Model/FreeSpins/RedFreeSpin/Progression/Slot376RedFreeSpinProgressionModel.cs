/*
 * Wraps the list of jackpot progression items for the red free spin mode, which is set through the
 * constructor.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot376.Model.FreeSpins.RedFreeSpin.Progression;

public class Slot376RedFreeSpinProgressionModel
{
    public Slot376RedFreeSpinProgressionModel(List<Slot376RedFreeSpinProgressionItem> jackpotsProgression)
    {
        JackpotsProgression = jackpotsProgression;
    }
    
    public List<Slot376RedFreeSpinProgressionItem> JackpotsProgression { get; set; }
}
