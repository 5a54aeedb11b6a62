/*
 * Holds six string values in a serializable object that implements IRegexModel; each property
 * reads and writes its own private field without checks, so null or empty strings are stored as
 * given.
 */
using System;

namespace RegexMakerModel
{
    /// <summary>
    /// Serialization captures the private fields, so renaming any of them can stop earlier saved
    /// data from loading.
    /// </summary>
    [Serializable]
    public class SinaRegex:Interfaces.IRegexModel
    {
        private string blogTitle;

        public string BlogTitle
        {
            get { return blogTitle; }
            set { blogTitle = value; }
        }
        private string uid;

        public string Uid
        {
            get { return uid; }
            set { uid = value; }
        }
        private string blogPhoto;

        public string BlogPhoto
        {
            get { return blogPhoto; }
            set { blogPhoto = value; }
        }
        private string articleInfo;

        public string ArticleInfo
        {
            get { return articleInfo; }
            set { articleInfo = value; }
        }
        private string articleContent;

        public string ArticleContent
        {
            get { return articleContent; }
            set { articleContent = value; }
        }
        /// <summary>
        /// ArticleImages is held as one string, not a collection.
        /// </summary>
        private string articleImages;

        public string ArticleImages
        {
            get { return articleImages; }
            set { articleImages = value; }
        }
    }
}
