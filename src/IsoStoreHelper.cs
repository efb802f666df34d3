/*
 * Wraps the application's isolated storage in static helpers for text files inside a directory and
 * for string settings. Each file method opens the per-application store, performs one operation
 * and disposes it, so the helpers share no state and need no call order.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.IO.IsolatedStorage;

namespace 英语谚语900句
{
   public static class IsolatedStorageHelper
    {
         // 读文件

        public static string ReadFromFile(string path)
        {
            string strContent = "";

            using (IsolatedStorageFile isolatedStorageFile = IsolatedStorageFile.GetUserStoreForApplication())
            {
                // FileMode.Open requires the file to already exist.
                using (StreamReader streamReader = new StreamReader(new IsolatedStorageFileStream(path, FileMode.Open, isolatedStorageFile)))
                {
                    while (streamReader.Peek() > 0)
                    {
                        // Lines are appended without their line breaks, so a file holding the
                        // lines "ab" and "cd" reads back as "abcd".
                        strContent += streamReader.ReadLine();
                    }
                }
                return strContent;
            }
        }

        //写文件
        public static void SaveToFile(string pathname, string filename, string fileContent)
        {
            using (IsolatedStorageFile isolatedStorageFile = IsolatedStorageFile.GetUserStoreForApplication())
            {
               // Creates the directory first so the file stream below can be opened inside it.
               if (!isolatedStorageFile.DirectoryExists(pathname))
               {
                   isolatedStorageFile.CreateDirectory(pathname);
               }
                // FileMode.Create replaces any existing file, so new content is never appended to
                // old content.
                using (StreamWriter streamWriter = new StreamWriter(new IsolatedStorageFileStream(pathname + "\\" + filename, FileMode.Create, isolatedStorageFile)))
                {
                    streamWriter.Write(fileContent);
                }
            }
        }

         //删除文件

        public static bool DeleteFile(string pathname, string filename)
        {
            using (IsolatedStorageFile isolatedStorageFile = IsolatedStorageFile.GetUserStoreForApplication())
            {
                // Returns false without error when either the directory or the file is absent;
                // true only after a deletion.
                if (!isolatedStorageFile.DirectoryExists(pathname))
                {
                    return false;
                }
                else
                {
                    if (isolatedStorageFile.FileExists(pathname + "\\" + filename))
                    {
                        isolatedStorageFile.DeleteFile(pathname + "\\" + filename);
                         return true;
                    }
                    else
                    {
                        return false;
                    }
                }

            }
        }

        //存储应用程序设置
        public static void SetSetting(string settingName, string settingValue)
        {
            // The indexer adds the key or overwrites its current value.
            IsolatedStorageSettings.ApplicationSettings[settingName] = settingValue;
        }

        //读取应用程序设置
        public static string GetIsoSetting(string settingName)
        {
            string strResult = "";

            IsolatedStorageSettings appSettings = IsolatedStorageSettings.ApplicationSettings;

            // A missing key yields the empty string, which the pages treat as having no saved
            // position.
            if (appSettings.Contains(settingName))
            {
                strResult = appSettings[settingName].ToString();
            }
            return strResult;
        }
    }
}
