/*
 * During free spins, shifts listed icon ids in the response's view reels by a fixed offset.
 */
using System.Collections.Generic;
using System.Linq;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot99.Response;

public class Slot99ResponseProcessor : Shared.Slot.ResponseProcessors.IResponseProcessor
{
    public void ProcessResponse(SpinGameResponse response)
    {
        if (response.spinResult.freeSpins > 0)
        {
            ChangeIcons(response.spinResult.viewReels);
        }
    }
    
    /// <summary>
    /// Changes the lists in place. Each cell is checked once, so a shifted id is never shifted
    /// again, even if it is also listed.
    /// </summary>
    public void ChangeIcons(List<List<int>> viewReels)
    {
        for (var i = 0; i < viewReels.Count; i++) 
        {
            for (var j = 0; j < viewReels[i].Count; j++)
            {
                if (Slot99Constants.IconsToChange.Contains(viewReels[i][j]))
                {
                    viewReels[i][j] += Slot99Constants.CorrectIconsIdValue;
                }
            }
        }
    }
}
