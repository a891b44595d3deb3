namespace Assets.Scripts.Com.Services.Localization
{
    /// <summary>
    /// Languages the game knows (the names its callers use); see LocalizationManager.
    /// </summary>
    public enum LocalizationLanguage
    {
        English,
        Russian,
        fr_FR,
        de_DE
    }
}
