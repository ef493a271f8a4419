/*
 * Returns a list of IconIndex values synchronously, with no arguments.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.SharedSlot.Ticket.Service;

namespace TelmeRia.Shared.Slot.Actions.Win
{
    public interface IWinAnimationIconsProvider
    {
        IList<IconIndex> GetIcons();
    }
}
