using RegexModel;

namespace Interfaces
{
    /// <summary>
    /// A site's pattern store: writes and reads its BlogRegex.
    /// </summary>
    public interface IRegexConfig
    {
        bool SavaConfig(string blogTitle, string uid, string blogPhoto, string articleInfo, string articleContent, string articleImages, string articleType, string innerHtml, string font);

        BlogRegex ReadConfig();
    }
}
