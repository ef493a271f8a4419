/*
 * Empty payload type that declares no members.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class PetWashMeSkuData
    {
    }
}
