namespace Slots.Common.API.Model.Pet
{
    /// <summary>
    /// The pet club's progress state (PetApi: club/info, club/relegate, club/reset/displayed).
    /// </summary>
    public class PetClubProgressResponseV3
    {
    }
}
