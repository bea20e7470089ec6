using System;
using System.Collections.Generic;

namespace Common
{
    public class PrintBarcode
    {
        /// <summary>
        /// 站點名稱
        /// </summary>
        public string StationName { get; set; }

        /// <summary>
        /// 條碼紙名稱
        /// </summary>
        public string PrintName { get; set; }

        /// <summary>
        /// 列印份數
        /// </summary>
        public int PrintQty { get; set; }

        /// <summary>
        /// 列印設定
        /// </summary>
        public PrintSetup printSetup { get; set; }

        /// <summary>
        /// 條碼列印字段說明
        /// </summary>
        public List<PrintWord> printWords { get; set; }

        /// <summary>
        /// 條碼列印條碼內容
        /// </summary>
        public List<PrintCode> printCodes { get; set; }

        /// <summary>
        /// 條碼列印類型
        /// </summary>
        public List<PrintCodeType> printCodeTypes { get; set; }

        /// <summary>
        /// 條碼列印
        /// </summary>
        public void TSCBarcodePrint()
        {
            try
            {
                BaseTSCPrint.openport(PrintName);
                if (printSetup != null)
                {
                    BaseTSCPrint.setup(printSetup.Width, printSetup.Height, printSetup.Speed, printSetup.Density, printSetup.Sensor, printSetup.Vertical, printSetup.Pchar);
                }
                else
                {
                    BaseTSCPrint.setup("76", "38", "4", "8", "0", "3", "0");
                }
                BaseTSCPrint.clearbuffer();
                if (printWords != null)
                {
                    foreach (PrintWord word in printWords)
                    {
                        BaseTSCPrint.windowsfont(word.X, word.Y, word.FontHeight, word.Rotation, word.FontStype, word.FontUnderLine, word.FaceName, word.Content);
                    }
                }
                if (printCodes != null)
                {
                    foreach (PrintCode code in printCodes)
                    {
                        BaseTSCPrint.barcode(code.X, code.Y, code.CodeType, code.Height, code.Readable, code.Rotation, code.Narrow, code.Wide, code.Code);
                    }
                }
                BaseTSCPrint.printlabel("1", PrintQty.ToString());
                BaseTSCPrint.closeport();
            }
            catch
            {
                BaseTSCPrint.closeport();
                throw;
            }
        }

        #region "打印機入參定義類型"
        /// <summary>
        /// 打印機入參-基本設置
        /// </summary>
        public class PrintSetup
        {
            /// <summary>
            /// 條碼紙寬度mm
            /// </summary>
            public string Width { get; set; }
            /// <summary>
            /// 條碼紙高度mm
            /// </summary>
            public string Height { get; set; }
            /// <summary>
            /// 打印速度
            /// </summary>
            public string Speed { get; set; }
            /// <summary>
            /// 打印深淺
            /// </summary>
            public string Density { get; set; }
            /// <summary>
            /// 條碼紙類型0：Gap sensor; 1：Black Mark Sensor
            /// </summary>
            public string Sensor { get; set; }
            /// <summary>
            /// 條碼紙Gap垂直長度mm
            /// </summary>
            public string Vertical { get; set; }
            /// <summary>
            /// 條碼紙偏移長度mm
            /// </summary>
            public string Pchar { get; set; }
        }

        /// <summary>
        /// 打印機入參-字段內容
        /// </summary>
        public class PrintWord
        {
            /// <summary>
            /// 距離紙張左邊距離dot
            /// </summary>
            public int X { get; set; }
            /// <summary>
            /// 距離紙張上部距離dot
            /// </summary>
            public int Y { get; set; }
            /// <summary>
            /// 字體高度（point 為單位）
            /// </summary>
            public int FontHeight { get; set; }
            /// <summary>
            /// 旋轉一內文的角度(0~360 degree).
            /// </summary>
            public int Rotation { get; set; }
            /// <summary>
            /// 0：正常的字體； 1：粗體
            /// </summary>
            public int FontStype { get; set; }
            /// <summary>
            /// 0：無底線； 1：有底線
            /// </summary>
            public int FontUnderLine { get; set; }
            /// <summary>
            /// Windows 字型名稱
            /// </summary>
            public string FaceName { get; set; }
            /// <summary>
            /// 要打印的內容
            /// </summary>
            public string Content { get; set; }
            /// <summary>
            /// 表頭
            /// </summary>
            public string Text { get; set; }
            /// <summary>
            /// 類型
            /// </summary>
            public string Key { get; set; }
        }

        /// <summary>
        /// 打印機入參-打印條碼
        /// </summary>
        public class PrintCode
        {
            /// <summary>
            /// 距離紙張左邊距離dot
            /// </summary>
            public string X { get; set; }
            /// <summary>
            /// 距離紙張上部距離dot
            /// </summary>
            public string Y { get; set; }
            /// <summary>
            /// 條碼類型:Value = 128 / 128M / EAN128 / ITF25 / CODE 39 / CODE 93 / CODA BAR / 2OF5 IND / UPCA / UPCE / EAN13 / EAN8
            /// </summary>
            public string CodeType { get; set; }
            /// <summary>
            /// 條碼高度
            /// </summary>
            public string Height { get; set; }
            /// <summary>
            /// 1：打印簡寫文字
            /// </summary>
            public string Readable { get; set; }
            /// <summary>
            /// 條碼旋轉角度(0, 90, 180, 270)
            /// </summary>
            public string Rotation { get; set; }
            /// <summary>
            /// 螢幕上一點等於打印機的dot數量
            /// </summary>
            public string Narrow { get; set; }
            /// <summary>
            /// 螢幕上兩點等於打印機的dot數量
            /// </summary>
            public string Wide { get; set; }
            /// <summary>
            /// 表頭
            /// </summary>
            public string Text { get; set; }
            /// <summary>
            /// 要打印的條碼內容
            /// </summary>
            public string Code { get; set; }
        }

        /// <summary>
        /// 打印機條碼類型表
        /// </summary>
        public class PrintCodeType
        {
            /// <summary>
            /// 優先級別
            /// </summary>
            public int Order { get; set; }
            /// <summary>
            /// 驗證標誌
            /// </summary>
            public bool ValidFlag { get; set; }
            /// <summary>
            /// 是否為條碼
            /// </summary>
            public bool BarcodeFlag { get; set; }
            /// <summary>
            /// 長度
            /// </summary>
            public int Length { get; set; }
            /// <summary>
            /// 格式
            /// </summary>
            public string Format { get; set; }
            /// <summary>
            /// 類型
            /// </summary>
            public string Type { get; set; }
            /// <summary>
            /// 內容
            /// </summary>
            public string Text { get; set; }
        }
        #endregion
    }
}
