/*
 * Creates DTO builders that share one guid manager. The alias given becomes the builder's
 * RequestRoute, which is the key used when the builder clears and creates its guid.
 */
namespace TelmeRia.Shared.Maas.Request.Builder
{
    public class MaasRequestDtoBuilderFactory
    {
        private readonly IRequestGuidManager _requestGuidManager;

        public MaasRequestDtoBuilderFactory(IRequestGuidManager requestGuidManager)
        {
            _requestGuidManager = requestGuidManager;
        }

        public MaasRequestDtoBuilder<T> Create<T>(string alias) where T : class, new()
        {
            return new MaasRequestDtoBuilder<T>(_requestGuidManager, alias);
        }
    }
}
