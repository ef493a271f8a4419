using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.API.Model.ExternalBonus;
using Slots.Common.Configuration;
using Slots.Common.Extensions;
using Slots.Common.Flow.ProtoFlow.ServiceLocator;
using Slots.Common.Screen;
using Slots.Common.Screen.UiLibrary;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.ExternalBonusGame.Bonus291
{
    public enum Bonus291PrizeType
    {
        Multiplier,
        Jackpot,
        Coins,
        FreeSpins
    }
}
