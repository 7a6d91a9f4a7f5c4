/*
 * Wraps System.IO.Directory calls behind an existence check, so deletes on a missing directory do
 * nothing and listings of a missing directory return null instead of throwing. Move and Copy build
 * on these helpers. Move clears an existing destination before renaming, unless both paths resolve
 * to the same place, and Copy walks the tree recursively.
 */
using System;
using System.IO;
using System.Security.AccessControl;
namespace TELDARA.IO.FileDirectory
{
    /// <summary>
    /// 文件夹操作类2010-3-23
    /// </summary>
    public static class DirectoryInstance
    {
        /// <summary>
        /// 在指定路径中创建所有目录和子目录，除非它们已经存在。
        /// </summary>
        /// <param name="path">创建的目录路径。这不是一个区分大小写的路径。</param>
        /// <returns>DirectoryInfo，首先确定是否存在该路径的文件夹，如果不存在 则创建，否则创建是不成功的</returns>
        public static DirectoryInfo CreateDirectory(string path)
        {
            // Returns the DirectoryInfo whether the folder was created now or already existed; an
            // existing folder is left as it is.
            DirectoryInfo directoryInfo = new DirectoryInfo(path);
            if (!directoryInfo.Exists) directoryInfo.Create();
            return directoryInfo;
        }
        /// <summary>
        /// 在指定路径中创建目录，并应用指定的Windows安全性。
        /// </summary>
        /// <param name="path">创建的目录路径。 这不是一个区分大小写的路径。</param>
        /// <param name="directorySecurity">表示应用于目录的访问控制和审核安全性。</param>
        /// <returns>DirectoryInfo</returns>
        public static DirectoryInfo CreateDirectory(string path, DirectorySecurity directorySecurity)
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(path);
            // The security settings apply only when the folder is created here; an existing folder
            // keeps its own.
            if (!directoryInfo.Exists) directoryInfo.Create(directorySecurity);
            return directoryInfo;
        }
        /// <summary>
        /// 删除指定目录
        /// </summary>
        /// <param name="path">删除空目录的名称</param>
        public static void Delete(string path)
        {
            // Without recursive, Directory.Delete throws if the folder still has contents.
            if (Exists(path)) Directory.Delete(path);
        }
        /// <summary>
        ///  删除指定的目录，并根据该值确定是否删除目录中的所有子目录和文件。
        /// </summary>
        /// <param name="path">要删除的目录的名称。</param>
        /// <param name="recursive">1.要删除文件夹必须为空；2.如果要删除文件夹里面有子文件及子文件夹，就必须设置true</param>
        public static void Delete(string path, bool recursive)
        {
            if (Exists(path)) Directory.Delete(path, recursive);
        }
        /// <summary>
        /// 确定给定路径是否引用磁盘上的现有目录。
        /// </summary>
        /// <param name="path">要测试的路径。</param>
        /// <returns></returns>
        public static bool Exists(string path)
        {
            return Directory.Exists(path);
        }
        /// <summary>
        /// 获取指定目录的名称。
        /// </summary>
        /// <param name="path">文件的路径。</param>
        /// <returns></returns>
        public static string[] GetDirectories(string path)
        {
            // Null, not an empty array, signals a missing directory, so callers must test for null
            // before iterating.
            if (Exists(path)) return Directory.GetDirectories(path);
            return null;
        }
        /// <summary>
        /// 返回与指定的搜索模式匹配的目录（包括其路径）的名称。
        /// </summary>
        /// <param name="path">获取指定搜索模式的子目录的路径。这不是一个区分大小写的路径。</param>
        /// <param name="searchPattern">与path中的子目录名匹配的搜索字符串。该参数不能以两个句点（ ..）结尾，也不能包含两个句点后面跟DirectorySeparatorChar或句点后跟AltDirectorySeparatorChar的任何其他无效字符，也不能包含InvalidPathChars中定义的任何其他无效字符。</param>
        /// <returns></returns>
        public static string[] GetDirectories(string path, string searchPattern)
        {
            if (Exists(path)) return Directory.GetDirectories(path, searchPattern);
            return null;
        }
        /// <summary>
        /// 返回与指定的搜索模式匹配并且使用某个值确定是否搜索子目录的目录（包括其路径）的名称。
        /// </summary>
        /// <param name="path">获取指定搜索模式的子目录的路径。这不是一个区分大小写的路径。</param>
        /// <param name="searchPattern">与path中的子目录名匹配的搜索字符串。该参数不能以两个句点（ ..）结尾，也不能包含两个句点后面跟DirectorySeparatorChar或句点后跟AltDirectorySeparatorChar的任何其他无效字符，也不能包含InvalidPathChars中定义的任何其他无效字符。</param>
        /// <param name="searchOption">SearchOption值之一，指定搜索操作是应该包括所有子目录还是仅包括当前目录。</param>
        /// <returns></returns>
        public static string[] GetDirectories(string path, string searchPattern, SearchOption searchOption)
        {
            if (Exists(path)) return Directory.GetDirectories(path, searchPattern, searchOption);
            return null;
        }
        /// <summary>
        /// 返回指定目录中的文件的名称（包括其路径）。
        /// </summary>
        /// <param name="path">要搜索的目录的路径。</param>
        /// <returns></returns>
        public static string[] GetFiles(string path)
        {
            // Same rule as GetDirectories: a missing directory gives null.
            if (Exists(path)) return Directory.GetFiles(path);
            return null;
        }
        /// <summary>
        /// 返回与指定目录（包括其路径）中的搜索模式匹配的文件的名称。
        /// </summary>
        /// <param name="path">要搜索的目录的路径。</param>
        /// <param name="searchPattern">搜索字符串。该参数不能以两个句点（ ..）结尾，也不能包含两个句点后面跟DirectorySeparatorChar或句点后跟AltDirectorySeparatorChar的任何其他无效字符，也不能包含InvalidPathChars中定义的任何其他无效字符。</param>
        /// <returns></returns>
        public static string[] GetFiles(string path, string searchPattern)
        {
            if (Exists(path)) return Directory.GetFiles(path, searchPattern);
            return null;
        }
        /// <summary>
        /// 返回某个目录中与指定的搜索模式匹配并且使用某个值确定是否搜索子目录的文件的名称（包括其路径）。
        /// </summary>
        /// <param name="path">要搜索的目录的路径。</param>
        /// <param name="searchPattern">搜索字符串。该参数不能以两个句点（ ..）结尾，也不能包含两个句点后面跟DirectorySeparatorChar或句点后跟AltDirectorySeparatorChar的任何其他无效字符，也不能包含InvalidPathChars中定义的任何其他无效字符。</param>
        /// <param name="searchOption">SearchOption值之一，指定搜索操作是应该包括所有子目录还是仅包括当前目录。</param>
        /// <returns></returns>
        public static string[] GetFiles(string path, string searchPattern, SearchOption searchOption)
        {
            if (Exists(path)) return Directory.GetFiles(path, searchPattern, searchOption);
            return null;
        }

