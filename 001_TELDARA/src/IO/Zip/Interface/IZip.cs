using TELDARA.ENUM;

namespace TELDARA.IO.Zip.Interface
{
    /// <summary>
    /// Zip contract; the source may be a file or a folder.
    /// </summary>
    public interface IZip
    {
        // 摘要: 获取待压缩文件或文件夹
        //
        // 返回结果: 待压缩的文件或文件夹的完全限定名字符串。
        string FileToZip { get; }

        // 摘要: 获取压缩的文件的完整名称
        //
        // 返回结果: 已压缩的文件的完全限定名字符串。
        string ZipedFile { get; }

        // 摘要: 获取压缩级别
        //
        // 返回结果: 压缩级别值,-1为默认。
        int Level { get; }

        // 摘要: 获取访问密码
        //
        // 返回结果: 访问密码
        string PassWord { get; }

        // 摘要: 压缩
        //
        // 返回结果: 压缩成功返回true，否则返回false。
        bool Zip();
    }
}
