/*
 * Exposes a read-only MaasUserStatus under the name UserBalance.
 */
namespace TelmeRia.Shared.Maas.Api.Dto.UserStatus
{
    public interface IMaasUserStatus
    {
        MaasUserStatus UserBalance { get; }
    }
}
