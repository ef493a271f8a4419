/*
 * Wraps an async fetch so that every supplied callback runs after the response arrives; a null
 * array or null entries are skipped.
 */
using System;
using Slots.Common.Utils;
using System.Threading.Tasks;

namespace Slots.Common.API.Model
{
    public class ResponseWithCallback<T>
    {
        private readonly Action[] _callbacks;

        public ResponseWithCallback(params Action[] callbacks)
        {
            _callbacks = callbacks;
        }

        public async Task<T> GetValue(Func<Task<T>> funcGetResponse)
        {
            var response = await funcGetResponse();
            // Runs the callbacks only after the await completes; if the fetch throws, none of them
            // run.
            _callbacks?.ForEach(x => x?.Invoke());

            return response;
        }
    }
}
