/*
 * Helpers reached through one shared instance that convert integers between decimal, hex and
 * binary text, turn text into ASCII hex words for register-style fields, checksum hex digit pairs,
 * copy objects through XML, encrypt and hash text, and convert inches to centimetres or 72-dpi
 * pixels. Most conversions catch any exception, pass it to Log.GetIns().WriteErrorLog under
 * LogType.System and return a fallback such as "0", 0, "" or default(T), so the caller gets a
 * value instead of an exception. The DES, MD5, unit and checksum methods do not catch, so their
 * errors reach the caller. The array form of ConvertStringToASCII relies on SplitLength to swap
 * the characters in each pair before encoding.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.IO;
using System.Xml.Serialization;
using System.Linq;

namespace Common
{
    public class Function
    {
        #region ==== 实例 ====
        /// <summary>
        /// Created once, on first use of the class; GetIns always returns this object, and no
        /// method reads or writes instance fields, so callers share no state through it.
        /// </summary>
        private static Function _instance = new Function();
        /// <summary>
        /// 获取实例
        /// </summary>
        /// <returns>实例</returns>
        public static Function GetIns()
        {
            return Function._instance;
        }
        #endregion

        /// <summary>
        /// 十进制转为十六进制
        /// </summary>
        /// <param name="intValue">10</param>
        /// <param name="Length">长度(4或8)</param>
        /// <returns>十六进制数据值</returns>
        public string Convert10To16(int intValue, int Length)
        {
            string str = "0";
            try
            {
                // Length picks the width: 4 casts to Int16 first, so only the low 16 bits are
                // printed and negatives appear as two's complement, e.g. 300 gives "012C" and -1
                // gives "FFFF"; in an unchecked context larger values wrap, e.g. 70000 gives
                // "1170". Width 8 prints all 32 bits, e.g. -1 gives "FFFFFFFF". Any other width
                // returns Length zeros, e.g. 6 gives "000000".
                switch (Length)
                {
                    case 4:
                        {
                            Int16 int16Value = (Int16)intValue;
                            str = int16Value.ToString(String.Format("X{0}", Length));
                            break;
                        }
                    case 8:
                        {
                            str = intValue.ToString(String.Format("X{0}", Length));
                            break;
                        }
                    default:
                        {
                            str = str.PadLeft(Length, '0');
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                Log.GetIns().WriteErrorLog(ex, Log.LogType.System);
                // The fallback is Length zeros, or "0" when Length is 1 or less; a negative Length
                // throws again here and reaches the caller.
                str = str.PadLeft(Length, '0');
            }
            return str;
        }
        /// <summary>
        /// 十进制转二进制
        /// </summary>
        /// <param name="intValue">要转换的值</param>
        /// <param name="Length">转换为二进制长度</param>
        /// <returns></returns>
        public string Convert10To2(int intValue, int Length)
        {
            try
            {
                // Returns the shortest binary form with no padding, e.g. 5 gives "101"; negatives
                // give their full 32-bit two's complement.
                return Convert.ToString(intValue, 2);
            }
            catch (Exception ex)
            {
                Log.GetIns().WriteErrorLog(ex, Log.LogType.System);
                return "0";
            }
        }
        /// <summary>
        /// 十六进制转二进制
        /// </summary>
        /// <param name="strValue">要转换的值(16进制)</param>
        /// <returns></returns>
        public string Convert16To2(string strValue)
        {
            try
            {
                UInt32 number = 0x0U;
                // Only 4- and 8-digit input is parsed, as 16 and 32 bits; any other length leaves
                // 0, so "FF" returns "00000000". The result is padded to four bits per hex digit,
                // e.g. "00FF" gives "0000000011111111". Invalid hex or a null input is logged and
                // gives "0".
                switch (strValue.Length)
                {
                    case 4:
                        {
                            number = Convert.ToUInt16(strValue, 16);
                            break;
                        }
                    case 8:
                        {
                            number = Convert.ToUInt32(strValue, 16);
                            break;
                        }
                }
                return Convert.ToString(number, 2).PadLeft(strValue.Length * 4, '0');
            }
            catch (Exception ex)
            {
                Log.GetIns().WriteErrorLog(ex, Log.LogType.System);
                return "0";
            }
        }
        /// <summary>
        /// 二进制转为十进制
        /// </summary>
        /// <param name="strValue">要转换的值</param>
        /// <returns></returns>
        public int Convert2To10(string strValue)
        {
            try
            {
                // Reads up to 32 binary digits; a 32-digit string starting with 1 comes back
                // negative, while non-binary text or more than 32 digits is logged and gives 0.
                return Convert.ToInt32(strValue, 2);
            }
            catch (Exception ex)
            {
                Log.GetIns().WriteErrorLog(ex, Log.LogType.System);
                return 0;
            }
        }
        /// <summary>
        /// 十进制转二进制再转为十进制
        /// </summary>
        /// <param name="intValue"></param>
        /// <returns></returns>
        public int Convert10To2To10(int intValue)
        {
            try
            {
                // Formatting as binary and parsing back is lossless over the whole int range,
                // negatives included, so the result equals intValue.
                return Convert.ToInt32(Convert.ToString(intValue, 2), 2);
            }
            catch (Exception ex)
            {
                Log.GetIns().WriteErrorLog(ex, Log.LogType.System);
                return 0;
            }
        }
        /// <summary>
        /// 十六进制转十进制
        /// </summary>
        /// <param name="strValue">要转换的值(16进制)</param>
        /// <returns></returns>
        public int Convert16To10(string strValue)
        {
            try
            {
                int intValue = 0;
                // A 4-digit value is read as a signed Int16, so "FFFF" gives -1 and "8000" gives
                // -32768, while an 8-digit value is read as Int32; other lengths return 0, as does
                // a parse failure.
                switch (strValue.Length)
                {
                    case 4:
                        {
                            intValue = Convert.ToInt16(strValue, 16);
                            break;
                        }
                    case 8:
                        {
                            intValue = Convert.ToInt32(strValue, 16);
                            break;
                        }
                }
                return intValue;
            }
            catch (Exception ex)
            {
                Log.GetIns().WriteErrorLog(ex, Log.LogType.System);
                return 0;
            }
        }
        /// <summary>
        /// 字符串转换为ASCII码
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="Length">长度</param>
        /// <returns>ascii码</returns>
        public string ConvertStringToASCII(string strValue, int Length)
        {
            string asciiStr = "";
            try
            {
                // ASCIIEncoding turns any character above 127 into '?' (3F). Each byte becomes two
                // uppercase hex digits, and the result is left-padded with '0' to Length but never
                // shortened, e.g. "AB" with Length 8 gives "00004142"; a null input is logged and
                // gives "".
                byte[] byteValue = new ASCIIEncoding().GetBytes(strValue);
                StringBuilder sTemp = new StringBuilder();

                for (int i = 0; i < byteValue.Length; i++)
                {
                    sTemp.AppendFormat("{0:X2}", byteValue[i]);
                }
                asciiStr = sTemp.ToString().PadLeft(Length, '0');
            }
            catch (Exception ex)
            {
                Log.GetIns().WriteErrorLog(ex, Log.LogType.System);
            }
            return asciiStr;
        }
        /// <summary>
        /// 字符串转换为ASCII码
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="Length">长度</param>
        /// <returns>ascii码</returns>
        public string[] ConvertStringToASCII(string[] strValue, int Length, int Step)
        {
            // Each input string fills Step consecutive slots of Length hex digits, so the output
            // holds strValue.Length * Step entries; if an exception occurs, the slots not yet
            // filled stay null.
            string[] asciiStr = new string[strValue.Length * Step];
            try
            {
                for (int i = 0; i < strValue.Length; i++)
                {
                    // SplitLength reverses the characters inside each two-character group and
                    // left-pads a lone trailing character with a space, so joining the groups
                    // swaps every pair, e.g. "ABCD" becomes "BADC" and "ABC" becomes "BA C".
                    string[] pairs = SplitLength(strValue[i], 2);
                    string swapped = "";
                    foreach (string str in pairs)
                    {
                        swapped = swapped + str;
                    }
                    byte[] byteValue = new ASCIIEncoding().GetBytes(swapped);
                    StringBuilder sTemp = new StringBuilder();

                    for (int j = 0; j < byteValue.Length; j++)
                    {
                        sTemp.AppendFormat("{0:X2}", byteValue[j]);
                    }
                    // The hex text is right-padded with '0' to Length * Step and then cut into
                    // Step pieces, e.g. "AB" with Length 4 and Step 2 becomes "4241", then
                    // "42410000", giving "4241" and "0000"; digits beyond Length * Step are
                    // dropped.
                    string hexText = sTemp.ToString().PadRight(Length * Step, '0');

                    for (int j = 0; j < Step; j++)
                    {
                        asciiStr[i * Step + j] = hexText.Substring(j * Length, Length);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.GetIns().WriteErrorLog(ex, Log.LogType.System);
            }
            return asciiStr;
        }

        /// <summary>
        /// 字符串反转
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public string UpSideDown(string strValue)
        {
            string returnStr = "";
            try
            {
                // Builds the reversed string one character at a time, e.g. "ABC" gives "CBA"; an
                // empty input gives "", and a null input is logged and also gives "".
                for (int i = strValue.Length - 1; i >= 0; i--)
                {
                    returnStr = returnStr + strValue[i];
                }
            }
            catch (Exception ex)
            {
                Log.GetIns().WriteErrorLog(ex, Log.LogType.System);
            }
            return returnStr;
        }
        /// <summary>
        /// 将一个字符串按指定字符数进行分割转为数组
        /// </summary>
        /// <param name="strValue">源字符串</param>
        /// <param name="count">分割字符数</param>
        /// <returns>分割后的字符串数组</returns>
        public string[] SplitLength(string strValue, int count)
        {
            // The array has ceil(length / count) slots, e.g. 5 characters with count 2 give 3. A
            // count of 0 or a null string throws here, outside the try, so the exception reaches
            // the caller.
            string[] returnStr = new string[(int)Math.Ceiling((decimal)strValue.Length / count)];
            try
            {
                char[] chars = Encoding.Default.GetChars(Encoding.Default.GetBytes(strValue));
                int groupIndex = 0;
                for (int i = 0; i < chars.Length; i++)
                {
                    if (groupIndex < returnStr.Length)
                    {
                        // Each character is put in front of the current group, so a group holds
                        // its characters in reverse order; once a group reaches count characters,
                        // the next slot is started, e.g. "ABCD" with count 2 gives "BA" and "DC".
                        if (returnStr[groupIndex] == null || returnStr[groupIndex].Length < count)
                        {
                            returnStr[groupIndex] = chars[i] + returnStr[groupIndex];
                        }
                        else
                        {
                            groupIndex++;
                            returnStr[groupIndex] = chars[i] + returnStr[groupIndex];
                        }
                    }
                }
                for (int i = 0; i < returnStr.Length; i++)
                {
                    // A short last group is left-padded with spaces to count, e.g. "E" becomes "
                    // E"; an empty input leaves the array empty.
                    returnStr[i] = returnStr[i].PadLeft(count);
                }
            }
            catch (Exception ex)
            {
                Log.GetIns().WriteErrorLog(ex, Log.LogType.System);
            }

            return returnStr;
        }
        /// <summary>
        /// 克隆数据
        /// </summary>
        /// <typeparam name="T">对象</typeparam>
        /// <param name="RealObject">克隆对象</param>
        /// <returns>克隆数据</returns>
        public T Clone<T>(T RealObject)
        {
            try
            {
                // A deep copy made by XML-serializing into memory and reading it back. Only what
                // XmlSerializer handles is copied: public read/write members of a type with a
                // public parameterless constructor. Any failure is logged and gives default(T).
                using (Stream objStream = new MemoryStream())
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(T));
                    serializer.Serialize(objStream, RealObject);
                    // The stream has to be rewound after writing, or Deserialize would start
                    // reading at the end.
                    objStream.Seek(0, SeekOrigin.Begin);
                    return (T)serializer.Deserialize(objStream);
                }
            }
            catch (Exception ex)
            {
                Log.GetIns().WriteErrorLog(ex, Log.LogType.System);
                return default(T);
            }
        }
        /// <summary>
        /// DES加密
        /// </summary>
        /// <param name="pToEncrypt">加密数据</param>
        /// <param name="sKey">密钥</param>
        /// <returns>加密数据</returns>
        public string DESEncrypt(string pToEncrypt, string sKey)
        {
            //添加对称算法对象
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();

            //待加密数据的字节数组
            byte[] inputByteArray = Encoding.Default.GetBytes(pToEncrypt);
            // Key and IV are both the ASCII bytes of sKey, so sKey must be exactly 8 ASCII
            // characters; any other length makes the setter throw, and nothing here catches it.
            // The plain text is read with the system default code page, which DESDecrypt also
            // uses.
            des.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
            des.IV = ASCIIEncoding.ASCII.GetBytes(sKey);

            // 输出流对象，流的数据源为内存
            System.IO.MemoryStream ms = new System.IO.MemoryStream();

            // The provider's default CBC mode with PKCS7 padding makes the output a whole number
            // of 8-byte blocks, e.g. 5 input bytes give 8 bytes, which become 16 uppercase hex
            // digits.
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);

            //将输入的所有数据写入到加密流对象中
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            // FlushFinalBlock writes the padded last block; without it, ms would lack the final
            // bytes.
            cs.FlushFinalBlock();
            cs.Dispose();
            des.Dispose();

            //StringBuilder数据类型字符写入速度优于String数据类型
            StringBuilder ret = new StringBuilder();

            //遍历输出流ms中的字节
            foreach (byte b in ms.ToArray())
            {
                //{0:X2}:表示两位16进制数据,不足两位，在前面补零
                ret.AppendFormat("{0:X2}", b);
            }
            return ret.ToString();
        }
        /// <summary>
        /// DES解密
        /// </summary>
        /// <param name="pToDecrypt">解密信息</param>
        /// <param name="sKey">密钥</param>
        /// <returns>解密信息</returns>
        public string DESDecrypt(string pToDecrypt, string sKey)
        {
            //添加对称算法对象
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();

            //每两位16进制字符转换为8位2进制，存储到字节数组
            byte[] inputByteArray = new byte[pToDecrypt.Length / 2];

            //遍历待解密的字符串
            for (int x = 0; x < pToDecrypt.Length / 2; x++)
            {
                //每两个字符按16进制转换为数值
                int i = (Convert.ToInt32(pToDecrypt.Substring(x * 2, 2), 16));

                //将数据存储到字节数组中
                inputByteArray[x] = (byte)i;
            }

            //设置初始化向量和密钥
            des.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
            // Must receive the same 8-character key that DESEncrypt used. The input is read as
            // pairs of hex digits: an odd trailing digit is ignored, and non-hex text throws to
            // the caller.
            des.IV = ASCIIEncoding.ASCII.GetBytes(sKey);

            // 输出流对象，流的数据源为内存
            System.IO.MemoryStream ms = new System.IO.MemoryStream();

            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);

            //向解密流对象写入数据
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            // With a wrong key or altered data, the padding check fails here and a
            // CryptographicException reaches the caller.
            cs.FlushFinalBlock();
            cs.Dispose();
            des.Dispose();

            // Decodes with the system default code page, matching how DESEncrypt encoded the plain
            // text.
            return Encoding.Default.GetString(ms.ToArray());
        }
        /// <summary>
        /// 生成密钥
        /// </summary>
        /// <returns>密钥（string）</returns>
        public string GenerateKey()
        {
            //创建默认实例
            DES des = DES.Create();

            // DES.Create returns a provider holding a fresh random 8-byte key. Each byte keeps its
            // low 7 bits, so that ASCII decodes it into its own character of the 8-character
            // string instead of a '?' for every byte above 127.
            return ASCIIEncoding.ASCII.GetString(des.Key.Select(b => (byte)(b & 0x7F)).ToArray());
        }
        /// <summary>
        /// 查询MD5
        /// </summary>
        /// <param name="strValue">查询MD5信息</param>
        /// <returns>MD5信息</returns>
        public string GetMd5(string strValue)
        {
            // Hashes the UTF-8 bytes and builds 32 hex digits in lower case, which are upper-cased
            // on return, e.g. an empty string gives "D41D8CD98F00B204E9800998ECF8427E"; a null
            // input throws to the caller.
            MD5 md5Hash = MD5.Create();
            string sourceMD5 = "";
            // Convert the input string to a byte array and compute the hash.
            byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(strValue));

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                sourceMD5 = sourceMD5 + data[i].ToString("x2");
            }

            // Return the hexadecimal string.
            return sourceMD5.ToUpper();
        }

        /// <summary>
        /// 英寸转厘米
        /// </summary>
        /// <param name="decimalIn">英寸Decimal</param>
        /// <returns>厘米Decimal</returns>
        public decimal ConvertInToCm(decimal decimalIn)
        {
            // One inch is 2.54 cm, e.g. 10 gives 25.40; decimal arithmetic keeps the result exact.
            return decimalIn * 2.54m;
        }
        /// <summary>
        /// 厘米转英寸
        /// </summary>
        /// <param name="decimalCm">厘米Decimal</param>
        /// <returns>英寸Decimal</returns>
        public decimal ConvertCmToIn(decimal decimalCm)
        {
            // The inverse of ConvertInToCm, e.g. 5.08 gives 2.
            return decimalCm / 2.54m;
        }
        /// <summary>
        /// 英寸转像素，72像素/英寸
        /// </summary>
        /// <param name="decimalIn">英寸Decimal</param>
        /// <returns>像素Decimal</returns>
        public decimal ConvertInToPixel(decimal decimalIn)
        {
            // Uses 72 pixels per inch, e.g. 2 inches give 144.
            return decimalIn * 72m;
        }
        /// <summary>
        /// 像素转英寸，72像素/英寸
        /// </summary>
        /// <param name="decimalPixel">像素Decimal</param>
        /// <returns>英寸Decimal</returns>
        public decimal ConvertPixelToIn(decimal decimalPixel)
        {
            // The inverse of ConvertInToPixel, e.g. 36 pixels give 0.5.
            return decimalPixel / 72m;
        }
        /// <summary>
        /// 判断是否是数字
        /// </summary>
        /// <param name="message">string</param>
        /// <returns>bool</returns>
        public bool isNumberic(string message)
        {
            try
            {
                // Accepts only unsigned digits with an optional fraction: "12" and "3.5" match,
                // while "-1", ".5", "1." and "" do not; a null message is logged and gives false.
                Regex rex = new Regex(@"^\d+(\.\d+)?$");
                if (rex.IsMatch(message))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                Log.GetIns().WriteErrorLog(ex, Log.LogType.System);
                return false;
            }
        }

        /// <summary>
        /// 校验列表,LRC
        /// </summary>
        /// <param name="ASCIIValue">ASCII（16进制）值</param>
        /// <returns>校验值</returns>
        public char[,] CheckSumLRC(char[,] ASCIIValue)
        {
            // Stays as two '\0' characters when the input does not have exactly two columns.
            char[,] sum = new char[1, 2];

            // Each row is one byte written as two hex digit characters, with the high digit in
            // column 0; the result is the byte sum modulo 256 as two uppercase hex characters.
            if (ASCIIValue.GetLength(1) == 2)
            {
                string lowDigit = "";
                string highDigit = "";
                int total = 0;
                // Column 1 (the low digits) is summed first: its total mod 16 is the low result
                // digit, and the rest carries into the column 0 sum, whose value mod 16 is the
                // high digit. For rows 3A and 08, A+8=18 gives low digit 2 and carry 1, then
                // 1+3+0=4 gives high digit 4, so the result is "42", which is 0x3A+0x08.
                for (int k = ASCIIValue.GetLength(1) - 1; k >= 0; k--)
                {
                    for (int row = 0; row < ASCIIValue.GetLength(0); row++)
                    {
                        // A character that is not a hex digit throws a FormatException that
                        // reaches the caller.
                        total = total + int.Parse(ASCIIValue[row, k].ToString(), System.Globalization.NumberStyles.HexNumber);
                    }
                    if (k == 1)
                    {
                        lowDigit = (total % 16).ToString("X");
                        total = total / 16;
                    }
                    else
                        highDigit = (total % 16).ToString("X");
                }
                sum[0, 0] = highDigit.ToCharArray().Last();
                sum[0, 1] = lowDigit.ToCharArray().Last();
            }
            return sum;
        }
    }
}
