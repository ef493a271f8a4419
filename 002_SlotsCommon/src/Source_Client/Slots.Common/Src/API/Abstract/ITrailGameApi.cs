/*
 * Declares asynchronous reading of a trail game's info and of a dice throw, both keyed by an
 * integer game id.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.Trail;

namespace Slots.Common.API.Abstract
{
  public interface ITrailGameApi
  {
    Task<TrailGameInfoResponse> GetTrailGameInfo(int gameId);
    Task<TrailThrowDiceResponse> GetTrailThrowDice(int gameId);
  }
}
