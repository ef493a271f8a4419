/*
 * Names promocode kinds. Numbering starts at 1, so the default 0 matches no member.
 */
namespace Slots.Common.API.Model.Promocodes
{
    public enum PromocodeType
    {
        Default = 1,
        Vault = 2,
        Vault2 = 3
    }
}
