/*
 * Takes a request facade through a setter and hands out scatter request providers typed by
 * response and parameters.
 */
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Machines;

namespace TelmeRia.Shared.ServiceFacade
{
    public interface IMachineRequestProviderFactory
    {
        void SetRequestFacade(ISlotRequestFacade facade);

        /// <summary>
        /// The constraints tie the type arguments to ScatterMiniGameMessage and
        /// ScatterRequestParams. Neither type argument appears in the parameter list, so callers
        /// must state both.
        /// </summary>
        IMachineRequestProvider<TScatterResponse, TRequestParams> GetScatterProvider<TScatterResponse, TRequestParams>()
            where TScatterResponse : ScatterMiniGameMessage
            where TRequestParams : ScatterRequestParams;
    }
}
