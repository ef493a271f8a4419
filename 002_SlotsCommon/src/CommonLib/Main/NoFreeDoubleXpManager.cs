using System.Threading.Tasks;

namespace Slots.Common
{
    /// <summary>
    /// The free double XP of the mass promo is an iOS service (see IFreeDoubleXpManager): on Android the 'GET 2X XP'
    /// press has nothing to activate.
    /// </summary>
    public class NoFreeDoubleXpManager : IFreeDoubleXpManager
    {
        public Task ProcessDoubleXp()
        {
            return Task.CompletedTask;
        }
    }
}
