/*
 * Defines the fixed catalogue of analytics events the app can report. It holds sixteen category
 * strings and a set of static AnalyticsEvent instances, each built once from one of those
 * categories and a readable label. The class has no behaviour and no mutable state; callers pick
 * an event field and pass it to whatever code takes an AnalyticsEvent. Most flows are families of
 * fields sharing a prefix, such as an attempt event followed by OK, CANCELED, FAILED and restore
 * variants. Reporting a whole flow therefore means choosing among sibling fields rather than
 * composing text.
 */
namespace Slots.Common.Analytics
{
    /// <summary>
    /// Plain holder of constants and static readonly fields. It is not declared static, but nothing
    /// in it depends on an instance, so every member is reached through the type name.
    /// </summary>
    public class ApplicationEvents
    {
        /// <summary>
        /// Category names are const, so the C# compiler copies their text into every assembly that
        /// references them. A changed value here only takes effect in other assemblies after they
        /// are rebuilt. The event fields below are static readonly instead and are created once,
        /// the first time the class is touched.
        /// </summary>
        public const string CategoryApplication                     = "Application"                 ;
        public const string CategoryGift                            = "Gifts"                       ;
        public const string CategoryPayment                         = "Payment"                     ;
        public const string CategoryLobby                           = "Lobby"                       ;
        public const string CategoryGoldenRoom                      = "GoldenRoom"                  ;
        public const string CategoryMachineManagement               = "Machine Management"          ;
        public const string CategoryRemoteAssets                    = "Remote Assets"               ;
        public const string CategoryFreeDoubleXp                    = "Free Double XP"              ;
        public const string CategoryServerApiError                  = "Server API Error"            ;
        public const string CategoryGame                            = "Game"                        ;
        public const string CategorySpins                           = "Spins"                       ;
        public const string CategoryFreeSpins                       = "Free Spins"                  ;
        public const string CategoryRateUs                          = "Rate us"                     ;
        /// <summary>
        /// The identifier spells out a longer name while the stored text is the short form, so
        /// reports show the value on the right, not the constant name.
        /// </summary>
        public const string CategoryNewPaymentSystem                = "NPS"                         ;
        public const string CategoryBoost                           = "Boost"                       ;
        public const string CategoryInbox                           = "Inbox"                       ;

        /// <summary>
        /// Application lifecycle events. FirstRun and the three retention events carry only a
        /// category and a label, so any day counting or first-run detection has to happen before
        /// the caller chooses one of them.
        /// </summary>
        public static readonly AnalyticsEvent FirstRun                          = new AnalyticsEvent(CategoryApplication, "Application first time run"                    );
        public static readonly AnalyticsEvent SecondRetention                   = new AnalyticsEvent(CategoryApplication, "Second Day Retention"                          );
        public static readonly AnalyticsEvent RetentionInSevenDays              = new AnalyticsEvent(CategoryApplication, "Retention In Seven Days"                       );
        public static readonly AnalyticsEvent RetentionInThirtyDays             = new AnalyticsEvent(CategoryApplication, "Retention In Thirty Days"                      );
        /// <summary>
        /// Login and logout from settings, and the notification toggle, are pairs of separate
        /// events. The constructor takes only a category and a label, so the on or off state is
        /// expressed by which field is used.
        /// </summary>
        public static readonly AnalyticsEvent SettingsLogin                     = new AnalyticsEvent(CategoryApplication, "Login from settings"                           );
        public static readonly AnalyticsEvent SettingsLogout                    = new AnalyticsEvent(CategoryApplication, "Logout from settings"                          );
        public static readonly AnalyticsEvent NotificationEnabled               = new AnalyticsEvent(CategoryApplication, "Notification enabled"                          );
        public static readonly AnalyticsEvent NotificationDisabled              = new AnalyticsEvent(CategoryApplication, "Notification disabled"                         );

