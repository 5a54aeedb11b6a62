/*
 * Downloads a page's raw bytes and decodes them to text, either as UTF-8 or with Encoding.Default,
 * catching and printing any download error.
 */
using System;
using System.Text;
using System.Net;
using BlogModel;
using RegexModel;

namespace ControlDLL
{
    public class GetWebHtml
    {
        /// <summary>
        /// 获取指定URL的Html文件
        /// </summary>
        /// <param name="url">获取指定URL的Html文件</param>
        public static string GetHtmlUTF8(string url)
        {
            string strHtml;
            try
            {
                WebClient myWebClient = new WebClient(); //实例化
                Byte[] pageData = myWebClient.DownloadData(url);
                strHtml = System.Text.Encoding.UTF8.GetString(pageData);
            }
            catch (Exception ex) //异常处理
            {
                Console.WriteLine("页面内容下载出错：" + ex.Message);
                // On any error this version returns an empty string, so callers cannot tell a
                // failed download from an empty page.
                strHtml = "";
            }
            return strHtml;
        }

        public static string GetHtmlDefault(string url)
        {
            string strHtml;
            try
            {
                WebClient myWebClient = new WebClient(); //实例化
                Byte[] pageData = myWebClient.DownloadData(url);
                strHtml = System.Text.Encoding.Default.GetString(pageData);
            }
            catch (Exception ex) //异常处理
            {
                Console.WriteLine("页面内容下载出错：" + ex.Message);
                // Unlike GetHtmlUTF8, a failure here gives null, which a caller must check before
                // using the text.
                strHtml = null;
            }
            return strHtml;
        }
    }
}
