/*
 * Country picker content showing up to seven labels, with the start selection matched by country
 * code.
 */
using System.Linq;

namespace Slots.Common.Infra
{
	public class CountryItemsContent : AbstractScrollItemsContent
	{
		private readonly string[] _countryCodes;

		public override int MaxVisibleCount => 7;

		public CountryEntity ActiveCountryEntity => CountryList.Countries[_countryCodes[ActiveIndex]];
		
		public CountryItemsContent(string activeCountryCode)
			: base(CountryList.Countries.Values.Select(t => t.Label).ToArray())
		{
			// Labels and codes are read from the same Values sequence, so index i refers to one
			// country in both arrays.
			_countryCodes = CountryList.Countries.Values.Select(t => t.Code).ToArray();
			
			Initialize(_countryCodes, activeCountryCode);
		}
	}
}