        /// <summary>
        /// Gift actions follow a triplet pattern: the plain event for the attempt, then '- OK' or
        /// '- FAIL' for the outcome. Collect, send and compensation all use this shape, so each
        /// flow has one attempt event and two outcome events to choose from.
        /// </summary>
        public static readonly AnalyticsEvent CollectGift                       = new AnalyticsEvent(CategoryGift, "Collect gift"                                         );
        public static readonly AnalyticsEvent CollectGiftOk                     = new AnalyticsEvent(CategoryGift, "Collect gift - OK"                                    );
        public static readonly AnalyticsEvent CollectGiftFailed                 = new AnalyticsEvent(CategoryGift, "Collect gift - FAIL"                                  );
        public static readonly AnalyticsEvent GiftSend                          = new AnalyticsEvent(CategoryGift, "Send gift"                                     );
        public static readonly AnalyticsEvent GiftSendOk                        = new AnalyticsEvent(CategoryGift, "Send gift - OK"                                );
        public static readonly AnalyticsEvent GiftSendFailed                    = new AnalyticsEvent(CategoryGift, "Send gift - FAIL"                              );
        public static readonly AnalyticsEvent CollectCompensation               = new AnalyticsEvent(CategoryGift, "Collect compensation"                                 );
        public static readonly AnalyticsEvent CollectCompensationOk             = new AnalyticsEvent(CategoryGift, "Collect compensation - OK"                            );
        public static readonly AnalyticsEvent CollectCompensationFail           = new AnalyticsEvent(CategoryGift, "Collect compensation - FAIL"                         );

        /// <summary>
        /// First deposit is kept apart from the per-product purchase families below and has no
        /// outcome variants of its own.
        /// </summary>
        public static readonly AnalyticsEvent FirstTimeDeposit                  = new AnalyticsEvent(CategoryPayment, "First Time Deposit"                                );

        /// <summary>
        /// Coin purchases have the widest set of outcomes. Besides OK, CANCELED, FAILED and the two
        /// restore results, they add SERVICE ERROR, and PaymentPageFailed sits in the same group
        /// under the Payment category.
        /// </summary>
        public static readonly AnalyticsEvent BuyCoins                          = new AnalyticsEvent(CategoryPayment, "Buying coins"                                      );
        public static readonly AnalyticsEvent BuyCoinsOk                        = new AnalyticsEvent(CategoryPayment, "Buying coins - OK"                                 );
        public static readonly AnalyticsEvent BuyCoinsRestoredOk                = new AnalyticsEvent(CategoryPayment, "Buying coins - RESTORED OK"                        );
        public static readonly AnalyticsEvent BuyCoinsCanceled                  = new AnalyticsEvent(CategoryPayment, "Buying coins - CANCELED"                           );
        public static readonly AnalyticsEvent BuyCoinsServiceError              = new AnalyticsEvent(CategoryPayment, "Buying coins - SERVICE ERROR"                      );
        public static readonly AnalyticsEvent BuyCoinsFailed                    = new AnalyticsEvent(CategoryPayment, "Buying coins - FAILED"                             );
        public static readonly AnalyticsEvent PaymentPageFailed                 = new AnalyticsEvent(CategoryPayment, "Payment page - FAILED"                             );
        public static readonly AnalyticsEvent BuyCoinsRestoreFailed             = new AnalyticsEvent(CategoryPayment, "Buying coins - RESTORE FAILED"                     );

        /// <summary>
        /// The XP multiplier, replay bonus game, machine unlock and personal offer purchases each
        /// repeat the same six-event shape: attempt, OK, RESTORED OK, CANCELED, FAILED and RESTORE
        /// FAILED. Adding a product in the same style means a new block of six fields with matching
        /// label suffixes.
        /// </summary>
        public static readonly AnalyticsEvent BuyXpMultiplier             = new AnalyticsEvent(CategoryPayment, "Buying  XP multiplier"                             );
        public static readonly AnalyticsEvent BuyXpMultiplierOk           = new AnalyticsEvent(CategoryPayment, "Buying XP multiplier - OK"                         );
        public static readonly AnalyticsEvent BuyXpMultiplierRestoredOk   = new AnalyticsEvent(CategoryPayment, "Buying XP multiplier - RESTORED OK"                 );
        public static readonly AnalyticsEvent BuyXpMultiplierCanceled     = new AnalyticsEvent(CategoryPayment, "Buying XP multiplier - CANCELED"                   );
        public static readonly AnalyticsEvent BuyXpMultiplierFailed       = new AnalyticsEvent(CategoryPayment, "Buying XP multiplier - FAILED"                     );
        public static readonly AnalyticsEvent BuyXpMultiplierRestoreFailed= new AnalyticsEvent(CategoryPayment, "Buying XP multiplier - RESTORE FAILED"             );

