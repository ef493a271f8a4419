/*
 * Base for controllers that run an in-game bonus from its start parameters and return a result
 * type chosen by the subclass.
 */
using System.Threading.Tasks;
using Slots.Common.Machines;

namespace TelmeRia.Slot.Components.InGameBonus
{
    public abstract class InGameBonusControllerBase<TProcessItemResult>
    {
        public abstract Task<TProcessItemResult> ProcessBonusAsync(MinigameStartParams startParams);
    }
}
