/*
 * Names the club milestone durations. Temporary is 0 and is the default.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.Pet
{
    public enum ClubMilestoneType
    {
        [Value("TEMPORARY")] Temporary = 0,
        [Value("PERMANENT")] Permanent = 1
    }
}
