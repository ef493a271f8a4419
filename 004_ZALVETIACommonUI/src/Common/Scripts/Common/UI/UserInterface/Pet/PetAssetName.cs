/*
 * Holds one member, Pet, set to 0, which is also the value of default(PetAssetName).
 */
namespace ZALVETIA.Common.UI.UserInterface.Pet
{
    public enum PetAssetName
    {
        Pet = 0
    }
}
