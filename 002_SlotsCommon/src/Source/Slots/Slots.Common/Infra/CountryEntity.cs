/*
 * Plain pair of a country's display label and its code.
 */
namespace Slots.Common.Infra
{
	public class CountryEntity
	{
		public string Label { get; set; }
		public string Code { get; set; }
	}
}
