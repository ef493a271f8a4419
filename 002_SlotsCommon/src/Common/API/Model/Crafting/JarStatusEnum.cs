/*
 * Jar fill states tagged NOT_STARTED, IN_PROGRESS and FILLED; NotStarted is 0 and the default.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.Crafting
{
    public enum JarStatusEnum
    {
        [Value("NOT_STARTED")]
        NotStarted,
        [Value("IN_PROGRESS")]
        InProgress,
        [Value("FILLED")]
        Filled
    }
}
