/*
 * Declares one asynchronous call fetching intelligence properties for an array of property keys.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.Properties;

namespace Slots.Common.API.Abstract
{
    public interface IIntelligencePropertiesApi
    {
        Task<IntelligencePropertiesResponse> GetIntelligencePropertiesAsync(string[] propertyKeys);
    }
}
