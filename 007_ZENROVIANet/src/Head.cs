/*
 * Defines the fixed-size header that ServerService reads before each request body and writes
 * before each reply. ToSendBytes packs the session, length, state, file name and file flag as
 * semicolon-separated key=value text into a zero-padded block of Size bytes, and ToRecBytes parses
 * such a block back. A receiver reads exactly Size bytes, parses them, then reads DataCount bytes
 * of body.
 */
namespace ZENROVIA.Net
{
    public class Head
    {
        /// <summary>
        /// 传输头大小
        /// </summary>
        public static int Size = 1024;

        /// <summary>
        /// 获取代理状态
        /// </summary>
        public ProxyState State { get; set; }

        /// <summary>
        /// 实体数据大小
        /// </summary>
        public long DataCount { get; set; }

        /// <summary>
        /// 会话ID
        /// </summary>
        public string SessionId { get; set; }

        /// <summary>
        /// 是否是文件
        /// </summary>
        public bool IsFile { get; set; }

        /// <summary>
        /// 文件名称
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 将数据组成byte字符串准备发送
        /// </summary>
        /// <returns></returns>
        public byte[] ToSendBytes()
        {
            // Example: SessionId "a", DataCount 42, State 0, no file name and not a file gives
            // "SI=a;DC=42;ST=0;FN=;ISF=False".
            string str = string.Format("SI={0};DC={1};ST={2};FN={3};ISF={4}", SessionId, DataCount,(int)State,FileName,IsFile.ToString());
            byte[] bytes = new byte[Head.Size];
            // Encoding.Default is the system code page. Bytes after the text stay zero, and CopyTo
            // throws if the encoded text is longer than Size.
            System.Text.Encoding.Default.GetBytes(str).CopyTo(bytes, 0);
            return bytes;
        }

        /// <summary>
        /// 转换接受到的数据
        /// </summary>
        /// <param name="pData"></param>
        /// <returns></returns>
        public static Head ToRecBytes(byte[] pData)
        {
            string str = System.Text.Encoding.Default.GetString(pData);
            // An entry is kept only if splitting it on '=' gives exactly two parts. "FN=" for an
            // empty name is therefore skipped, leaving FileName null, and a value containing '='
            // is dropped. Unknown keys are ignored, and a non-numeric DC or ST makes Convert throw
            // out of this method.
            string[] dataArray = str.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
            Head h = new Head();
            foreach (var item in dataArray)
            {
                string[] hhh = item.Split(new char[] { '=' }, System.StringSplitOptions.RemoveEmptyEntries);
                if (hhh.Length == 2)
                {
                    string key = hhh[0];
                    string value = hhh[1];

                    switch (key)
                    {
                        case "SI":
                            h.SessionId = value;
                            break;
                        case "DC":
                            h.DataCount = System.Convert.ToInt64(value);
                            break;
                        case "ST":
                            h.State = (ProxyState)System.Convert.ToInt32(value);
                            break;
                        case "ISF":
                            h.IsFile = bool.Parse(value);
                            break;
                        case "FN":
                            h.FileName = value.Trim();
                            break;

                    }
                }
            }

            return h;
        }
    }
}
