using System.IO;
using System.Text;

namespace Common
{
    /// <summary>
    /// 文件操作类
    /// </summary>
    public class FilesOperation
    {
        /// <summary>
        /// 保存文件，目录不存在时创建，文本追加到文件末尾
        /// </summary>
        /// <param name="folder">目录</param>
        /// <param name="fileName">文件名</param>
        /// <param name="text">文本</param>
        /// <param name="encoding">编码名称，如 "UTF-8"</param>
        public void SaveFile(string folder, string fileName, string text, string encoding)
        {
            // CreateDirectory does nothing when the folder is already there.
            Directory.CreateDirectory(folder);
            File.AppendAllText(folder + fileName, text, Encoding.GetEncoding(encoding));
        }
    }
}
