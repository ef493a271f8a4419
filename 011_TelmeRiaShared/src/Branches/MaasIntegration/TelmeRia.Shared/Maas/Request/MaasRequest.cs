/*
 * Holds two request types that call a request factory and convert the response with a provider.
 * They expose the outcome through a TaskCompletionSource instead of throwing. The three-parameter
 * form casts the passed DTO and runs the raw response through the raw response processor before
 * conversion. The two-parameter form ignores the DTO and skips that processing. ExecuteAsync must
 * run before Result is read, because the completion source is created there.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Response.Processing;
using Core.Utils;
using Slots.Common.Helpers;

namespace TelmeRia.Shared.Maas.Request
{
	public class MaasRequest<TResult, TResponse, TRequestDto> : IMaasRequest<TResult>
	{
		private readonly Func<TRequestDto, Task<TResponse>> _requestFactory;
		private readonly IRawResponseProcessor _rawResponseProcessor;
		private readonly IProviderFactory _providerFactory;

		/// <summary>
		/// Null until the first ExecuteAsync, so reading Result before then throws
		/// NullReferenceException.
		/// </summary>
		private TaskCompletionSource<TResult> _resultTcs;

		public string Route { get; }

		public Task<TResult> Result => _resultTcs.Task;

		public MaasRequest(Func<TRequestDto, Task<TResponse>> requestFactory, IRawResponseProcessor rawResponseProcessor,
			IProviderFactory providerFactory, string route)
		{
			_requestFactory = requestFactory;
			_rawResponseProcessor = rawResponseProcessor;
			_providerFactory = providerFactory;
			Route = route;
		}

		public async Task ExecuteAsync(object dto, CancellationToken token)
		{
			try
			{
				// A new source is made for each execution, so the same request object can run
				// again; a Result task taken before this call still belongs to the earlier run.
				_resultTcs = new TaskCompletionSource<TResult>();

				token.ThrowIfCancellationRequested();

				// A DTO of another type throws InvalidCastException, which the general catch turns
				// into a faulted Result.
				var castedDto = (TRequestDto) dto;

				var response = await _requestFactory(castedDto)
					.WithCancellation(token);

				// Feature processors get the raw response before conversion and can change it in
				// place, as the free-spins processor does with its spin counts, so ConvertObject
				// sees those changes.
				_rawResponseProcessor.ProcessResponse(Route, response);

				var result = _providerFactory.GetProvider<TResponse, TResult>().ConvertObject(response);

				_resultTcs.SetResult(result);
			}
			catch (OperationCanceledException)
			{
				// Cancellation, including from ThrowIfCancellationRequested, marks Result canceled
				// instead of faulted, and ExecuteAsync itself completes normally.
				_resultTcs.SetCanceled();
			}
			catch (Exception ex)
			{
				// Other failures, including ones from processors or conversion, fault Result;
				// nothing is rethrown, so callers learn of errors only by awaiting Result.
				_resultTcs.SetException(ex);
			}
		}
	}

	/// <summary>
	/// Variant whose factory takes no input: the dto argument is ignored and no raw response
	/// processing happens, and Route can be reassigned after construction.
	/// </summary>
	public class MaasRequest<TResult, TResponse> : IMaasRequest<TResult>
	{
		private readonly Func<Task<TResponse>> _requestFactory;
		private readonly IProviderFactory _providerFactory;

		private TaskCompletionSource<TResult> _resultTcs;

		public string Route { get; set; }

		public Task<TResult> Result => _resultTcs.Task;

		public MaasRequest(Func<Task<TResponse>> requestFactory, IProviderFactory providerFactory, string route)
		{
			_requestFactory = requestFactory;
			_providerFactory = providerFactory;
			Route = route;
		}

		public async Task ExecuteAsync(object dto, CancellationToken token)
		{
			try
			{
				// Replaced on every call, as in the DTO variant, so Result always refers to the
				// latest run.
				_resultTcs = new TaskCompletionSource<TResult>();

				token.ThrowIfCancellationRequested();

				var response = await _requestFactory().WithCancellation(token);

				var result = _providerFactory.GetProvider<TResponse, TResult>().ConvertObject(response);

				_resultTcs.SetResult(result);
			}
			catch (OperationCanceledException)
			{
				_resultTcs.SetCanceled();
			}
			catch (Exception ex)
			{
				_resultTcs.SetException(ex);
			}
		}
	}
}
