/*
 * Lists in-app message actions; Unknown comes first, so it is the default value zero.
 */
namespace Slots.Common.API.Model.LobbyService.InApp
{
  public enum MessageActionData
  {
    Unknown,
    Buy,
    Tr,
    TrSignup,
    Invite
  }
}
