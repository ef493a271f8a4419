using System;

namespace TelmeRia.Shared.Maas.Api.Dto
{
    /// <summary>
    /// The body of a machine request to the Maas server: the request's GUID, by which the server answers a repeated
    /// request once. Machine requests that send more derive from it.
    /// </summary>
    public class DefaultMaasSpinRequestBase
    {
        public string requestGUID { get; set; }

        public DefaultMaasSpinRequestBase()
        {
        }

        public DefaultMaasSpinRequestBase(Action<DefaultMaasSpinRequestBase> initialize)
        {
            initialize(this);
        }
    }
}
