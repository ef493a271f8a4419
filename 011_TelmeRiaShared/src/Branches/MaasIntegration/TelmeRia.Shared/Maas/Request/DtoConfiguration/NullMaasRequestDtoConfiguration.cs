/*
 * Configuration with an empty route map, so registering it adds no DTO factories.
 */
using System;
using System.Collections.Generic;

namespace TelmeRia.Shared.Maas.Request.DtoConfiguration
{
	public class NullMaasRequestDtoConfiguration : IMaasRequestDtoConfiguration
	{
		public IReadOnlyDictionary<string,Func<object>> RequestDtoRoutes { get; } = new Dictionary<string, Func<object>>();
	}
}
