using TELDARA.ENUM;

namespace TELDARA.IO.Zip.Interface
{
    /// <summary>
    /// Unzip contract; extracts one archive into a folder.
    /// </summary>
    public interface IUnZip
    {
        // 摘要: 获取解压文件
        //
        // 返回结果: 解压文件的完全限定名字符串。
        string FileToUpZip { get; }

        // 摘要: 获取解压的文件夹
        //
        // 返回结果: 要解压到的文件夹的完全限定名字符串。
        string ZipedFolder { get; }

        // 摘要: 获取解压级别
        //
        // 返回结果: 解压级别值。
        int Level { get; }

        // 摘要: 获取访问密码
        //
        // 返回结果:
        //     访问密码。
        string PassWord { get; }

        // 摘要: 解压
        //
        // 返回结果: 解压成功返回true,否则返回false。
        bool UnZip();
    }
}
