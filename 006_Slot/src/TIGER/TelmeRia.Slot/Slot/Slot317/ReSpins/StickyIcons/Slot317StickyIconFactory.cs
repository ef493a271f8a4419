/*
 * Creates sticky icon controls for icons whose drawable index appears in one of the configured tag
 * lists. The matching tag's name is passed to the UI control factory when the control is loaded.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons.Ui;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons
{
    internal class Slot317StickyIconFactory : ISlot317StickyIconFactory
    {
        /// <summary>
        /// Maps a tag to the drawable indexes that use it. An index listed under more than one tag
        /// resolves to the first entry the enumeration yields.
        /// </summary>
        private readonly IDictionary<string, IList<int>> _stickyIconsByTag;
        private readonly ISlotUiControlFactory _uiControlFactory;

        public Slot317StickyIconFactory(IDictionary<string, IList<int>> stickyIconsByTag, ISlotUiControlFactory uiControlFactory)
        {
            _stickyIconsByTag = stickyIconsByTag;
            _uiControlFactory = uiControlFactory;
        }

        public bool CanCreateIcon(IconIndex icon)
        {
            return TryGetStickyInfo(icon.DrawableIndex, out _);
        }

        public async Task<ISlot317StickyIconControl> CreateStickyIconAsync(IconIndex icon, ContainerNode holder, CancellationToken token)
        {
            if (TryGetStickyInfo(icon.DrawableIndex, out var value))
            {
                return await LoadStickyIconAsync(value.Key, icon, holder, token);
            }

            // Icons that no tag lists get null rather than a control, so callers can check
            // CanCreateIcon first.
            return null;
        }

        private async Task<ISlot317StickyIconControl> LoadStickyIconAsync(string name, IconIndex icon, ContainerNode holder, CancellationToken token)
        {
            var ui = await _uiControlFactory.CreateAndInitializeAsync<Slot317StickyIconUiControl>(token, name);
            holder.AddChild(ui);
            ui.IconIndex = icon;
            TelmeRia.Shared.Utils.ThrowCanceledIfNull(ui);
            return ui;
        }

        private bool TryGetStickyInfo(int iconid, out KeyValuePair<string, IList<int>> info)
        {
            info = _stickyIconsByTag.FirstOrDefault(x => x.Value.Contains(iconid));
            // FirstOrDefault returns a default pair with a null Value when no list contains the
            // id, so a null Value means no match.
            return info.Value != null;
        }
    }
}
