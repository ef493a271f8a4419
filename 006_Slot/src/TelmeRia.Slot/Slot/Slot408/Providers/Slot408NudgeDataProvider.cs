/*
 * Answers where wilds stand and which reels mystery replacements cover. It reads the current spin
 * model, or the start-game model when no spin exists yet. The reel of each replacement comes from
 * parsing its key through the position provider and taking X as the reel index.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot408.Api.Dto.Mystery;
using TelmeRia.Slot.Slot.Slot408.Configs;
using TelmeRia.Slot.Slot.Slot408.Model;

namespace TelmeRia.Slot.Slot.Slot408.Providers;

public class Slot408NudgeDataProvider : ISlot408NudgeDataProvider
{
    private readonly IResponseProvider<Slot408MaasSpinModel> _responseProvider;
    private readonly IResponseProvider<Slot408MaasStartGameModel> _startGameResponseProvider;
    private readonly Slot408IconsConfig _iconsConfig;
    private readonly ISlot408PositionProvider _positionProvider;

    public Slot408NudgeDataProvider(IResponseProvider<Slot408MaasSpinModel> responseProvider, 
        Slot408IconsConfig iconsConfig, IResponseProvider<Slot408MaasStartGameModel> startGameResponseProvider,
        ISlot408PositionProvider positionProvider)
    {
        _responseProvider = responseProvider;
        _iconsConfig = iconsConfig;
        _startGameResponseProvider = startGameResponseProvider;
        _positionProvider = positionProvider;
    }

    public IList<IconIndex> GetWildPositions()
    {
        // With no current spin model, it falls back to the start-game reels, transposed. Only the
        // first wild found on each reel is kept, so the result has at most one entry per reel.
        return (_responseProvider.Current?.ViewReels ?? _startGameResponseProvider.Current.ViewReels.Transpose())
            .Find(_iconsConfig.WildIcons)
            .GroupBy(i => i.Reel)
            .Select(g => g.First())
            .ToList();
    }
    
    /// <summary>
    /// Drops wilds on any reel that a mystery replacement covers. For example, wilds on reels 1 and
    /// 3 with a replacement on reel 3 leave only reel 1.
    /// </summary>
    public IList<IconIndex> GetWildPositionsWithoutMysteryReels()
    {
        var mysteryReels = GetMysteryReels();
        var iconIndices = GetWildPositions();
        if (iconIndices == null)
            return null;
        return iconIndices.Where(i => !mysteryReels.Contains(i.Reel)).ToList();
    }

    /// <summary>
    /// Sorts replacements by the reel index parsed from each key, so for example reel 0 comes
    /// before reel 4. It needs a current spin model that has a mystery icon.
    /// </summary>
    public List<KeyValuePair<string, Slot408ReplacementDto>> GetOrderedReplacements()
    {
        return _responseProvider.Current.MysteryIcon
            .Replacements.OrderBy(k => _positionProvider.ConvertToReelPosition(k.Key).X).ToList();
    }

    /// <summary>
    /// Only the first configured wild icon is checked when deciding whether a reel has a wild.
    /// </summary>
    public IEnumerable<int> GetReelWithoutWildIcons()
    {
        var viewReels = _responseProvider.Current.ViewReels;
        return viewReels.Where(r => !r.Contains(_iconsConfig.WildIcons[0]))
            .Select(r => viewReels.IndexOf(r))
            .ToList();
    }

    /// <summary>
    /// Returns an empty list when the spin has no mystery icon. Each replacement adds its reel
    /// index, so several replacements on one reel repeat that index.
    /// </summary>
    public List<int> GetMysteryReels()
    {
        if (_responseProvider.Current.MysteryIcon == null)
            return new List<int>();
        
        return _responseProvider.Current.MysteryIcon?
            .Replacements?.Select(r => _positionProvider.ConvertToReelPosition(r.Key).X).ToList();
    }
}
