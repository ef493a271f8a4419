/*
 * Base for configurations that map routes to DTO factory functions. Subclasses call DtoForRoute or
 * DtoForRoutes to configure one builder per route, and the builder's Build method is stored.
 * Consumers then read the map through RequestDtoRoutes.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Request.Builder;

namespace TelmeRia.Shared.Maas.Request.DtoConfiguration
{
	public abstract class MaasRequestDtoConfiguration : IMaasRequestDtoConfiguration
	{
		private readonly Dictionary<string, Func<object>> _requestDtoRoutes = new Dictionary<string, Func<object>>();

		private readonly MaasRequestDtoBuilderFactory _builderFactory;

		public IReadOnlyDictionary<string, Func<object>> RequestDtoRoutes => _requestDtoRoutes;

		public MaasRequestDtoConfiguration(MaasRequestDtoBuilderFactory builderFactory)
		{
			_builderFactory = builderFactory;
		}

		protected void DtoForRoute<T>(string route, Action<MaasRequestDtoBuilder<T>> buildAction) where T : class, new()
		{
			var builder = _builderFactory.Create<T>(route);

			buildAction(builder);

			// The Build method is stored rather than a built DTO, so each lookup produces a fresh
			// object; Dictionary.Add throws if the same route is configured twice.
			_requestDtoRoutes.Add(route, builder.Build);
		}

		protected void DtoForRoutes<T>(string[] routes, Action<MaasRequestDtoBuilder<T>> buildAction)
			where T : class, new()
		{
			foreach (var route in routes)
			{
				// Each route gets its own builder, and the same build action is applied to every
				// one of them.
				DtoForRoute(route, buildAction);
			}
		}
	}
}
