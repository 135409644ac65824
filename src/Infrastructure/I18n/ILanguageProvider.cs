namespace NorleVio.Infrastructure.I18n
{
    public interface ILanguageProvider
    {
        /// <summary>
        /// Retrieve a string from a language pack (current selected or default if not found)
        /// </summary>
        /// <param name="key">String key</param>
        /// <returns>String associated with key (based on culture)</returns>
        string GetString(string key);

        /// <summary>
        /// Retrieve a string from a language pack (current selected but not default if not found)
        /// </summary>
        /// <param name="key">String key</param>
        /// <returns>String associated with key (based on culture)</returns>
        string GetStringIfExist(string key);

        /// <summary>
        /// Clear and load language packs (See ILanguageRepository)
        /// </summary>
        /// <remarks>
        /// If multiple providers shares same language repository, call can be done only one time
        /// </remarks>
        void Load();
    }
}
