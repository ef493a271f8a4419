/*
 * Wraps AppsFlyer: Initialize starts it, and ConversionDataSuccess delivers conversion data, which
 * ConversionData and FirstLaunchConversionData expose. CheckFirstLaunch tests a data dictionary
 * and returns a bool.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Slots.Common.AppsFlyer
{
    public interface IAppsFlyerService
    {
        IDictionary<string, string> ConversionData { get; }
        IDictionary<string, string> FirstLaunchConversionData { get; }
        event Action<IDictionary<string, string>> ConversionDataSuccess;
        string AppsFlyerId { get; }
        Task Initialize();
        bool CheckFirstLaunch(IDictionary<string, string> data);
    }
}
