/*
 * Response carrying a single asset key string.
 */
namespace Slots.Common.API.Model.EmailCollectorService.Dto
{
	public class EmailCollectorResponse
	{
		public string AssetKey { get; set; }
	}
}
