using System.Threading;
using System.Threading.Tasks;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot276.Characters;

/// <summary>
/// Gives the character of slot 276 with the given id: the one on the scene, or a new one.
/// </summary>
public class Slot276CharacterProvider
{
    private readonly Slot276CharacterFactory _factory;
    private readonly Slot276CharacterRepository _repository;

    public Slot276CharacterProvider(Slot276CharacterFactory factory, Slot276CharacterRepository repository)
    {
        _factory = factory;
        _repository = repository;
    }

    public async Task<T> GetCharacterAsync<T>(int characterId, CancellationToken token) where T : UiControl
    {
        if (_repository.TryGet<T>(characterId, out var character))
        {
            return character;
        }

        character = await _factory.CreateAsync<T>(characterId, token);
        _repository.Add(characterId, character);
        return character;
    }
}
