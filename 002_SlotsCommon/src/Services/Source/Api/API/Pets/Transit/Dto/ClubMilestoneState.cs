/*
 * Names club milestone states. Undefined (0) has no Value string.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.Pet
{
    public enum ClubMilestoneState
    {
        Undefined = 0,
        [Value("NEW")] New = 1,
        [Value("OLD")] Old = 2,
        [Value("SHOWN")] Shown = 3

    }
}
