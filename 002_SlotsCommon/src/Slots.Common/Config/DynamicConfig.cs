/*
 * Wraps a nested dictionary config and answers lookups by colon-separated key paths. The map is
 * either built by an IDynamicConfigParser or passed in ready-made. A lookup tries the common
 * section, then the section for the platform set by SetPlatform, then the stage section named by
 * StageName, so a common value shadows platform and stage values. Init validates the required
 * sections once at construction. The DEV_BUILD-only Append methods can later merge extra stages
 * and common settings into the same map, and ConfigVersion is computed on first read and then
 * cached.
 */
using Monosyne.Dev;
using Newtonsoft.Json;
using Slots.Common.DeviceInfo;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using XLog;

namespace Slots.Common.Config
{
    public class DynamicConfig : IDynamicConfig
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("DynamicConfig");

        private readonly bool _isIntegrated;
        
        private const char SeparatorChar = ':';
        private const string CommonSection = "common";
        private const string StageSection = "stage_specific";
        private const string PlatformSection = "platform_specific";
        private const string DefaultTimeStampFormat = @"dd\:hh\:mm";
        private const string DefaultStageName = "Stage25";

        private Dictionary<object, object> _settingsMap;
        private string _stageName;
        private PlatformType _platformType;
        private string _appVersion;
        private string _configVersion;
        
        /// <summary>
        /// When a map is given, the parser and config string are unused and isIntegrated is
        /// ignored, which leaves _isIntegrated false; otherwise the config string is parsed. Both
        /// paths are validated by Init.
        /// </summary>
        public DynamicConfig(IDynamicConfigParser configParser, string config = null, bool isIntegrated = false, Dictionary<object, object> map = null)
        {
            if (map == null)
            {
                _isIntegrated = isIntegrated;
                map = configParser.Parse(config);
            }

            Init(map);
        }

        public string StageName
        {
            get
            {
                _stageName = "Prod";
                return _stageName;
            }
            set
            {
                _stageName = value;
                Log.Info($"Stage {value} is used");
            }
        }

        /// <summary>
        /// Rejects a map that lacks stage_specific or common, or whose common section lacks
        /// servers, social or other; the map is stored only after every check passes. The platform
        /// section is not required. If common is not a Dictionary&lt;object, object&gt;, the cast
        /// throws InvalidCastException.
        /// </summary>
        private void Init(Dictionary<object, object> map)
        {
            if (map == null)
            {
                throw new ArgumentNullException(nameof(map));
            }

            if (!map.TryGetValue(StageSection, out object stagesConfig) || stagesConfig == null)
            {
                throw new ArgumentException("Config settings map invalid - it not contains information about stages");
            }

            if (!map.TryGetValue(CommonSection, out object commonConfig) || commonConfig == null)
            {
                throw new ArgumentException("Config settings map invalid - it not contains information about common data");
            }

            var commonConfigDictionary = (Dictionary<object, object>) map[CommonSection];
            if (commonConfigDictionary == null)
            {
                throw new ArgumentException("Config settings map invalid - it not contains common information section");
            }

            if (!commonConfigDictionary.TryGetValue("servers", out object serversConfig) || serversConfig == null)
            {
                throw new ArgumentException("Config settings map invalid - it not contains information about servers");
            }

            if (!commonConfigDictionary.TryGetValue("social", out object socialConfig) || socialConfig == null)
            {
                throw new ArgumentException("Config settings map invalid - it not contains information about connection to social fetures");
            }

            if (!commonConfigDictionary.TryGetValue("other", out object otherConfig) || otherConfig == null)
            {
                throw new ArgumentException("Config settings map invalid - it not contains information about analytics predefinitions");
            }

            _settingsMap = map;
        }

        public void SetPlatform(PlatformType platformType)
        {
            _platformType = platformType;
            Log.Info($"Platform {platformType} is used");
        }

        public void SetAppVersion(string version)
        {
            _appVersion = version;
        }

        /// <summary>
        /// Returns default(T) instead of throwing when no section has the key. A value of another
        /// type still throws InvalidCastException at the final cast.
        /// </summary>
        public virtual T GetValueSafe<T>(string keyPath)
        {
            return GetFromSections<T>(keyPath, true);
        }

        public T GetValue<T>(string keyPath)
        {
            return GetFromSections<T>(keyPath);
        }

