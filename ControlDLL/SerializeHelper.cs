/*
 * Saves and loads BlogRegex settings as binary files named after each site in the Regex folder of
 * the start-up directory. Serialize creates that folder when needed and overwrites any file
 * already there. DeSerialize reads the file back and gives null when it is missing or unreadable.
 */
using System;
using RegexModel;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace ControlDLL
{
    public class SerializeHelper
    {
        /// <summary>
        /// 获取指定文件中的正则表达式
        /// </summary>
        /// <param name="regexFile">获取指定文件中的正则表达式</param>
        public static BlogRegex DeSerialize(string regexFile)
        {
            BlogRegex blogRegex = null;

            // Checking first means a site that was never saved gives null quietly, with no message
            // printed.
            if (File.Exists(System.Windows.Forms.Application.StartupPath + @"\Regex\" + regexFile))
            {
                try
                {
                    using (FileStream fileStream = new FileStream(System.Windows.Forms.Application.StartupPath + @"\Regex\" + regexFile, FileMode.Open))
                    {
                        // The cast below needs the file to hold a BlogRegex; any other stored type
                        // throws, the message is printed, and null is returned.
                        BinaryFormatter formatter = new BinaryFormatter();

                        //通过序列化将正则表达式对外输出
                        blogRegex = (BlogRegex)formatter.Deserialize(fileStream);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            return blogRegex;
        }

        /// <summary>
        /// 将页面的正则表达式序列化到文件里
        /// </summary>
        /// <param name="regexFile">将页面的正则表达式序列化到文件里</param>
        public static bool Serialize(object ui, string regexFile)
        {
            if(!Directory.Exists(System.Windows.Forms.Application.StartupPath + @"\Regex\"))
                    {
                        Directory.CreateDirectory(System.Windows.Forms.Application.StartupPath + @"\Regex\");
                    }
            try
            {
                FileStream fileStream = null;
                // FileMode.Create truncates an earlier file of the same name, so each save
                // replaces the whole configuration.
                fileStream = new FileStream(System.Windows.Forms.Application.StartupPath + @"\Regex\" + regexFile, FileMode.Create);
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(fileStream, ui);
                fileStream.Close();
                return true;
            }
            catch (Exception)
            {
                // Any error while opening or writing turns into false, with nothing printed.
                return false;
            }
           
        }
    }
}