        /// <summary>
        /// 将文件或目录及其内容移到新位置。
        /// </summary>
        /// <param name="sourceDirName">要移动的文件或目录的路径。</param>
        /// <param name="destDirName">sourceDirName 的目标路径。已存在的目标目录会先被删除。</param>
        public static void Move(string sourceDirName, string destDirName)
        {
            // An existing destination folder is deleted first, but only when the source exists as
            // a folder or file and the two paths differ, because Directory.Move cannot move onto
            // an occupied target. Example: moving C:\a to C:\b while C:\b exists deletes C:\b with
            // its contents, then renames C:\a to C:\b.
            if (!String.IsNullOrEmpty(sourceDirName) && (Exists(sourceDirName) || File.Exists(sourceDirName)) && Exists(destDirName) && !IsSamePath(sourceDirName, destDirName)) Delete(destDirName, true);
            if (!String.IsNullOrEmpty(sourceDirName) && !String.IsNullOrEmpty(destDirName))
            {
                // The same-path check skips the move entirely: C:\a\ and C:\a resolve to one
                // folder, so nothing is deleted or moved.
                if (!IsSamePath(sourceDirName, destDirName)) Directory.Move(sourceDirName, destDirName);

            }
        }
        private static bool IsSamePath(string a, string b)
        {
            // Both paths are expanded to full form and lose trailing separators before comparison,
            // so relative and absolute spellings of one folder match.
            char[] separators = { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
            // Windows paths ignore letter case; elsewhere a case-only rename is a real move.
            return String.Equals(Path.GetFullPath(a).TrimEnd(separators), Path.GetFullPath(b).TrimEnd(separators),
                Path.DirectorySeparatorChar == '\\' ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
        }
        /// <summary>
        /// 自定义复制文件夹
        /// </summary>
        /// <param name="sourceDirName"></param>
        /// <param name="destDirName"></param>
        /// <param name="isAll"></param>
        public static void Copy(string sourceDirName, string destDirName, bool isAll)
        {
            //代表全部复制
            if (isAll)
            {
                // With isAll the source folder itself is recreated under destDirName: copying
                // D:\src into E:\bak puts its files in E:\bak\src. A trailing separator on
                // sourceDirName makes GetFileName return no name, so the files go straight into
                // destDirName.
                string dirName = Path.GetFileName(sourceDirName) as string;
                destDirName = Path.Combine(destDirName, dirName);
                CreateDirectory(destDirName);
            }

            // With isAll false, files are written straight into destDirName, which this method
            // does not create; existing files of the same name are overwritten.
            foreach (string s in DirectoryInstance.GetFiles(sourceDirName))
            {
                string destDirFileName = Path.GetFileName(s) as string;
                string fileName = Path.Combine(destDirName, destDirFileName);
                File.Copy(s, fileName, true);
            }

            // Each subfolder is created first and then copied with isAll false, so the recursion
            // fills the folder just made instead of nesting another level: D:\src\img becomes
            // E:\bak\src\img.
            foreach (string s in Directory.GetDirectories(sourceDirName))
            {
                string dirName = Path.GetFileName(s) as string;
                string destdir = Path.Combine(destDirName, dirName);
                CreateDirectory(destdir);
                DirectoryInstance.Copy(s, destdir, false);
            }
        }
    }
}
