using System.Threading.Tasks;

namespace Slots.Common.API.Abstract
{
    public interface IIntelligencePropertiesApi
    {
        Task<IntelligencePropertiesResponse> GetIntelligencePropertiesAsync(string[] propertyKeys);
    }
}
