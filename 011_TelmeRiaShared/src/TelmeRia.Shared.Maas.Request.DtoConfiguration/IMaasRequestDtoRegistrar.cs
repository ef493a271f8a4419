/*
 * Lets a registrar act on an IMaasRequestDtoConfiguration passed to Register, which itself offers
 * only a read-only view.
 */
namespace TelmeRia.Shared.Maas.Request.DtoConfiguration
{
    public interface IMaasRequestDtoRegistrar
    {
        void Register(IMaasRequestDtoConfiguration configuration);
    }
}
