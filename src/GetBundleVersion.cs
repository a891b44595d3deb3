/// <summary>
/// The app's version string, as in the store listing.
/// </summary>
public static class GetBundleVersion
{
    public const string BundleVersion = "1.0";
}
