/*
 * Mode selection body: base spin request fields plus a public choice field.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot384.Api.Request
{
    public class Slot384SelectFreeSpinModeRequest :
        DefaultMaasSpinRequestBase
    {
        public string choice;
    }
}
