/*
 * Contravariant in TResponse, so a modifier written for a base response type can stand in for one
 * of a derived type. It receives both the current and the previous response.
 */
namespace TelmeRia.Shared.Slot.ReponseModifiers
{
    public interface IResponseModifier<in TResponse>
    {
        void Modify(TResponse current, TResponse previous);
    }
}