        /// <summary>
        /// Replay bonus game purchase outcomes. Each label starts with the same prefix, and the
        /// suffix after ' - ' names the outcome.
        /// </summary>
        public static readonly AnalyticsEvent BuyReplayBonusGame                = new AnalyticsEvent(CategoryPayment, "Buying replay bonus game"                          );
        public static readonly AnalyticsEvent BuyReplayBonusGameOk              = new AnalyticsEvent(CategoryPayment, "Buying replay bonus game - OK"                     );
        public static readonly AnalyticsEvent BuyReplayBonusGameRestoredOk      = new AnalyticsEvent(CategoryPayment, "Buying replay bonus game - RESTORED OK"            );
        public static readonly AnalyticsEvent BuyReplayBonusGameCanceled        = new AnalyticsEvent(CategoryPayment, "Buying replay bonus game - CANCELED"               );
        public static readonly AnalyticsEvent BuyReplayBonusGameFailed          = new AnalyticsEvent(CategoryPayment, "Buying replay bonus game - FAILED"                 );
        public static readonly AnalyticsEvent BuyReplayBonusGameRestoreFailed   = new AnalyticsEvent(CategoryPayment, "Buying replay bonus game - RESTORE FAILED"         );

        /// <summary>
        /// Machine unlock purchases. The labels say 'unlock machine' while the field names say only
        /// Machine, and reports show the label text, not the field name.
        /// </summary>
        public static readonly AnalyticsEvent BuyMachine                        = new AnalyticsEvent(CategoryPayment, "Buying unlock machine"                             );
        public static readonly AnalyticsEvent BuyMachineOk                      = new AnalyticsEvent(CategoryPayment, "Buying unlock machine - OK"                        );
        public static readonly AnalyticsEvent BuyMachineRestoredOk              = new AnalyticsEvent(CategoryPayment, "Buying unlock machine - RESTORED OK"               );
        public static readonly AnalyticsEvent BuyMachineCanceled                = new AnalyticsEvent(CategoryPayment, "Buying unlock machine  - CANCELED"                 );
        public static readonly AnalyticsEvent BuyMachineFailed                  = new AnalyticsEvent(CategoryPayment, "Buying unlock machine - FAILED"                    );
        public static readonly AnalyticsEvent BuyMachineRestoreFailed           = new AnalyticsEvent(CategoryPayment, "Buying unlock machine - RESTORE FAILED"            );

        /// <summary>
        /// Personal offer purchases, with the same six outcomes as the blocks above.
        /// </summary>
        public static readonly AnalyticsEvent BuyPersonalOffer                  = new AnalyticsEvent(CategoryPayment, "Buying personal offer"                             );
        public static readonly AnalyticsEvent BuyPersonalOfferOk                = new AnalyticsEvent(CategoryPayment, "Buying personal offer - OK"                        );
        public static readonly AnalyticsEvent BuyPersonalOfferRestoredOk        = new AnalyticsEvent(CategoryPayment, "Buying personal offer - RESTORED OK"               );
        public static readonly AnalyticsEvent BuyPersonalOfferCanceled          = new AnalyticsEvent(CategoryPayment, "Buying personal offer - CANCELED"                  );
        public static readonly AnalyticsEvent BuyPersonalOfferFailed            = new AnalyticsEvent(CategoryPayment, "Buying personal offer - FAILED"                    );
        public static readonly AnalyticsEvent BuyPersonalOfferRestoreFailed     = new AnalyticsEvent(CategoryPayment, "Buying personal offer - RESTORE FAILED"            );

