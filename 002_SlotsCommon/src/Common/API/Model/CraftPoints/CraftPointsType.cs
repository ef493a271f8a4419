/*
 * Kinds of craft points, crafting or palace, each tagged with its lower-case name.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.CraftPoints
{
    public enum CraftPointsType
	{
        [Value("crafting")]                                     Crafting,
        [Value("palace")]                                       Palace,
    }
}
