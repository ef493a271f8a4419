/*
 * Runs a remote call and turns five known failure types into a result with Success false and
 * Result left at its default: session lost, no response, maintenance, account restored elsewhere,
 * and unhandled server error. Any other exception propagates to the caller.
 */
using Core;
using Slots.Common.Exceptions;
using System;
using System.Threading.Tasks;

namespace Slots.Common.Network
{
    public abstract class RequestFacadeBase
    {
        public virtual async Task<SafeCallResult<T>> SafeCall<T>(Func<Task<T>> task)
        {
            var result = new SafeCallResult<T>();
            try
            {
                result.Result = await task();
                result.Success = true;
            }
            catch (SessionLostException)
            {
            }
            catch (NoResponseException)
            {
            }
            catch (MaintenanceModeException)
            {
            }
            catch (AccountRestoredOnAnotherDeviceException)
            {
            }
            catch (ServerUnhandledException)
            {
            }
            return result;
        }
    }
}
