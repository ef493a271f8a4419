using Slots.Common.Config;
using Slots.Common.Model.BankAndReels;
using Slots.Common.Model.BonusGame;

namespace Slots.Common
{
    public class CoordinateSystemConstant
    {
        public const int Width = 1136;
        public const int Height = 640;
    }
}
