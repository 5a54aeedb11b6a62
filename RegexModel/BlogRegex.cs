using System;

namespace RegexModel
{
	/// <summary>
	/// Marks the type for runtime serialization, which stores the private fields below rather than
	/// the properties, so renaming a field changes the serialized form.
	/// </summary>
	[Serializable]
	public class BlogRegex
	{
		/// <summary>
		/// Each property reads and writes its backing field directly with no checks, so any string,
		/// null or empty included, is kept as given.
		/// </summary>
		public string BlogTitle { get => blogTitle; set => blogTitle = value; }
		public string Uid { get => uid; set => uid = value; }
		public string BlogPhoto { get => blogPhoto; set => blogPhoto = value; }
		public string ArticleInfo { get => articleInfo; set => articleInfo = value; }
		public string ArticleContent { get => articleContent; set => articleContent = value; }
		public string ArticleImages { get => articleImages; set => articleImages = value; }
		public string ArticleType { get => articleType; set => articleType = value; }
		public string InnerHtml { get => innerHtml; set => innerHtml = value; }
		public string Font { get => font; set => font = value; }

		/// <summary>
		/// Every field starts as null until its property is set.
		/// </summary>
		private string blogTitle;
		private string uid;
		private string blogPhoto;
		private string articleInfo;
		private string articleContent;
		private string articleImages;
		private string articleType;
		private string innerHtml;
		private string font;
	}
}
