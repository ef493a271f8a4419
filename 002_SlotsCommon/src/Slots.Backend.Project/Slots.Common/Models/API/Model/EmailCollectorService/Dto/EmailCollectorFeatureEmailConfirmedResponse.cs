/*
 * Response carrying a single feature name string.
 */
using Newtonsoft.Json;

namespace Slots.Common.API.Model.EmailCollectorService.Dto
{
    public class EmailCollectorFeatureEmailConfirmedResponse
    {
		public string featureName { get; set; }
    }
}
