/*
 * Declares checks for whether a slot game is supported or present, and a lookup of its name by
 * sub-type id.
 */
using Slots.Common.API.Model.LobbyService.Games;

namespace Slots.Common
{
  public interface IPluginFactory
  {
    bool IsSlotSupported(GameSubType gameInfo);
    string GetSlotName(int gameSubTypeId);
    bool ContainsSlotGame(int gameSubTypeId);
  }
}
