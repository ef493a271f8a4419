namespace Slots.Common.API.Model.Pet
{
    /// <summary>
    /// The pet club's progress state of the older pet API (Slots.Common.API.IPetApi).
    /// </summary>
    public class PetClubProgressResponse
    {
    }
}
