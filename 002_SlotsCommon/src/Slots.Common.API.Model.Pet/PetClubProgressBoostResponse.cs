namespace Slots.Common.API.Model.Pet
{
    /// <summary>
    /// The pet club's progress boost state (PetApi: boost/progress).
    /// </summary>
    public class PetClubProgressBoostResponse
    {
    }
}