        /// <summary>
        /// Popup and page openings are filed under the Application category, not Payment, even
        /// though four of them name purchase popups. A report filtered on Payment will not include
        /// them.
        /// </summary>
        public static readonly AnalyticsEvent SupportPageOpened                 = new AnalyticsEvent(CategoryApplication, "Opened 'Support Page' web page"                );
        public static readonly AnalyticsEvent BuyCoinsOpened                    = new AnalyticsEvent(CategoryApplication, "Opened 'Buy Coins' popup"                      );
        public static readonly AnalyticsEvent XpMultiplierOpened                = new AnalyticsEvent(CategoryApplication, "Opened 'Buy X-ple XP' popup"                   );
        public static readonly AnalyticsEvent BuyMachineOpened                  = new AnalyticsEvent(CategoryApplication, "Opened 'Buy unlock machine' popup"             );
        public static readonly AnalyticsEvent BuyReplayBonusGameOpened          = new AnalyticsEvent(CategoryApplication, "Opened 'Replay bonus game' popup"              );
        public static readonly AnalyticsEvent ClientOutOfDate                   = new AnalyticsEvent(CategoryApplication, "Client is out of date"                         );

        /// <summary>
        /// The rate-us popup has one event when it is shown and one per button, three buttons in
        /// all.
        /// </summary>
        public static readonly AnalyticsEvent RateUsPopupShown                  = new AnalyticsEvent(CategoryRateUs , "Rate us popup is shown"                            );
        public static readonly AnalyticsEvent RateUsPopupRateClicked            = new AnalyticsEvent(CategoryRateUs , "Rate us is clicked on Rate us popup"               );
        public static readonly AnalyticsEvent RateUsPopupLaterClicked           = new AnalyticsEvent(CategoryRateUs , "Later is clicked on Rate us popup"                 );
        public static readonly AnalyticsEvent RateUsPopupNoThanksClicked        = new AnalyticsEvent(CategoryRateUs , "No, thanks is clicked on Rate us popup"            );

        /// <summary>
        /// Bonus collection events are filed under Application rather than a bonus category. The
        /// daily bonus has separate success and failure events for both collecting and
        /// recalculating friends. The super bonus tells a failed spin apart from a failed collect.
        /// </summary>
        public static readonly AnalyticsEvent RewardCollected                   = new AnalyticsEvent(CategoryApplication, "Facebook reward bonus collected"                );
        public static readonly AnalyticsEvent DailyBonusCollected               = new AnalyticsEvent(CategoryApplication, "Daily bonus collected"                         );
        public static readonly AnalyticsEvent DailyBonusCollectFailed           = new AnalyticsEvent(CategoryApplication, "Daily bonus collect - FAILED"                  );
        public static readonly AnalyticsEvent DailyBonusFriendsCalc             = new AnalyticsEvent(CategoryApplication, "Daily bonus friends recalculated"              );
        public static readonly AnalyticsEvent DailyBonusFriendsCalcFailed       = new AnalyticsEvent(CategoryApplication, "Daily bonus friends recalculation - FAILED"    );
        public static readonly AnalyticsEvent SuperBonusCollected               = new AnalyticsEvent(CategoryApplication, "Super bonus collected"                         );
        public static readonly AnalyticsEvent SuperBonusSpinFailed              = new AnalyticsEvent(CategoryApplication, "Super bonus spin - FAILED"                     );
        public static readonly AnalyticsEvent SuperBonusCollectFailed           = new AnalyticsEvent(CategoryApplication, "Super bonus collect - FAILED"                  );

        /// <summary>
        /// Loading failures for bonus games and slots. These are the only members of the Game
        /// category, and there are no matching success events.
        /// </summary>
        public static readonly AnalyticsEvent BonusGameLoadingFailed            = new AnalyticsEvent(CategoryGame, "Bonus game loading - FAILED"                          );
        public static readonly AnalyticsEvent SlotLoadingFailed                 = new AnalyticsEvent(CategoryGame, "Slot loading - FAILED"                                );

        /// <summary>
        /// Only these two events use the machine management category, and they have no OK or FAIL
        /// split.
        /// </summary>
        public static readonly AnalyticsEvent MachineDeleted                    = new AnalyticsEvent(CategoryMachineManagement, "Machine Delete"                          );
        public static readonly AnalyticsEvent MachineDownload                   = new AnalyticsEvent(CategoryMachineManagement, "Machine Download"                        );

        /// <summary>
        /// Free double XP has one event for receiving it and one for a purchase made while it
        /// applies, going by the labels.
        /// </summary>
        public static readonly AnalyticsEvent FreeDoubleXpReceived              = new AnalyticsEvent(CategoryFreeDoubleXp, "Received"                                     );
        public static readonly AnalyticsEvent PurchaseWhenFreeDoubleXp          = new AnalyticsEvent(CategoryFreeDoubleXp, "Purchase Made"                                );

