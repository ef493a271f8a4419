/*
 * Asynchronously loads scatter game objects of a Slot270ScatterGameItemUiControl subtype for a
 * list of icon indices, and returns them as a list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot.Slot.Slot270.ScatterGame
{
    public interface IScatterGameObjectLoader
    {
        Task<List<T>> LoadScatterGameObjectAsync<T>(IList<IconIndex> icons)
            where T : Slot270ScatterGameItemUiControl;
    }
}
