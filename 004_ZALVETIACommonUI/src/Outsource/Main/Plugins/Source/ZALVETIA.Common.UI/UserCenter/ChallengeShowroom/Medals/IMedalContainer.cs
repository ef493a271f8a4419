/*
 * Medal item in a showroom scroll list, bound to object data. It exposes its position, id, size,
 * date and coin value, with coins as a double.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.Factory;
using Monosyne;
using Monosyne.MVC;
using Slots.Common.Models;

namespace ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom.Medals
{
    public interface IMedalContainer : IDataView<object>, IScrollItem, IDisposable, IImageContainer
    {
        Vector2D ItemContainerPosition { get; }
        string ItemContainerId { get; }
        Size ItemSize { get; }
        DateTime Date { get; }
        double Coins { get; }
    }
}
