namespace Slots.Common.API.Model.Pet
{
    /// <summary>
    /// The pet club's progress after an update (PetApiV2: club/progress/v2).
    /// </summary>
    public class PetClubProgressUpdateV2Response
    {
    }
}