        /// <summary>
        /// With the default format, "01:02:30" parses as 1 day, 2 hours and 30 minutes. A missing
        /// key or a mismatched format throws.
        /// </summary>
        public TimeSpan GetTimeSpan(string keyPath, string format = DefaultTimeStampFormat)
        {
            return TimeSpan.ParseExact(GetFromSections<string>(keyPath), format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns null instead of throwing when the key is missing, the value is empty, or it does
        /// not match the format.
        /// </summary>
        public TimeSpan? TryGetTimeSpan(string keyPath, string format = DefaultTimeStampFormat)
        {
            var timestamp = GetFromSections<string>(keyPath, true);
            if (!string.IsNullOrEmpty(timestamp))
            {
                if (TimeSpan.TryParseExact(timestamp, format, CultureInfo.InvariantCulture, out var timeSpan))
                {
                    return timeSpan;
                }
            }

            return null;
        }

        /// <summary>
        /// The value at the path must be a JSON array string, which Json.NET deserializes.
        /// </summary>
        public TItem[] GetArrayOf<TItem>(string keyPath)
        {
            return JsonConvert.DeserializeObject<TItem[]>(GetFromSections<string>(keyPath));
        }

        /// <summary>
        /// Returns the keys of stage_specific as stage names; a non-string key makes the cast
        /// throw.
        /// </summary>
        public List<string> GetStages()
        {
            return ((IDictionary<object, object>)TryGetByPath(StageSection)).Keys.Cast<string>().ToList();
        }

        /// <summary>
        /// Because of the Conditional attribute, calls to this method are removed from builds that
        /// do not define DEV_BUILD.
        /// </summary>
        [System.Diagnostics.Conditional("DEV_BUILD")]
        public void AppendStages(IReadOnlyDictionary<object, object> stageDictionary)
        {
            if (stageDictionary == null)
            {
                return;
            }
            
            var configStagesMap = (IDictionary<object, object>)TryGetByPath(StageSection);
            // Before the default stage is dropped, any of its server entries missing from the
            // incoming stages are copied into them. Then each incoming stage replaces any stage
            // with the same key.
            if (configStagesMap.TryGetValue(DefaultStageName, out var stageContent))
            {
                TryMergeStages(stageDictionary, stageContent, "servers");
            }
            configStagesMap.Remove(DefaultStageName);
            foreach (var keyValuePair in stageDictionary)
            {
                configStagesMap[keyValuePair.Key] = keyValuePair.Value;
            }
        }

        /// <summary>
        /// Compares only against the first incoming stage. Keys in the current stage's section that
        /// the first stage lacks are copied, with the current values, into that section of every
        /// incoming stage. For example, current servers {api, cdn} and first incoming servers {api}
        /// give {cdn}, which each incoming stage then receives. A cast or lookup failure is logged
        /// and stops the merge, possibly after some stages were already updated.
        /// </summary>
        private void TryMergeStages(IReadOnlyDictionary<object, object> stageDictionary, object currentStage, string section)
        {
            try
            {
                // Returns without merging when the first incoming stage has no such section.
                if (!((Dictionary<object, object>) stageDictionary.First().Value).TryGetValue(section, out var firstStageSection))
                {
                    return;
                }

                var firstStageUrls = ((Dictionary<object, object>) firstStageSection).Keys;
                var currentStageSection =
                    (Dictionary<object, object>) ((Dictionary<object, object>) currentStage)[section];
                var excludedUrls = currentStageSection.Keys.Except(firstStageUrls).ToList();
                if (!excludedUrls.Any())
                {
                    return;
                }
                
                foreach (var keyValuePair in stageDictionary)
                {
                    var stageContent = (Dictionary<object, object>) ((Dictionary<object, object>) keyValuePair.Value)[section];
                    foreach (object url in excludedUrls)
                    {
                        stageContent[url] = currentStageSection[url];
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error while merging stages", ex);
            }
        }

        /// <summary>
        /// With an empty mainKey, each entry is written straight into the common section. Otherwise
        /// it goes into the dictionary at common[mainKey], which must already exist or the indexer
        /// throws.
        /// </summary>
        [System.Diagnostics.Conditional("DEV_BUILD")]
        public void AppendCommonSettings(Dictionary<object, object> commonSettings, string mainKey = "")
        {
            if (commonSettings == null)
            {
                return;
            }

            var configCommonMap = (IDictionary<object, object>) TryGetByPath(CommonSection);
            foreach (var keyValuePair in commonSettings)
            {
                if (string.IsNullOrEmpty(mainKey))
                {
                    configCommonMap[keyValuePair.Key] = commonSettings[keyValuePair.Key];
                }
                else
                {
                    ((IDictionary<object, object>) configCommonMap[mainKey])[keyValuePair.Key] =
                        commonSettings[keyValuePair.Key];
                }
            }
        }

        /// <summary>
        /// Returns null both for an unknown stage and for a stage whose content is not a
        /// Dictionary&lt;object, object&gt;.
        /// </summary>
        public Dictionary<object, object> GetStageInfo(string stageName)
        {
            var stagesMap = (IDictionary<object, object>)TryGetByPath(StageSection);
            return stagesMap.TryGetValue(stageName, out object stageContent)
                ? stageContent as Dictionary<object, object>
                : null;
        }

        /// <summary>
        /// Converts each item with Convert.ChangeType, so a stored list of longs can be read as
        /// List&lt;int&gt;; an item that cannot convert throws.
        /// </summary>
        public List<TItem> GetListOf<TItem>(string keyPath)
        {
            var listData = GetFromSections<List<object>>(keyPath);
            return new List<TItem>(listData.Select(v => (TItem)Convert.ChangeType(v, typeof(TItem))));
        }

        /// <summary>
        /// Cached after the first read, so a later SetAppVersion does not change the value. A
        /// missing or zero version falls back to _appVersion; any other value is read as Unix
        /// seconds, so 86400 formats as Friday, Jan 02 1970 00:00:00.
        /// </summary>
        public string ConfigVersion
        {
            get
            {
                if (_configVersion != null)
                {
                    return _configVersion;
                }

                long timestamp = GetValueSafe<long>("other:version");
                _configVersion = timestamp == 0 ? _appVersion : DateTimeOffset.FromUnixTimeSeconds(timestamp).ToString("dddd, MMM dd yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                if (_isIntegrated)
                {
                    _configVersion += " integrated";
                }

                return _configVersion;
            }
        }

        /// <summary>
        /// Returns the first non-null hit from common:keyPath, then
        /// platform_specific:&lt;platform&gt;:keyPath, then
        /// stage_specific:&lt;StageName&gt;:keyPath. A stored null counts as missing, so it falls
        /// through to the next section.
        /// </summary>
        private T GetFromSections<T>(string keyPath, bool withoutException = false)
        {
            var val = TryGetByPath($"{CommonSection}{SeparatorChar}{keyPath}");
            
            if (val == null)
            {
                val = TryGetByPath($"{PlatformSection}{SeparatorChar}{_platformType}{SeparatorChar}{keyPath}");
            }
            
            if (val == null)
            {
                if (StageName == null && !withoutException)
                {
                    throw new InvalidOperationException("Stage is not selected\n" + GetExceptionMessage(keyPath));
                }

                val = TryGetByPath($"{StageSection}{SeparatorChar}{StageName}{SeparatorChar}{keyPath}");
                if (val == null)
                {
                    if (withoutException)
                    {
                        return default;
                    }
                    
                    throw new ArgumentException(GetExceptionMessage(keyPath));
                }
            }

            return (T) val;
        }
        
        private string GetExceptionMessage(string keyPath)
        {
            // Embeds the whole settings map as indented JSON, so the message can be large.
            string dynamicConfig = JsonConvert.SerializeObject(_settingsMap, Formatting.Indented);
            return $"DynamicConfig keypath: '{keyPath}'\nDynamicConfig: '{dynamicConfig}'";
        }
        
        /// <summary>
        /// Walks the map one path segment at a time. It returns null as soon as a step is not a
        /// Dictionary&lt;object, object&gt;, or the key is absent or null. Empty segments are
        /// dropped, so "common::servers" reads the same as "common:servers", and an empty path
        /// returns the whole map.
        /// </summary>
        private object TryGetByPath(string keyPath)
        {
            var keys = keyPath.Split(new[] {SeparatorChar}, StringSplitOptions.RemoveEmptyEntries);

            object val = _settingsMap;

            foreach (var key in keys)
            {
                var dict = (val as Dictionary<object, object>);

                if (dict == null)
                {
                    return null;
                }

                object cut = null;
                dict.TryGetValue(key, out cut);
                if (cut == null)
                {
                    return null;
                }

                val = cut;
            }

            return val;
        }
    }
}
