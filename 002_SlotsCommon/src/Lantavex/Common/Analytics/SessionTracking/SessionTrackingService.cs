/*
 * Builds deep-link attribution info for the session and keeps the tracking parameters up to date
 * from data delivered by the root event aggregator. HandleData is subscribed in the constructor
 * and unsubscribed in Dispose. It merges incoming key/value data into the shared
 * SessionTrackingParameters. For local notifications or pushes, it also overrides channel and
 * source before reporting to notification analytics. GetLinkData later reads those same parameters
 * to build a DeeplinkInfo, so the data handled earlier shapes the link it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Http;
using Monosyne.Ext;
using Slots.Common.Notifications.Local;
using XLog;

namespace Slots.Common.Analytics.SessionTracking
{
    public class SessionTrackingService: IDisposable
    {
        /// <summary>
        /// These are the values written into the channel, source, affiliate, campaign and creative
        /// parameters: the notification values by HandleData's paths, and the organic and open_app
        /// values by GetLinkData's fallback.
        /// </summary>
        private const string NoneKey = "none";
        private const string OrganicKey = "organic";
        private const string OpenAppKey = "open_app";
        private const string NotificationChValue = "crm";
        private const string LocalNotificationChValue = "local_push";
        private const string NotificationSrcValue = "mobile_push";
        private const string LocalNotificationSrcValue = "local_push";
        private const string NotificationAfpValue = "retention";
        private const string NotificationCmpValue = "client";
        private const string NotificationHourlyReminderValue = "hourly";
        private const string NotificationSuperReminderValue = "super";
        private const string NotificationNDaysValue = "generic";
        private const string NotificationBoost4HoursValue = "boost4hrs";
        private const string NotificationBoost1HoursValue = "boost1hrs";

        /// <summary>
        /// Incoming data containing this key is handled as a remote push payload.
        /// </summary>
        public const string MobilePushKey = "mobile_push_key";

        private const string Ampersand = "&";
        
        /// <summary>
        /// LinkType replaces a null link type when tracking values exist. EmptyLinkType marks the
        /// organic fallback.
        /// </summary>
        public const string LinkType = "url";
        public const string EmptyLinkType = "other";
        private static readonly Logger Log = LogManager.Default.GetLogger("SessionTrackingService");

        private readonly SessionTrackingParameters _parameters;
        private readonly RootEventAggregator _rootEventAggregator;
        private readonly Notifications.Analytics.NotificationsEventStreamController _analytics;

        public SessionTrackingService(SessionTrackingParameters parameters, 
            RootEventAggregator rootEventAggregator,
            Notifications.Analytics.NotificationsEventStreamController analytics)
        {
            _parameters = parameters;
            _rootEventAggregator = rootEventAggregator;
            _analytics = analytics;

            // The handler stays registered until Dispose is called.
            rootEventAggregator.DataReceived.SubscribeWithReplay(HandleData);
        }

        /// <summary>
        /// Returns one of three results. When any tracking value is non-empty, it returns filled
        /// fields plus the link with missing parameters appended. When there are no values but a
        /// coupon token, it returns the link as given. Otherwise it returns organic defaults.
        /// </summary>
        public DeeplinkInfo GetLinkData(string deepLink, string linkType)
        {
            DeeplinkInfo info = new DeeplinkInfo();
            info.LinkType = linkType;
            info.Link = deepLink;

            bool isAnyArguments = !string.IsNullOrEmpty(info.Link);
            Log.Info("request.link - " + info.Link);
            if (isAnyArguments)
            {
                // The link's query values are merged first, so its non-empty values override those
                // from settings or from earlier pushed data.
                _parameters.SetParameters(UriUtil.ParseQueryString(info.Link));
            }

            // user has deeplink
            if (_parameters.IsAnyKeyListParams)
            {
                // The live dictionary is passed on, so the "none" default that FillParams gives ch
                // is stored back into the shared parameters.
                var parameters = _parameters.ParametersDictionary;
                FillParams(parameters, info);

                if (info.LinkType == null)
                {
                    info.LinkType = LinkType;
                }

                string paramList = string.Empty;
                foreach (var key in Keys.KeysList)
                {
                    // Each key whose value is non-null and whose name does not appear anywhere in
                    // the link is appended as "&key=value". The check is a plain substring match
                    // on the whole link text.
                    paramList += TryAddParameter(key, parameters[key], info.Link ?? string.Empty);
                }
          
                if (string.IsNullOrEmpty(info.Link))
                {
                    // With no original link the list would start with '&', so that character is
                    // dropped. Example: ch "none", src "fb" and the rest null give
                    // "&ch=none&src=fb", which becomes "ch=none&src=fb".
                    paramList = paramList.Remove(0, 1);
                }
              
                info.Link += paramList;

                
                return info;
            }
            else if(_parameters.IsCoupon)
            {
                // A coupon link with no tracking values comes back with only Link and LinkType
                // set. The IsCoupon flag may come from HandleData rather than this link.
                return info;
            }
            
            // default values for organic link
            info.LinkType = EmptyLinkType;
            info.Channel = OrganicKey;
            info.Src = OrganicKey;
            info.Affiliate = OpenAppKey;
            // The pairs are built against an empty link, so all three are added. The first call
            // passes an empty separator, which gives "ch=organic&src=organic&afp=open_app".
            info.Link = TryAddParameter("ch", OrganicKey, string.Empty, string.Empty) 
                        + TryAddParameter("src", OrganicKey, string.Empty) 
                        + TryAddParameter("afp", OpenAppKey, string.Empty);
            
            return info;
        }

        /// <summary>
        /// Every key read here must exist in paramDict, or the indexer throws. A null or empty ch
        /// becomes "none" in both the dictionary and the request.
        /// </summary>
        private void FillParams(Dictionary<string, string> paramDict, DeeplinkInfo request)
        {
            paramDict["ch"] = !string.IsNullOrEmpty(paramDict["ch"]) ? paramDict["ch"] : NoneKey;

            request.Channel = paramDict["ch"];
            request.Src = paramDict["src"];
            request.Campaign = paramDict["cmp"];
            request.Affiliate = paramDict["afp"];
            request.CreativeString = paramDict["crt"];
            request.Param1 = paramDict["p1"];
            request.Param2 = paramDict["p2"];
            request.Param3 = paramDict["p3"];
        }

        /// <summary>
        /// Returns an empty string when the value is null or the link already contains the name. An
        /// empty value is still appended, so ("p1", "", "") gives "&amp;p1=".
        /// </summary>
        private string TryAddParameter(string name, string value, string link, string ampersand = Ampersand)
        {
            if (value == null || link.Contains(name))
            {
                return string.Empty;
            }

            return ampersand + name + "=" + value;
        }

        public void Dispose()
        {
            _rootEventAggregator.DataReceived.Unsubscribe(HandleData);
        }

        public void RemoveParams()
        {
            _parameters.RemoveParameters();
        }

        /// <summary>
        /// Each entry is logged and then merged into the parameters. A messagetype value routes to
        /// local-notification handling and takes precedence over mobile_push_key. Data with neither
        /// key only updates the parameters.
        /// </summary>
        private void HandleData(Dictionary<string, string> dict)
        {
            foreach (var data in dict)
            {
                Log.Info($"{data.Key} = {data.Value}");
            }

            _parameters.SetParameters(dict);
            Log.Info("HandleData dic:");
            
            string localNotificationMessageId =  dict.GetWithDefault("messagetype");
            if (localNotificationMessageId != null)
            {
                HandleLocalNotification(localNotificationMessageId);
                return;
            }

            if (dict.ContainsKey(MobilePushKey))
            {
                // Channel and source are forced to the push values after the merge, overriding
                // anything the payload carried for them.
                _parameters.ParametersDictionary["ch"] = NotificationChValue;
                _parameters.ParametersDictionary["src"] = NotificationSrcValue;
                HandleAppboyPushNotification(dict);
                return;
            }
        }

        /// <summary>
        /// The campaign id is looked up in three places, in order: a cmp key in the data, then the
        /// cmp parameter of the uri value, then that of the ab_uri value. A later source is tried
        /// only while the result is null or empty, and the id may still be empty when it is
        /// reported.
        /// </summary>
        private void HandleAppboyPushNotification(Dictionary<string, string> dict)
        {
            //cmp passes in ab deepLink dictionary's to deepLink-link from payload, but not in the data key
            string cmpLink = dict.GetWithDefault("cmp");
            if (cmpLink.IsNullOrEmpty())
            {
                //parsing from one DL to another
                string hostAndPathDL = dict.GetWithDefault("uri");
                cmpLink = new DeeplinkUrlParser().TryGetParameterByName(hostAndPathDL, "cmp");
            }

            if (cmpLink.IsNullOrEmpty())
            {
                //try to get cmp from deeplink
                string deepLink = dict.GetWithDefault("ab_uri");
                cmpLink = new DeeplinkUrlParser().TryGetParameterByName(deepLink, "cmp");
            }

            Log.Info($"Handle Appboy push notification. cmp: {cmpLink}");

            // Example: entries a=1 and b=2 are sent as "a - 1, b - 2", in dictionary enumeration
            // order.
            var rawPayload = string.Join(", ", dict.Select(x => x.Key + " - " + x.Value));
            _analytics.PushNotificationTracking(cmpLink, rawPayload);
        }

        /// <summary>
        /// A message id that is not an integer is only logged. A numeric id sets channel, source,
        /// affiliate and campaign to the local-push values, then applies per-type values.
        /// </summary>
        private void HandleLocalNotification(string localNotificationMessageId)
        {
            Log.Info($"Handle local notification. MessageId = {localNotificationMessageId}");

            if (int.TryParse(localNotificationMessageId, out var messageType))
            {
                Log.Info($"Message Type = {messageType}");
                _parameters.ParametersDictionary["ch"] = LocalNotificationChValue;
                _parameters.ParametersDictionary["src"] = "local_push";
                _parameters.ParametersDictionary["afp"] = NotificationAfpValue;
                _parameters.ParametersDictionary["cmp"] = NotificationCmpValue;
                
                string localNotificationCrtValue = string.Empty;
                switch ((LocalMessageType) messageType)
                {
                    case LocalMessageType.HourlyReminder:
                        _parameters.ParametersDictionary["crt"] = localNotificationCrtValue = NotificationHourlyReminderValue;
                        break;
                    case LocalMessageType.SuperReminder:
                        _parameters.ParametersDictionary["crt"] = localNotificationCrtValue = NotificationSuperReminderValue;
                        break;
                    case LocalMessageType.Boost4Hours:
                        // Boost types put the creative name plus p1 into cmp and leave crt
                        // unchanged. Example: p1 "7" gives "boost4hrs7", and a null p1 gives
                        // "boost4hrs".
                        _parameters.ParametersDictionary["cmp"] = 
                            (localNotificationCrtValue = NotificationBoost4HoursValue) + _parameters.ParametersDictionary["p1"];
                        break;
                    case LocalMessageType.Boost1Hour:
                        _parameters.ParametersDictionary["cmp"] =
                            (localNotificationCrtValue = NotificationBoost1HoursValue) + _parameters.ParametersDictionary["p1"];
                        break;
                    case LocalMessageType.RepeatEveryNDayReminder:
                        _parameters.ParametersDictionary["crt"] =localNotificationCrtValue = NotificationNDaysValue;
                        break;
                    default:
                        // An unknown type clears all five values that were just set, and it is
                        // still reported, with an empty creative.
                        _parameters.ParametersDictionary["ch"] = null;
                        _parameters.ParametersDictionary["src"] = null;
                        _parameters.ParametersDictionary["afp"] = null;
                        _parameters.ParametersDictionary["crt"] = null;
                        _parameters.ParametersDictionary["cmp"] = null;
                        break;
                }
                _analytics.LocalNotificationTracking(localNotificationCrtValue, _parameters.ParametersDictionary["p1"]);
            }
        }
    }
}
