/*
 * Runs server calls within a view context. The three CallAndRepeatWhileFails overloads take a list
 * of calls, a typed call or an untyped call. SafeCall wraps a typed result in SafeCallResult, and
 * SafeCallSilent does the same without a view context or other options.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.Model.Utils
{
    public interface ILantavexRequestFacade
    {
        /// <summary>
        /// Each call is passed as a Func rather than a running Task, because a Task cannot be
        /// restarted; passing the delegate lets an implementation start the call afresh. The list
        /// form returns every result as an object.
        /// </summary>
        Task<List<object>> CallAndRepeatWhileFails(
            List<Func<Task<object>>> tasks, 
            IViewContext viewContext, 
            CancellationToken cancelToken = default, 
            bool allowCancelRepeating = true, 
            bool useSilentReconnect = true);

        Task<T> CallAndRepeatWhileFails<T>(
            Func<Task<T>> task, 
            IViewContext viewContext, 
            CancellationToken cancelToken = default, 
            bool allowCancelRepeating = true,
            bool useSilentReconnect = true);
        
        Task CallAndRepeatWhileFails(
            Func<Task> task, 
            IViewContext viewContext, 
            CancellationToken cancelToken = default, 
            bool allowCancelRepeating = true, 
            bool useSilentReconnect = true);
        
        /// <summary>
        /// Unlike the repeat overloads, this one offers a reconnectHack flag, which defaults to
        /// false, while useSilentReconnect defaults to true.
        /// </summary>
        Task<SafeCallResult<T>> SafeCall<T>(
            Func<Task<T>> task, 
            IViewContext viewContext, 
            CancellationToken cancelToken = default,
            bool reconnectHack = false,
            bool useSilentReconnect = true);

        Task<SafeCallResult<T>> SafeCallSilent<T>(Func<Task<T>> task);
    }
}
