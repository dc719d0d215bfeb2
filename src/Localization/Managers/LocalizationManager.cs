/*
 * Holds the texts of one language, read from StreamingAssets/Localization/messages-{lang}.json (a
 * flat key → text object), and answers the localization step of the plugin initialization order:
 * on the first request it loads the file of the current language ("en" unless SetLanguage chose
 * another) and then announces that localization is ready. A file that cannot be read is logged and
 * the game goes on with the callers' fallback texts.
 */
using System;
using System.Collections.Generic;
using Common.Web;
using Common.Zenject;
using Localization.Contracts;
using Newtonsoft.Json;
using PluginsAdditions.LocalizationAdditions.Signals;
using UniRx;
using UnityEngine;
using User.Models;
using Zenject;

namespace Localization.Managers
{
    /// <summary>
    /// Acts as the text lookup and as the observable of the ready signal; Subscribe forwards to a
    /// replay subject that is never completed here, so a subscriber that arrives after the load
    /// still hears the signal.
    /// </summary>
    public class LocalizationManager : AbstractController, ILocalizationManager, IObservable<LocalizationInitializedInfo>
    {
        [Inject]
        private IObservable<WantToInitializeLocalizationInfo> wantToInitializeLocalizationStream;
        [Inject]
        private IObservableWWWService observableWwwService;

        private readonly ReplaySubject<LocalizationInitializedInfo> subject = new ReplaySubject<LocalizationInitializedInfo>();
        /// <summary>
        /// Empty until a file loads, so every Get before then returns its fallback; LoadFromString
        /// replaces the whole dictionary rather than merging into it.
        /// </summary>
        private Dictionary<string, string> texts = new Dictionary<string, string>();
        /// <summary>
        /// Read only when the first request arrives, so SetLanguage must run before it; a later
        /// change loads nothing.
        /// </summary>
        private string language;
        private string version;

        public LocalizationManager()
        {
            language = DefaultLang();
        }

        protected override void InitializeController()
        {
            // First takes only the first request, so the file is fetched at most once per
            // initialization and later requests are ignored.
            wantToInitializeLocalizationStream
                .First()
                .SelectMany(_ => observableWwwService.Get(string.Format(ConfigPaths.LocalizationStreamingAssetPath, language)))
                .Subscribe(json =>
                {
                    LoadFromString(json);
                    subject.OnNext(new LocalizationInitializedInfo());
                }, error =>
                {
                    Debug.LogErrorFormat("Localization file for '{0}' not loaded: {1}", language, error.Message);
                    // The ready signal goes out with OnNext, not OnError, so the initialization
                    // order goes on and texts stay as they were.
                    subject.OnNext(new LocalizationInitializedInfo());
                })
                .AddTo(Disposable);
        }

        public IDisposable Subscribe(IObserver<LocalizationInitializedInfo> observer)
        {
            return subject.Subscribe(observer);
        }

        public string DefaultLang()
        {
            return "en";
        }

        public void LoadFromString(string str)
        {
            // Newtonsoft gives null for the JSON literal null, which becomes an empty table; after
            // loading {"play":"Jouer"}, Get("play") returns "Jouer".
            texts = JsonConvert.DeserializeObject<Dictionary<string, string>>(str) ?? new Dictionary<string, string>();
        }

        public string Get(string key)
        {
            // The key is its own fallback, so a missing key shows the key itself.
            return Get(key, key);
        }

        public string Get(string key, string fallbackText)
        {
            return texts.TryGetValue(key, out var text) ? text : fallbackText;
        }

        public string Get(string key, string fallbackText, params object[] parameters)
        {
            // Parameters fill whichever text is found, translated or fallback: "Level {0}" with 3
            // gives "Level 3".
            return string.Format(Get(key, fallbackText), parameters);
        }

        public string GetWithOrWithoutSuffix(string key, string suffix)
        {
            return GetWithOrWithoutSuffix(key, suffix, key);
        }

        public string GetWithOrWithoutSuffix(string key, string suffix, string fallBack)
        {
            // With key "title" and suffix "_ios", looks up "title_ios", then "title", then the
            // fallback.
            return texts.TryGetValue(key + suffix, out var text) ? text : Get(key, fallBack);
        }

        public string GetNumberStringFormat(double number, int decimalDigits, bool hideZeros)
        {
            // For 2.5 and two digits, hideZeros gives format "0.##" and "2.5", otherwise "F2" and
            // "2.50", in the current culture.
            return number.ToString(hideZeros ? "0." + new string('#', decimalDigits) : "F" + decimalDigits);
        }

        public string GetNumberStringFormat(double number)
        {
            return number.ToString();
        }

        public string GetLocalizationCurrency(string currencyCode)
        {
            return Get(currencyCode, currencyCode);
        }

        public string GetDate(int unixTimeStamp)
        {
            // Converts to the device's local time zone, then formats with the current culture's
            // short date pattern.
            return DateTimeOffset.FromUnixTimeSeconds(unixTimeStamp).LocalDateTime.ToShortDateString();
        }

        public string GetHourOfDay(int unixTimeStamp)
        {
            return DateTimeOffset.FromUnixTimeSeconds(unixTimeStamp).LocalDateTime.ToShortTimeString();
        }

        public void SetLanguage(string lang)
        {
            language = lang;
        }

        public void SetVersion(string version)
        {
            this.version = version;
        }

        public void ResetTrad()
        {
            texts.Clear();
        }
    }
}
