namespace garbeZo
{
    /// <summary>
    /// Base URL of the app's assets on each platform, where the web view finds its fonts.
    /// </summary>
    public interface IBaseUrl
    {
        string Get();
    }
}
