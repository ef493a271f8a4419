/*
 * Conveyor step that runs the wrapped request and, for successful responses, writes an API request
 * timing event to the event stream. Every path returns the response unchanged.
 */
using ApiCommunication.API.Infra.Conveyor;

namespace Slots.Common.API.Analytics {
using System;
using System.Globalization;
using System.Threading.Tasks;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Analytics.EventStreaming.Events;
using ApiCommunication.Network;

public class LoggingRequestConveyorStep : IRequestConveyorStep
{
    private readonly IEventStream _eventStream;

    public LoggingRequestConveyorStep(IEventStream eventStream)
    {
        _eventStream = eventStream;
    }

    public async Task<ApiResponse<T>> Process<T>(Func<Task<ApiResponse<T>>> func, RequestExecutionParams reqParams)
    {
        var response = await func().ConfigureAwait(false);
        // This is null when the response itself is null, which skips logging.
        var responseErrorObj = response?.GetResultSafe();

        if (responseErrorObj != null
            && responseErrorObj.IsSuccessful
            && response.HttpResponse != null)
        {
            // Responses from the event stream server pass through without an event, so traffic to
            // the event stream itself produces no timing record.
            if (response.RpcAddress.ServerCommunicator.Name == Slots.Common.Network.ServerType.EventStream.ToString())
            {
                return response;
            }
                
            _eventStream.Write(EsEvents.ApiRequestTime(
                response.HttpResponse.ResponseTime,
                EventStreamController.UnixTimeNowString,
                responseErrorObj.ErrorCode,
                responseErrorObj.ErrorDescription,
                Convert.ToString(response.RpcAddress, CultureInfo.InvariantCulture),
                string.Empty));
        }
        return response;
    }
}
}
