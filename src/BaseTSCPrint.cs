using System.Runtime.InteropServices;

namespace Common
{
    public class BaseTSCPrint
    {
         #region "打印機指令"
        /// <summary>
        /// 函數open port 目的是連接打印機。使用其他command 之前必須前執行該Function.
        /// </summary>
        /// <param name="port">port name 打印紙文件名 如 " TSC TTP-244 Pro"</param>
        /// <returns></returns>
        [DllImport("TSCLib.dll", EntryPoint = "openport")]
        public static extern int openport(string port);

        /// <summary>
        /// 函數對應close port 的動作。 在最後執行該Function
        /// </summary>
        /// <returns></returns>
        [DllImport("TSCLib.dll", EntryPoint = "closeport")]
        public static extern int closeport();

        /// <summary>
        /// 函數about 可以在大部份NT-Base及Windows-Base 系统查詢到DLL  的當前的版本。
        /// </summary>
        /// <returns></returns>
        [DllImport("TSCLib.dll", EntryPoint = "about")]
        public static extern int about();

        /// <summary>
        /// 因假若設定Fix Page 模式, bitmap() command 一定要在這command 之前使用。
        /// </summary>
        /// <param name="width">設定條碼紙的寬度, 以整數代表, 單位為毫米mm.</param>
        /// <param name="height">設定條碼紙的高度, 以整數代表, 單位為毫米mm.</param>
        /// <param name="speed">設定條碼紙打印速度. 可設定為1.0, 2.0, 3.0,4.0, 5.0, 6.0, 8.0. (或代表1 至8 吋.)</param>
        /// <param name="density">設定條碼紙打印深淺. 由-15 至15, 正解代表加深打印,反之為打淺.</param>
        /// <param name="sensor">設定條碼紙種類. 其中0 代表 Gap sensor; 1 代表Black Mark Sensor.</param>
        /// <param name="vertical">設定條碼紙Gap 垂直の長度(以毫米表示-mm.)</param>
        /// <param name="pchar">參數項只限傳送0 值. (浮點數）</param>
        /// <returns></returns>
        [DllImport("TSCLib.dll", EntryPoint = "setup")]
        public static extern int setup(string width, string height, string speed, string density, string sensor, string vertical, string pchar);

        /// <summary>
        ///  函數會清空打印機記憶體.
        /// </summary>
        /// <returns></returns>
        [DllImport("TSCLib.dll", EntryPoint = "clearbuffer")]
        public static extern int clearbuffer();

        /// <summary>
        /// 函數將條碼輸出至打印機，這函數使用到一個或以上の參數。
        /// </summary>
        /// <param name="x">繪圖的起點軸 - X, 以點(Dots)表示.</param>
        /// <param name="y">繪圖的起點軸 - Y, 以點(Dots)表示.</param>
        /// <param name="codeType">Value = 128 / 128M / EAN128 / ITF25 / CODE 39 / CODE 93 / CODA BAR / 2OF5 IND / UPCA / UPCE / EAN13 / EAN8.
        ///(128M 指128 M length code)</param>
        /// <param name="height">條碼高度，以點為單位。</param>
        /// <param name="readable">Value = 1 或0. 參數1 將條碼簡寫文字印出；0 則不印出簡碼文字. (128M 亦不印出)</param>
        /// <param name="rotation">設定條碼旋轉之角度 此command 可選用(由0, 90, 180及270 度旋轉). (TTP-243/244 Plus 不能使用此command.)</param>
        /// <param name="narrow">螢幕上一點等於打印機的dot數量.</param>
        /// <param name="wide">螢幕上兩點等於打印機的dot數量.</param>
        /// <param name="code">要打印的條碼內容.</param>
        /// <returns></returns>
        [DllImport("TSCLib.dll", EntryPoint = "barcode")]
        public static extern int barcode(string x, string y, string codeType, string height, string readable, string rotation, string narrow, string wide, string code);
        