        /// <summary>
        /// Server API errors share one category and are told apart by label alone: Coupons,
        /// Contests, Slot Cheats, Bonus Cheats and Authentication Errors. The label 'Contests' is
        /// also used by ContestsInLobby under Lobby, so the category must be kept to tell the two
        /// apart.
        /// </summary>
        public static readonly AnalyticsEvent CouponsApiError                   = new AnalyticsEvent(CategoryServerApiError, "Coupons"                                    );
        public static readonly AnalyticsEvent ContestsApiError                  = new AnalyticsEvent(CategoryServerApiError, "Contests"                                   );
        public static readonly AnalyticsEvent SlotCheatsApiError                = new AnalyticsEvent(CategoryServerApiError, "Slot Cheats"                                );
        public static readonly AnalyticsEvent BonusCheatsApiError               = new AnalyticsEvent(CategoryServerApiError, "Bonus Cheats"                               );
        public static readonly AnalyticsEvent AuthenticationApiError            = new AnalyticsEvent(CategoryServerApiError, "Authentication Errors"                      );
        /// <summary>
        /// These two sit in the Free Spins category although their field names mention auto spins.
        /// Their label 'Spin' matches the label of the Spin event under Spins, so only the category
        /// separates them.
        /// </summary>
        public static readonly AnalyticsEvent AutoSpinsPanelIsShown             = new AnalyticsEvent(CategoryFreeSpins, "Spin"                                            );
        public static readonly AnalyticsEvent AutoSpinsAreStopped               = new AnalyticsEvent(CategoryFreeSpins, "Stop"                                            );

        /// <summary>
        /// The only event in the Lobby category.
        /// </summary>
        public static readonly AnalyticsEvent ContestsInLobby                   = new AnalyticsEvent(CategoryLobby, "Contests"                                            );

        /// <summary>
        /// Golden room events cover the tooltip, opening the room, the unlock popup and a video
        /// slot being opened, all under one category.
        /// </summary>
        public static readonly AnalyticsEvent GoldenRoomTooltip                 = new AnalyticsEvent(CategoryGoldenRoom, "Button tooltip presented"                       );
        public static readonly AnalyticsEvent GoldenRoomOpened                  = new AnalyticsEvent(CategoryGoldenRoom, "Opened"                                         );
        public static readonly AnalyticsEvent GoldenRoomUnlocked                = new AnalyticsEvent(CategoryGoldenRoom, "Unlock golden room popup"                       );
        public static readonly AnalyticsEvent GoldenRoomVideoSlotOpened         = new AnalyticsEvent(CategoryGoldenRoom, "Video slot opened"                              );

        /// <summary>
        /// Spin is the only event in the Spins category. It shares its label text with
        /// AutoSpinsPanelIsShown, so the two can be told apart only by category.
        /// </summary>
        public static readonly AnalyticsEvent Spin                              = new AnalyticsEvent(CategorySpins, "Spin");

        /// <summary>
        /// The Fb-prefixed events use compact labels without spaces and are filed under
        /// Application. Their names pair a 'Shown' event for each permission or invite prompt with
        /// a 'Granted' or 'Invited' result. Two further events mark missing friends or a missing
        /// email at login.
        /// </summary>
        public static readonly AnalyticsEvent FbLogin                           = new AnalyticsEvent(CategoryApplication, "Login");
        public static readonly AnalyticsEvent FbNoFriendsDuringLogin            = new AnalyticsEvent(CategoryApplication, "NoFriendsDuringLogin");
        public static readonly AnalyticsEvent FbNoEmailDuringLogin              = new AnalyticsEvent(CategoryApplication, "NoEmailDuringLogin");
        public static readonly AnalyticsEvent FbEmailUpsellShown                = new AnalyticsEvent(CategoryApplication, "EmailUpsellShown");
        public static readonly AnalyticsEvent FbFriendsUpsellShown              = new AnalyticsEvent(CategoryApplication, "FriendsUpsellShown");
        public static readonly AnalyticsEvent FbEmailUpsellGranted              = new AnalyticsEvent(CategoryApplication, "EmailUpsellGranted");
        public static readonly AnalyticsEvent FbFriendsUpsellGranted            = new AnalyticsEvent(CategoryApplication, "FriendsUpsellGranted");
        public static readonly AnalyticsEvent FbPublishShown                    = new AnalyticsEvent(CategoryApplication, "PublishShown");
        public static readonly AnalyticsEvent FbPublishGranted                  = new AnalyticsEvent(CategoryApplication, "PublishGranted");
        public static readonly AnalyticsEvent FbInviteFriendsShown              = new AnalyticsEvent(CategoryApplication, "InviteFriendsShown");
        public static readonly AnalyticsEvent FbInviteFriendsInvited            = new AnalyticsEvent(CategoryApplication, "InviteFriendsInvited");

