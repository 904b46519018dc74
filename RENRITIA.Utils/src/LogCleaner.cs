/*
 * Keeps the dated log files in the application's log folder within a file count, a total size and
 * a disk free-space floor by deleting the oldest ones. Clean gathers the matching files into one
 * name-sorted list and passes it through three deletion steps in turn. Each step removes what it
 * deletes from that list, so later steps only weigh the survivors. A file whose deletion throws
 * stays both on disk and in the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;


namespace RENRITIA.Utils
{
    public class LogCleaner
    {
        private const long LOGFILES_MAX_SIZE    = 3040870400;      // 保留的日志文件总大小不能超过约 3G
        private const int  LOGFILES_MAX_NUM     = 30;              // 保留的日志文件总数不能超过 30
        private const int  LOGFILES_FREESPACE   = 200 * 1024 * 1024; // 磁盘剩余空间不足 200M 时删最老日志文件

        //*** 删除过多的日志 ***
        public static void Clean()
        {
            // Locking on the type object keeps two Clean calls in this process from working on the
            // same files at once.
            lock (typeof(LogCleaner))
            {
                SortedList<string, FileInfo> list = GetLogFiles();
                DeleteExcessNumFiles(list);
                DeleteExcessSizeFiles(list);
                DeleteFilesToKeepFreespace(list);
            }
        }

        // 获取所有日志文件，按文件名从小到大排列：前者最老，后者最新
        private static SortedList<string, FileInfo> GetLogFiles()
        {
            SortedList<string, FileInfo> list = new SortedList<string, FileInfo>();
            string logDir = GetLogDir();
            if (Directory.Exists(logDir))
            {
                string[] names = Directory.GetFiles(logDir, "*.*", SearchOption.TopDirectoryOnly);
                foreach (string name in names)
                {
                    FileInfo fileInfo = new FileInfo(name);
                    string fileName = fileInfo.Name;
                    // Only names of dm, eight digits and .log qualify, so the live dm.log is never
                    // collected; with fixed-width digits, name order is date order.
                    string matchPattern = @"^dm[0-9]{8}\.log$";
                    // 文件名满足匹配条件并且文件存在 dm20160203.log 
                    if (Regex.IsMatch(fileName, matchPattern, RegexOptions.IgnoreCase) && fileInfo.Exists)
                    {
                        list.Add(fileName, fileInfo);
                    }
                }
            }
            return list;
        }

        private static void DeleteExcessNumFiles(SortedList<string, FileInfo> list)
        {
            if (list.Count > LOGFILES_MAX_NUM)
            {
                // Example: with 32 files, i runs from 1 down to 0, deleting the two oldest and
                // leaving 30. Walking backwards keeps RemoveAt from shifting indices still to be
                // visited.
                for (int i = list.Count - LOGFILES_MAX_NUM - 1; i >= 0; i--)
                {
                    try
                    {
                        list.Values[i].Delete();
                        list.RemoveAt(i);
                    }
                    catch (Exception) { }
                }
            }
        }

        private static void DeleteExcessSizeFiles(SortedList<string, FileInfo> list)
        {
            if (list.Count == 0)
                return;

            // 计算日志总大小
            long totalSize = 0;
            bool isExcess = false;
            int excessIndex = -1;
            // Sums from newest to oldest. The first file that pushes the total over the limit, and
            // every older one, is deleted, so the newest files that fit together are kept.
            for (int i = list.Count - 1; i >= 0; i--)
            {
                totalSize += list.Values[i].Length;
                if (totalSize > LOGFILES_MAX_SIZE)
                {
                    isExcess = true;
                    excessIndex = i;
                    break;
                }
            }

            if (isExcess)
            {
                for (int i = excessIndex; i >= 0; i--)
                {
                    try
                    {
                        list.Values[i].Delete(); 
                        list.RemoveAt(i);
                    }
                    catch (Exception) { }
                }
            }
        }

        // 根据 磁盘剩余空间 清理最老日志文件 确保还有200M剩余空间 
        private static void DeleteFilesToKeepFreespace(SortedList<string, FileInfo> list)
        {
            if (list.Count == 0)
                return;

            long diskSpace = GetDiskFreeSpace();
            // -1 means the drive's free space could not be found, so nothing is deleted.
            if (diskSpace == -1)
                return;

            if (diskSpace >= LOGFILES_FREESPACE)
                return;

            long requireFreespace = LOGFILES_FREESPACE - diskSpace;
            long size = 0;
            // Defaults to the newest index, so if all files together cannot free enough, all are
            // deleted. Example: 150M free needs 50M; oldest files of 30M and 30M reach 60M at
            // index 1, so indices 1 and 0 go.
            int deleteIndex = list.Count - 1;
            for (int i = 0; i < list.Count; i++)
            {
                size += list.Values[i].Length;
                if (size >= requireFreespace)
                {
                    deleteIndex = i;
                    break;
                }
            }

            for (int i = deleteIndex; i >= 0; i--)
            {
                try
                {
                    list.Values[i].Delete();
                    list.RemoveAt(i);
                }
                catch (Exception) { }
            }
        }

        private static string GetLogDir()
        {
            return Application.StartupPath + @"\log"; 
        }

        // 获取日志文件所在路径的磁盘剩余空间
        public static long GetDiskFreeSpace()
        {
            try
            {
                string logDir = GetLogDir();
                // A path with no colon makes IndexOf return -1 and Substring throw, which ends in
                // the -1 result.
                string driverLetter = logDir.Substring(0, logDir.IndexOf(':'));
                driverLetter += @":\";
                DriveInfo[] driveInfos = System.IO.DriveInfo.GetDrives();
                foreach (DriveInfo driverInfo in driveInfos)
                {
                    if (string.Compare(driverInfo.Name, driverLetter, true) == 0)
                    {
                        return driverInfo.TotalFreeSpace;
                    }
                }
            }
            catch (Exception) { }

            return -1;
        }

    }
}
