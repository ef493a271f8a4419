/*
 * Opens customer support, optionally with a support token argument.
 */
namespace ZALVETIA.Common.Model.CustomerSupport
{
    public interface ICustomerSupportManager
    {
        void OpenCustomerSupport(string supportToken = "");
    }
}
