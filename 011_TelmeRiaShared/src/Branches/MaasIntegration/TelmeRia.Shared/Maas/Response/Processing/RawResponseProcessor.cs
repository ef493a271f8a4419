/*
 * Passes each raw response and its route to every feature processor in enumeration order, and an
 * exception from one processor skips the rest and reaches the caller.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Maas.Response.Processing
{
	public class RawResponseProcessor : IRawResponseProcessor
	{
		private readonly IEnumerable<IFeatureDataResponseProcessor> _processors;

		public RawResponseProcessor(IEnumerable<IFeatureDataResponseProcessor> processors)
		{
			_processors = processors;
		}

		public void ProcessResponse(string currentRoute, object response)
		{
			foreach (var processor in _processors)
			{
				processor.ProcessData(currentRoute, response);
			}
		}
	}
}
