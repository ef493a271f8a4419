/*
 * Enumerates three respin dialog variants with explicit integer values 0 to 2.
 */
namespace Slots.Common.Analytics.EventStreaming
{
    public enum Respin_dialog_type_id
    { 
        RespinDialog = 0,
        AreYouSureDialog = 1,
        RespinDialogAfterPurchase = 2
    }
}
