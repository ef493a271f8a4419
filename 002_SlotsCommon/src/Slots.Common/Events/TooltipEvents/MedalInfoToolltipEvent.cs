/*
 * Empty event class; receivers react to its type alone.
 */
using Slots.Common.Controllers;

namespace Slots.Common.Events.TooltipEvents
{
    public class MedalInfoToolltipEvent 
    {
    }
}
