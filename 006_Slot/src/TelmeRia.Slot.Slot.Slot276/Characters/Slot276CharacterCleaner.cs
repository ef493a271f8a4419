namespace TelmeRia.Slot.Slot.Slot276.Characters;

/// <summary>
/// Takes the characters of slot 276 off the scene once the free spins end: the next free spins create them anew.
/// </summary>
public class Slot276CharacterCleaner
{
    private readonly Slot276CharacterRepository _repository;

    public Slot276CharacterCleaner(Slot276CharacterRepository repository)
    {
        _repository = repository;
    }

    public void Clean()
    {
        foreach (var character in _repository.RemoveAll())
        {
            character.RemoveFromParent();
        }
    }
}
