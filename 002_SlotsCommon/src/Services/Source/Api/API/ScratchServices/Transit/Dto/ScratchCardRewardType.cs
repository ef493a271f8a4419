/*
 * Names scratch card reward kinds. Collectibles maps to "default".
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.ScratchService
{
    public enum ScratchCardRewardType
    {
        [Value("default")] Collectibles = 0,
        [Value("winner")] Winner = 1,
    }
}
