using System;

namespace TelmeRia.Shared.Maas.Api.Dto
{
    /// <summary>
    /// The body of a spin request: the bet token that the bet service issued for the spin's bet.
    /// </summary>
    public class DefaultMaasSpinRequest : DefaultMaasSpinRequestBase
    {
        public string betToken { get; set; }

        public DefaultMaasSpinRequest()
        {
        }

        public DefaultMaasSpinRequest(Action<DefaultMaasSpinRequest> initialize)
        {
            initialize(this);
        }
    }
}
