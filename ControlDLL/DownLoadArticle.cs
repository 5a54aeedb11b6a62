/*
 * Saves one parsed article under the DownLoad folder of the start-up directory. DownLoad cleans
 * the title with Filter, fetches each image into a folder named after that title, and points the
 * body's image links at the local copies. It then calls getPage, which fills the HTML template
 * through DecorateInnerHtml and writes "<title>.html" beside the folder. The page is written even
 * when the image step throws, because getPage runs in a finally block.
 */
using System;
using System.IO;
using BlogModel;
using System.Net;


namespace ControlDLL
{
    public class DownLoadArticle
    {
        /// <summary>
        /// 将一个已经获取正文和图片链接的博文信息下载到本地
        /// </summary>
        public static void DownLoad(Article article, string articleTitle, string articleTime, string innerHtml, string font)
        {
            // Filtering must come first, because the cleaned title names the image folder and the
            // HTML file and is also the title put into the page.
            articleTitle = Filter(articleTitle);
            
            //创建博文下载的文件夹
            bool createDirectory = Directory.Exists(System.Windows.Forms.Application.StartupPath + @"\DownLoad");

            //判断当前目录中是否有下载目录
            if (!createDirectory)
            {
                //创建下载目录
                CreatDirectory(System.Windows.Forms.Application.StartupPath + @"\DownLoad\");
            }

            //博文下载文件目录
            var articlePath = System.Windows.Forms.Application.StartupPath + @"\DownLoad\" + articleTitle + @"\";

            // Exceptions here are only printed; images fetched so far stay on disk, and the page
            // is built from whatever link rewriting already happened.
            try
            {
                //下载博文图片
                if (article.ArticleImages.Count > 0)
                {
                    //创建当前博文下载的文件夹
                    CreatDirectory(articlePath);
                    WebClient webClient = new WebClient();
                    
                    foreach (var ai in article.ArticleImages)
                    {
                        int retryTime = 1;
                        String fileSuffix = "";
                        // The suffix is taken from the URL only when the last dot leaves at most
                        // four characters, dot included: "a/b.png" gives ".png" (7 - 3 = 4), while
                        // "a/b.jpeg" (8 - 3 = 5) or a URL with no dot falls back to ".jpg".
                        int index = ai.PicUrl.LastIndexOf('.');
                        if((index != -1) && (ai.PicUrl.Length - index <=4) )
                        {
                            fileSuffix = ai.PicUrl.Substring(index);
                        }else
                        {
                            fileSuffix = ".jpg";
                        }
                        
                        // This makes one first try plus up to two retries: retryTime goes 1, then
                        // 2, and the third failure leaves the loop so the next image is tried.
                        while (true)
                        {
                            try
                            {
                                webClient.DownloadFile(ai.PicUrl, articlePath + ai.PicName + fileSuffix);
                                break;
                            }
                            catch
                            {
                                if (retryTime <= 2)
                                {
                                    Console.WriteLine("重试第" + retryTime + "次");
                                    retryTime++;
                                    continue;
                                }
                                else
                                {
                                    // After the last failed try the link below is still rewritten
                                    // to the local path.
                                    break;
                                }
                            }
                        }
                        
                        //替换文件中的图片链接为本地图片的链接
                        article.ArticleContent = article.ArticleContent.Replace(ai.PicUrl, articleTitle + @"/" + ai.PicName + fileSuffix);
                    }
                    webClient.Dispose();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            finally
            {
                //生成本地静态页面
                getPage(articleTitle, article, articleTime, innerHtml, font);
            }
        }

        public static void DownLoadImage(Article article, string articleTitle, string articleTime)
        {
            
        }

        /// <summary>
        /// 通过html模板生成本地博文
        /// </summary>
        public static void getPage(string fileName, Article article, string time, string innerHtml, string font)
        {  
            // The HTML file sits beside the image folder, not inside it, which is why image links
            // become relative paths like "<title>/<name><suffix>".
            var filePath = System.Windows.Forms.Application.StartupPath + @"\DownLoad\" + fileName + @".html";
            using (System.IO.FileStream fs = new FileStream(filePath, FileMode.Create))
            using (StreamWriter streamWriter = new StreamWriter(fs))
            {
                string decorateHtml = DecorateInnerHtml.Decorate(innerHtml, fileName, article.ArticleUrl, time, article.ArticleType, article.ArticleContent, font);
                streamWriter.Write(decorateHtml);
                streamWriter.Flush();
            }
        }

        /// <summary>
        /// 创建指定路径的文件夹
        /// </summary>
        public static bool CreatDirectory(string path)
        {
            // When the folder cannot be created, this prints the message and returns false instead
            // of throwing; DownLoad does not look at the result.
            try
            {
                System.IO.Directory.CreateDirectory(path);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 将文件名处理成windows下可以创建的名字
        /// </summary>
        public static string Filter(string fileName)
        {
            // Dots and the characters Windows forbids in file names become underscores, so "a.b:c"
            // turns into "a_b_c".
            return fileName.Replace(".", "_").Replace("\"", "_").Replace("/", "_")
                .Replace(@"\", "_").Replace(":", "_").Replace("*", "_").Replace("?", "_")
                .Replace("<", "_").Replace(">", "_").Replace("|", "_");
        }
    }
}
