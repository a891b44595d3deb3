namespace Assets.Scripts.Com.Game
{
    /// <summary>
    /// Backgrounds of the repair scene, one per entry of GameBGDictionary.
    /// </summary>
    public enum GameBGType
    {
        common,
        bath,
        cabinet,
        laboratory
    }
}
