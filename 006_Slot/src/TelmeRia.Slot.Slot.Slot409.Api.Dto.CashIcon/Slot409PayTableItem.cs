/*
 * One pay-table entry pairing an icon id with its value.
 */
namespace TelmeRia.Slot.Slot.Slot409.Api.Dto.CashIcon {
    public class Slot409PayTableItem {
        public int IconId { get; set; }
        public int Value { get; set; }
    }
}
