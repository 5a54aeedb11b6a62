/*
 * Holds six independent strings in one serializable object. Each public property reads and writes
 * its own private field with no checks, so null, empty or any text is stored exactly as given.
 */
using System;

namespace RegexMaker
{
    /// <summary>
    /// Runtime serialization stores the private fields rather than the properties, so renaming a
    /// field changes the serialized form.
    /// </summary>
    [Serializable]
    public class SinaRegex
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

        private string articleImages;

        /// <summary>
        /// Like the other properties, this is a single string, and nothing here splits or parses
        /// it.
        /// </summary>
        public string ArticleImages
        {
            get { return articleImages; }
            set { articleImages = value; }
        }

    }
}
