/*
 * Post-construction hooks; because P is contravariant, IPostConstructionWithParameter<object> also
 * serves as IPostConstructionWithParameter<string>.
 */
namespace TelmeRia.Slot.Factory;

public interface IPostConstruction
{
    void PostConstruction();
}

public interface IPostConstructionWithParameter<in P>
{
    void PostConstruction(P param);
}
