/*
 * Maps a site name to a new instance of its regex configuration, returned as IRegexConfig.
 */
using Interfaces;
using ControlDLL;

namespace Factory
{
   public class RegexConfigFactory
    {
        public static IRegexConfig CreatRegexConfig(string type)
        {
            IRegexConfig regexconfig = null;
            // Matching is exact and case-sensitive, so "sina" matches no case.
            switch (type)
            {
                case "Sina": regexconfig = new SinaRegexConfig();break;
                case "Baidu": regexconfig = new BaiduRegexConfig(); break;
                case "CnBlogs": regexconfig = new CnBlogsRegexConfig(); break;
            }

            // Any unmatched string, including null, leaves regexconfig null, so callers get null
            // back.
            return regexconfig;
        }
    }
}