        /// <summary>
        /// The SBR_ events trace the respin bonus screens step by step under the Payment category.
        /// They cover the respin window and its two buttons, the buy dialog and its two buttons,
        /// and the confirmation popup and its two buttons. They end with the after-purchase screen
        /// and its Spin Now and Collected events.
        /// </summary>
        public static readonly AnalyticsEvent SBR_RespinWindow                          = new AnalyticsEvent(CategoryPayment, "Super Bonus Respin window");
        public static readonly AnalyticsEvent SBR_SpinAgain                             = new AnalyticsEvent(CategoryPayment, "Respin Bonus window- 'Spin Again'");
        public static readonly AnalyticsEvent SBR_CloseWindow                           = new AnalyticsEvent(CategoryPayment, "Respin Bonus window- 'Close'");
        public static readonly AnalyticsEvent SBR_BuyDialogWindow                       = new AnalyticsEvent(CategoryPayment, "Respin Bonus buy dialog window");
        public static readonly AnalyticsEvent SBR_BuyDialog_Buy                         = new AnalyticsEvent(CategoryPayment, "Respin Bonus buy dialog- 'Buy'");
        public static readonly AnalyticsEvent SBR_BuyDialogCancel                       = new AnalyticsEvent(CategoryPayment, "Respin Bonus buy dialog- 'Cancel'");
        public static readonly AnalyticsEvent SBR_AreYouSurePopup                       = new AnalyticsEvent(CategoryPayment, "Respin Bonus 'Are You Sure' popup");
        public static readonly AnalyticsEvent SBR_AreYouSurePopup_Close                 = new AnalyticsEvent(CategoryPayment, "Respin Bonus 'Are You Sure'- 'Close'");
        public static readonly AnalyticsEvent SBR_AreYouSurePopup_SpinNow               = new AnalyticsEvent(CategoryPayment, "Respin Bonus 'Are You Sure'- 'Spin Now'");
        public static readonly AnalyticsEvent SBR_RespinBonusAfterPurchase_Screen       = new AnalyticsEvent(CategoryPayment, "Respin Bonus (after purchase) screen");
        public static readonly AnalyticsEvent SBR_RespinBonusAfterPurchase_SpinNow      = new AnalyticsEvent(CategoryPayment, "Respin Bonus (after purchase)- 'Spin Now'");
        public static readonly AnalyticsEvent SBR_RespinBonusAfterPurchase_Collected    = new AnalyticsEvent(CategoryPayment, "Respin Bonus (after purchase)- 'Collected'");

        /// <summary>
        /// Payment outcome for the respin bonus, recorded separately from the button events above.
        /// </summary>
        public static readonly AnalyticsEvent SBR_RespinPayment_Successful              = new AnalyticsEvent(CategoryPayment, "Respin payment successful");
        public static readonly AnalyticsEvent SBR_RespinPayment_Failed                  = new AnalyticsEvent(CategoryPayment, "Respin payment - FAILED");

