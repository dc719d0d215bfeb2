/*
 * Typed lookups of configuration values by string key, plus a call that sets up the default
 * values.
 */
namespace Configuration.Services
{
    public interface IConfigurationService
    {
        string GetStringValue(string key);
        long GetLongValue(string key);
        int GetIntValue(string key);
        double GetDoubleValue(string key);
        bool GetBoolValue(string key);

        void InitializeDefaultValue();
    }
}
