namespace Localization.Contracts
{
    public interface ILocalizationManager
    {
        string DefaultLang();

        string GetNumberStringFormat(double number, int decimalDigits, bool hideZeros);

        string GetNumberStringFormat(double number);

        void LoadFromString(string str);

        //Get localized text by key
        /// <param name="key">Key in localize json</param>
        /// <param name="fallbackText">Not need localized text or in case when localized text not found</param>
        /// <returns>Localized text</returns>
        string Get(string key, string fallbackText);

        string Get(string key);

        /// <param name="key">Key in localize json</param>
        /// <param name="fallbackText">Not need localized text or in case when localized text not found</param>
        /// <param name="parameters">Parameters for string.Format method</param>
        /// <returns>Localized and formated text</returns>
        string Get(string key, string fallbackText, params object[] parameters);

        string GetWithOrWithoutSuffix(string key, string suffix);

        string GetWithOrWithoutSuffix(string key, string suffix, string fallBack);

        string GetLocalizationCurrency(string currencyCode);

        string GetDate(int unixTimeStamp);

        string GetHourOfDay(int unixTimeStamp);

        void SetLanguage(string lang);

        void SetVersion(string version);

        void ResetTrad();
    }
}
