namespace Slots.Common.API.Model.Pet
{
    /// <summary>
    /// The pet club's available bet index (PetApi: club/bet-index/info).
    /// </summary>
    public class PetBetIndexInfoResponse
    {
    }
}