        /// <summary>
        /// 函數printerfont() 被用來在條碼紙打印文字，這函數使用到一個或以上の參數。
        /// </summary>
        /// <param name="x">繪圖的起點軸 - X, 以點(Dots)表示.</param>
        /// <param name="y">繪圖的起點軸 - Y, 以點(Dots)表示.</param>
        /// <param name="fontName">Value = 1, 2, 3, 4, 5, 6 或7. (7 為 8x12 vector dot font.)</param>
        /// <param name="rotation">Value = 0, 90, 180, 270</param>
        /// <param name="xmul">Font 橫向放大倍數 1~4</param>
        /// <param name="ymul">Font 縱向放大倍數 1~4</param>
        /// <param name="content">要打印的內容.</param>
        /// <returns></returns>
        [DllImport("TSCLib.dll", EntryPoint = "printerfont")]
        public static extern int printerfont(string x, string y, string fontName, string rotation, string xmul, string ymul, string content);

        /// <summary>
        /// 函數windowsfont() 被用來在條碼紙以Windows 字型打印文字，這函數使用到一個或以上の參數。
        /// </summary>
        /// <param name="x">繪圖的起點軸 - X, 以點(Dots)表示.</param>
        /// <param name="y">繪圖的起點軸 - Y, 以點(Dots)表示.</param>
        /// <param name="fontHeight">字體高度（point 為單位）.</param>
        /// <param name="rotation">旋轉一內文的角度(0~360 degree)</param>
        /// <param name="fontStyle">0：正常的字體； 1：粗體.</param>
        /// <param name="fontUnderline">0：無底線； 1：有底線.</param>
        /// <param name="faceName">windows 字型名稱。</param>
        /// <param name="content">要打印的內容</param>
        /// <returns></returns>
        [DllImport("TSCLib.dll", EntryPoint = "windowsfont")]
        public static extern int windowsfont(int x, int y, int fontHeight, int rotation, int fontStyle, int fontUnderline, string faceName, string content);

        /// <summary>
        /// 此函數可以自訂TSCLIB DLL 未提供之指令。
        /// </summary>
        /// <param name="command">自訂command, 不可以使用任何包含有 ‘\n’ 的 text.</param>
        /// <returns></returns>
        [DllImport("TSCLib.dll", EntryPoint = "sendcommand")]
        public static extern int sendcommand(string command);

        /// <summary>
        /// 此函數可下載一個pcx 档案至印表機記憶體
        /// 在printlabel() 之前要使用此函數, 下載的pcx 档名 不可以任何文字重複, 而且必須使用 .pcx 电脑绘图档.
        /// </summary>
        /// <param name="a">pcx 档案全名  如 " LOGO.pcx"</param>
        /// <param name="b">下載到印表機的檔案名稱 如 "LOGO"</param>
        /// <returns></returns>
        [DllImport("TSCLib.dll", EntryPoint = "downloadpcx")]
        public static extern int downloadpcx(string a, string b);

        /// <summary>
        /// 此函數適用於列印內建字型、條碼，含有變數字串的說明。要先寫入到打印機的記憶體中
        /// </summary>
        /// <param name="a">要印的條碼紙數量。a為子串型態。</param>
        /// <param name="b">定印的份數，可定1~100，b為子串型態。</param>
        /// <returns></returns>
        [DllImport("TSCLib.dll", EntryPoint = "printlabel")]
        public static extern int printlabel(string a, string b);

        /// <summary>
        /// 進行一次換頁。
        /// </summary>
        /// <returns></returns>
        [DllImport("TSCLib.dll", EntryPoint = "formfeed")]
        public static extern int formfeed();

        /// <summary>
        /// 停止進紙。
        /// </summary>
        /// <returns></returns>
        [DllImport("TSCLib.dll", EntryPoint = "nobackfeed")]
        public static extern int nobackfeed();
        #endregion
    }    
}