        /// <summary>
        /// Events under the CategoryNewPaymentSystem constant, stored as 'NPS', follow a
        /// transaction's life. A transaction is created or fails to create; the payment then
        /// succeeds, is canceled, is lost or the purchase fails. Verification can fail or need a
        /// retry, and recovery can succeed or fail.
        /// </summary>
        public static readonly AnalyticsEvent NPS_Purchase_Failed                       = new AnalyticsEvent(CategoryNewPaymentSystem, "Purchase - failed");
        public static readonly AnalyticsEvent NPS_Payment_Success                       = new AnalyticsEvent(CategoryNewPaymentSystem, "Payment - success");
        public static readonly AnalyticsEvent NPS_Payment_Verify_Failed                 = new AnalyticsEvent(CategoryNewPaymentSystem, "Payment verification - failed");
        public static readonly AnalyticsEvent NPS_Payment_Needs_Retry                   = new AnalyticsEvent(CategoryNewPaymentSystem, "Payment verification - needs retry");
        public static readonly AnalyticsEvent NPS_Payment_Lost                          = new AnalyticsEvent(CategoryNewPaymentSystem, "Payment - lost");
        public static readonly AnalyticsEvent NPS_Payment_Canceled                      = new AnalyticsEvent(CategoryNewPaymentSystem, "Payment - canceled");
        public static readonly AnalyticsEvent NPS_Transaction_Created                   = new AnalyticsEvent(CategoryNewPaymentSystem, "Transaction - created");
        public static readonly AnalyticsEvent NPS_Transaction_Create_Failed             = new AnalyticsEvent(CategoryNewPaymentSystem, "Transaction - failed to create");
        public static readonly AnalyticsEvent NPS_PaymentRecoveryFailed                 = new AnalyticsEvent(CategoryNewPaymentSystem, "Payment - recovery failed");
        public static readonly AnalyticsEvent NPS_Payment_Recovered                     = new AnalyticsEvent(CategoryNewPaymentSystem, "Payment - recovered");

        /// <summary>
        /// Remote asset events cover a package being pending or missing, a download attempt, the
        /// download itself, package errors, request sending and request timeout. They also cover
        /// the assets map being downloaded, failing to download or found invalid. Every label
        /// repeats the category text as a prefix.
        /// </summary>
        public static readonly AnalyticsEvent RemoteAssetsPackagePending                = new AnalyticsEvent(CategoryRemoteAssets, "Remote Assets - Package is pending");
        public static readonly AnalyticsEvent RemoteAssetsPackageMissing                = new AnalyticsEvent(CategoryRemoteAssets, "Remote Assets - Package is missing");
        public static readonly AnalyticsEvent RemoteAssetsPackageToDownloadAttempt      = new AnalyticsEvent(CategoryRemoteAssets, "Remote Assets - Package to download attempt");
        public static readonly AnalyticsEvent RemoteAssetsPackageDownload               = new AnalyticsEvent(CategoryRemoteAssets, "Remote Assets - Package download");
        public static readonly AnalyticsEvent RemoteAssetsPackageError                  = new AnalyticsEvent(CategoryRemoteAssets, "Remote Assets - Package error");
        public static readonly AnalyticsEvent RemoteAssetsRequestPackage                = new AnalyticsEvent(CategoryRemoteAssets, "Remote Assets - Send request package");
        public static readonly AnalyticsEvent RemoteAssetsRequestPackageTimeOut         = new AnalyticsEvent(CategoryRemoteAssets, "Remote Assets - Request package is time out");
        public static readonly AnalyticsEvent RemoteAssetsMapDownloadingError           = new AnalyticsEvent(CategoryRemoteAssets, "Remote Assets - assets map downloading error");
        public static readonly AnalyticsEvent RemoteAssetsMapDownloaded                 = new AnalyticsEvent(CategoryRemoteAssets, "Remote Assets - assets map downloaded");
        public static readonly AnalyticsEvent RemoteAssetsMapInvalid                    = new AnalyticsEvent(CategoryRemoteAssets, "Remote Assets - assets map is invalid");

        /// <summary>
        /// Boost messaging has one event when a messaging event is handled and one when it is lost.
        /// </summary>
        public static readonly AnalyticsEvent BoostMessageHandled                       = new AnalyticsEvent(CategoryBoost, "Boost - messaging event handled");
        public static readonly AnalyticsEvent BoostMessageLost                          = new AnalyticsEvent(CategoryBoost, "Boost - messaging event lost");

        /// <summary>
        /// The only Inbox event. It carries no range or value of its own, only a category and a
        /// label.
        /// </summary>
        public static readonly AnalyticsEvent InboxLevelValueOutOfRange                 = new AnalyticsEvent(CategoryInbox, "Level value out of range");
    }
}
