// Stand-in for the maker's ApiCommunication library: the conveyor step that sends a request again when
// no answer came back (no connection, timeout), a few times with a growing pause, logging each repeat.
using System;
using System.Threading.Tasks;
using ApiCommunication.Network;

namespace ApiCommunication.API.Infra.Conveyor
{
    public class RepeatRequestWithLoggingConveyorStep : IRequestConveyorStep
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(RepeatRequestWithLoggingConveyorStep));
        private static readonly int[] RepeatDelaysMs = { 500, 1000, 2000 };

        public async Task<ApiResponse<T>> Process<T>(Func<Task<ApiResponse<T>>> func, RequestExecutionParams reqParams)
        {
            for (var attempt = 0; ; attempt++)
            {
                var response = await func().ConfigureAwait(false);
                var noAnswer = response?.HttpResponse == null || response.HttpResponse.Error != null;
                if (!noAnswer || attempt >= RepeatDelaysMs.Length)
                {
                    return response;
                }

                Log.Warn($"No answer @ {response?.RpcAddress}: {response?.HttpResponse?.Error?.Message}; repeat {attempt + 1} of {RepeatDelaysMs.Length}");
                await Task.Delay(RepeatDelaysMs[attempt]).ConfigureAwait(false);
            }
        }
    }
}
