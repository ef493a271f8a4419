/*
 * Builds the welcome-screen tutorial pages on demand for a paged popup. A caller first sets the
 * public properties: reward data, user and score values, trigger rows, and image nodes.
 * GetPageAsync(index) then creates the page control through the injected factory and attaches
 * those image nodes to the page's holders. Index 1 gives the how-to page, index 2 the threshold
 * page, and any other index the welcome rewards page. ReleasePageExternalResources detaches the
 * same image nodes from a page, so the factory keeps ownership of them while the pages come and
 * go.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UI.UserInterface.Tournaments;
using Monosyne.Ext;
using Slots.Common.Models;
using Slots.Common.RewardsCommon.FormulaBuilder;
using Slots.Common.RewardsCommon.SkuModel;
using Slots.Common.Screen;
using Slots.Common.Utils;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.Tournaments.WelcomeScreen
{
    public class TournamentsWelcomeScreenPageFactory : ITutorialPageFactoryAsync
    {
        public SkuRewards SkuRewardsInfo { get; set; }
        public IRewardFormulaBuilder FormulaBuilder { get; set; }

        public string AvatarId { get; set; }
        public string UserSnId { get; set; }
        public long Score { get; set; }
        public long ScoreThreshold { get; set; }

        public string UserName { get; set; }

        public List<TournamentTriggerInfo> TriggersInfo { get; set; }

        /// <summary>
        /// The three trigger image lists default to empty arrays, so ReleasePageExternalResources
        /// can iterate them even when none were set.
        /// </summary>
        public IReadOnlyList<WebImageNode> TriggerIconImages { get; set; } = System.Array.Empty<WebImageNode>();
        public IReadOnlyList<WebImageNode> TriggerFeatureIconImages { get; set; } = System.Array.Empty<WebImageNode>();
        public IReadOnlyList<WebImageNode> TriggerPanelBackgrounds { get; set; } = System.Array.Empty<WebImageNode>();

        public WebImageNode TopIconImage { get; set; }
        public WebImageNode ProgressIconImage { get; set; }
        public WebImageNode FeatureIconImage { get; set; }
        public WebImageNode UserProgressBackgroundImage { get; set; }
        public WebImageNode ThresholdThirdTextImage { get; set; }
        public WebImageNode ThresholdFourthTextImage { get; set; }
        public WebImageNode ArrowImageImage { get; set; }
        public WebImageNode ArrowTextImageImage { get; set; }
        public WebImageNode ThresholdPanelImage { get; set; }
        public WebImageNode WelcomeMainTextImage { get; set; }
        public WebImageNode WelcomeStrokeImage { get; set; }
        public WebImageNode WelcomeRightTitleImage { get; set; }
        public WebImageNode WelcomeLeftTitleImage { get; set; }
        public WebImageNode HowToFirstTextImage { get; set; }
        public WebImageNode HowToSecondTextImage { get; set; }
        public WebImageNode HowToGetItHBtn { get; set; }
        public WebImageNode HowToGetItPBtn { get; set; }
        public WebImageNode HowToGetItRBtn { get; set; }

        private readonly IUiControlFactory _controlFactory;

        public TournamentsWelcomeScreenPageFactory(IUiControlFactory controlFactory)
        {
            _controlFactory = controlFactory;
        }

        /// <summary>
        /// The result is cast with as, so it is null if T does not match the control built for that
        /// index. Every index other than 1 and 2, including 0 and negative values, falls through to
        /// the welcome page.
        /// </summary>
        public async Task<T> GetPageAsync<T>(int index) where T : UiControl
        {
            if (index == 1)
            {
                var howToCollectUiControl = await _controlFactory.CreateAndInitializeAsync<TournamentsTutorialHowToUiControl>();
                howToCollectUiControl.FeatureIconHolder.AddChild(FeatureIconImage);
                howToCollectUiControl.TextField1ImageHolder.AddChild(HowToFirstTextImage);
                howToCollectUiControl.TextField2ImageHolder.AddChild(HowToSecondTextImage);
                howToCollectUiControl.ButtonGotItHHolder.AddChild(HowToGetItHBtn);
                howToCollectUiControl.ButtonGotItPHolder.AddChild(HowToGetItPBtn);
                howToCollectUiControl.ButtonGotItRHolder.AddChild(HowToGetItRBtn);

                // A null or empty TriggersInfo skips the rows and also skips
                // SetTriggerScrollState, so the scroll bar state is never sent.
                if (!TriggersInfo.IsNullOrEmpty())
                {
                    // Uses position i in all three image lists, so each list needs at least
                    // TriggersInfo.Count entries, in the same order as the triggers.
                    for (var i = 0; i < TriggersInfo.Count; i++)
                    {
                        var howToTriggerUiControl =
                            await _controlFactory.CreateAndInitializeAsync<TournamentsHowToTriggerUiControl>();
                        // Each row is added to the layout before its images and text are set, so
                        // the list holds rows in TriggersInfo order.
                        howToCollectUiControl.TriggersHolder.AddLayoutElementAsChild(howToTriggerUiControl);

                        howToTriggerUiControl.FeatureIconHolder.AddChild(TriggerFeatureIconImages[i]);
                        howToTriggerUiControl.TriggerIconHolder.AddChild(TriggerIconImages[i]);
                        howToTriggerUiControl.PanelBackgroundHolder.AddChild(TriggerPanelBackgrounds[i]);

                        howToTriggerUiControl.SetTriggerName(TriggersInfo[i].Description);
                        howToTriggerUiControl.SetTriggerScore(TriggersInfo[i].Score);
                        howToTriggerUiControl.ShowIntroAnimation();
                    }

                    // Runs after every row has been added, so the layout measured by the how-to
                    // page includes all of them.
                    howToCollectUiControl.SetTriggerScrollState(TriggersInfo.Count);
                }

                return howToCollectUiControl as T;
            }

            if (index == 2)
            {
                // Avatar and score text are set before the images are attached; the calls touch
                // different nodes, so they do not depend on each other's order.
                var thresholdTutorialUiControl = await _controlFactory.CreateAndInitializeAsync<TournamentsTutorialThresholdUiControl>();
                thresholdTutorialUiControl.SetAvatar(AvatarId, UserSnId, UserName);
                thresholdTutorialUiControl.SetThresholdInfo(Score, ScoreThreshold);

                thresholdTutorialUiControl.IconTopHolder.AddChild(TopIconImage);
                thresholdTutorialUiControl.IconProgressHolder.AddChild(ProgressIconImage);
                thresholdTutorialUiControl.UserProgressBackgroundHolder.AddChild(UserProgressBackgroundImage);
                thresholdTutorialUiControl.TextField3Holder.AddChild(ThresholdThirdTextImage);
                thresholdTutorialUiControl.TextField4Holder.AddChild(ThresholdFourthTextImage);
                thresholdTutorialUiControl.ArrowImageHolder.AddChild(ArrowImageImage);
                thresholdTutorialUiControl.ArrowTextImageHolder.AddChild(ArrowTextImageImage);
                thresholdTutorialUiControl.FieldBackgrondHolder.AddChild(ThresholdPanelImage);
                return thresholdTutorialUiControl as T;
            }

            var welcomeTutorialUiControl = await _controlFactory.CreateAndInitializeAsync<TournamentsWelcomeUiControl>();

            // The rewards are awaited before the images are attached, so the page is not returned
            // until ShowRewards completes.
            await welcomeTutorialUiControl.ShowRewards(SkuRewardsInfo, FormulaBuilder);
            welcomeTutorialUiControl.StrokeImageHolder.AddChild(WelcomeStrokeImage);
            welcomeTutorialUiControl.MainTextHolder.AddChild(WelcomeMainTextImage);
            welcomeTutorialUiControl.TitleRightImageHolder.AddChild(WelcomeRightTitleImage);
            welcomeTutorialUiControl.TitleLeftImageHolder.AddChild(WelcomeLeftTitleImage);
            return welcomeTutorialUiControl as T;
        }

        /// <summary>
        /// Picks the image set by the page's runtime type and detaches those nodes from whatever
        /// parent they have. The factory keeps its references, so the same instances can be
        /// attached again by a later GetPageAsync call. A page of any other type leaves everything
        /// in place.
        /// </summary>
        public void ReleasePageExternalResources(UiControl page)
        {
            if (page is TournamentsTutorialHowToUiControl)
            {
                RemoveNode(FeatureIconImage);
                RemoveNode(HowToFirstTextImage);
                RemoveNode(HowToSecondTextImage);
                RemoveNode(HowToGetItHBtn);
                RemoveNode(HowToGetItPBtn);
                RemoveNode(HowToGetItRBtn);
                TriggerFeatureIconImages.ForEach(RemoveNode);
                TriggerIconImages.ForEach(RemoveNode);
                TriggerPanelBackgrounds.ForEach(RemoveNode);
            }
            
            if (page is TournamentsTutorialThresholdUiControl)
            {
                RemoveNode(TopIconImage);
                RemoveNode(ProgressIconImage);
                RemoveNode(UserProgressBackgroundImage);
                RemoveNode(ThresholdThirdTextImage);
                RemoveNode(ThresholdFourthTextImage);
                RemoveNode(ArrowImageImage);
                RemoveNode(ArrowTextImageImage);
                RemoveNode(ThresholdPanelImage);
            }

            if (page is TournamentsWelcomeUiControl)
            {
                RemoveNode(WelcomeStrokeImage);
                RemoveNode(WelcomeMainTextImage);
                RemoveNode(WelcomeRightTitleImage);
                RemoveNode(WelcomeLeftTitleImage);
            }
        }

        /// <summary>
        /// A null node, or one whose parent is not a ContainerNode, is ignored. This makes
        /// releasing an image that was never attached, or was already removed, do nothing.
        /// </summary>
        private static void RemoveNode(AbstractNode node)
        {
            if (node?.Parent is ContainerNode container)
            {
                container.RemoveChild(node);
            }
        }
    }
}
