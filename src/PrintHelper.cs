/*
 * Lays out and prints a simple ruled table through System.Drawing.Printing: callers fill three row
 * lists (header, body, footer), then call Print or PrintPreview, both of which drive the same
 * PrintDocument. BeginPrint pushes orientation, printer, paper size and margins onto the document
 * before any page is drawn. Each PrintPage call draws the header rows stacked down from the top
 * margin and the footer rows stacked up from the bottom margin. It then fills the band between
 * them with body rows until the next row would not fit. The linesPrinted counter carries the
 * position across PrintPage calls and is reset to zero when the last page finishes and again in
 * EndPrint, so each run, including every preview, starts from the first row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using System.Linq;

namespace Common
{
    /// <summary>
    /// Keeps one PrintDocument plus the page settings and three row lists it prints from; the same
    /// instance can be printed or previewed repeatedly because the body-row position is reset after
    /// every run.
    /// </summary>
    public class PrintHelper
    {
        /// <summary>
        /// The single document whose BeginPrint, PrintPage and EndPrint events this class handles;
        /// both Print and the preview dialog run through it, so settings applied in BeginPrint
        /// affect both.
        /// </summary>
        private PrintDocument printDocument;
        /// <summary>
        /// Recreated in BeginPrint at the start of each run and attached to printDocument.
        /// </summary>
        private PrintPreviewControl printPreviewControl;
        /// <summary>
        /// Created once in the constructor; PrintPreview shows it, and it builds its pages by
        /// running printDocument's events.
        /// </summary>
        private PrintPreviewDialog printPreviewDialog;
        /// <summary>
        /// Recreated in BeginPrint for each run and attached to printDocument with metric units
        /// enabled.
        /// </summary>
        private PageSetupDialog pageSetupDialog;

        // 印刷済みの行数を表します。
        private int linesPrinted = 0;


        /// <summary>
        /// Copied onto DefaultPageSettings.Landscape only in BeginPrint, so a change takes effect
        /// from the next Print or preview, not in the middle of one.
        /// </summary>
        public bool Landscape { get => landscape; set => landscape = value; }
        private bool landscape = false;

        /// <summary>
        /// Page margins in hundredths of an inch, the PrintDocument unit, so the default 25 on each
        /// side is a quarter inch; applied in BeginPrint and seen by the drawing code as
        /// e.MarginBounds, which every routine here lays out against.
        /// </summary>
        public Margins Margins { get => margins; set => margins = value; }
        private Margins margins = new Margins(25,25,25,25);

        /// <summary>
        /// Paper width in hundredths of an inch for the custom PaperSize built in BeginPrint; 900
        /// gives a 9-inch sheet, so with Landscape false and default margins MarginBounds runs from
        /// x 25 to 875.
        /// </summary>
        public int Width { get => width; set => width = value; }
        private int width = 900;

        /// <summary>
        /// Paper height for the same PaperSize; 550 is 5.5 inches, so with default margins the
        /// printable band is y 25 to 525, shared by header, body and footer rows.
        /// </summary>
        public int Height { get => height; set => height = value; }
        private int height = 550;

        /// <summary>
        /// Printer chosen in BeginPrint; the constructor overwrites the empty initializer with the
        /// name printDocument reports for its default printer.
        /// </summary>
        public string PrinterName { get => printerName; set => printerName = value; }
        private string printerName = "";

        /// <summary>
        /// Rows drawn at the top of every page in list order; their heights are summed in PrintPage
        /// to find where body rows start. Setting this to null makes Print and PrintPreview return
        /// without doing anything.
        /// </summary>
        public List<PrintRow> HeaderRows { get; set; }
        /// <summary>
        /// Rows drawn at the bottom of every page; the last entry sits on the bottom margin and
        /// earlier entries stack above it, so list order still reads top to bottom. Their summed
        /// heights set the lower limit for body rows.
        /// </summary>
        public List<PrintRow> FooterRows { get; set; }
        /// <summary>
        /// Body rows, printed in list order across as many pages as needed; the index of the next
        /// one to print is kept in linesPrinted between PrintPage calls.
        /// </summary>
        public List<PrintRow> Rows { get; set; }

        /// <summary>
        /// Builds the document and wires its events once, so every later Print or preview on this
        /// instance uses these handlers; the lists start empty rather than null, so Print and
        /// PrintPreview pass their null checks until a caller replaces a list with null.
        /// </summary>
        public PrintHelper()
        {
            printDocument = new PrintDocument();

            // During a run BeginPrint fires once, PrintPage once per page until HasMorePages is
            // false, then EndPrint; page settings therefore have to be in place by BeginPrint,
            // before the first PrintPage.
            printDocument.BeginPrint += new PrintEventHandler(this.printDocument_BeginPrint);
            printDocument.PrintPage += new PrintPageEventHandler(this.printDocument_PrintPage);
            printDocument.EndPrint += new PrintEventHandler(this.printDocument_EndPrint);

            printPreviewDialog = new PrintPreviewDialog();
            // Sharing printDocument means a preview goes through the same handlers, settings and
            // pagination as a real print.
            printPreviewDialog.Document = printDocument;

            HeaderRows = new List<PrintRow>();
            FooterRows = new List<PrintRow>();
            Rows = new List<PrintRow>();

            //既定のプリンター名を保持
            printerName = printDocument.PrinterSettings.PrinterName;
        }
        //ローカルプリンターの設定取得時

        private List<string> GetLocalPrinters()
        {

            // Collects the names of installed printers into a list, skipping any name already
            // present, so the result keeps first-seen order with no duplicates; names A, B, A
            // yield [A, B].
            var localPrinters = new List<string>();

            foreach (string strPrinter in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {

                if (!localPrinters.Contains(strPrinter))

                {
                    localPrinters.Add(strPrinter);

                }

            }
            return localPrinters;
        }

        /// <summary>
        /// Appends to Rows, and rows print in the order they are added; the list is used directly,
        /// so a Rows set to null makes this throw.
        /// </summary>
        public void AddRows(PrintRow printRow)
        {
            Rows.Add(printRow);
        }

        /// <summary>
        /// Appends a header row; it appears below any header rows added before it, on every page.
        /// </summary>
        public void AddHeaderRows(PrintRow printRow)
        {
            HeaderRows.Add(printRow);
        }

        /// <summary>
        /// Appends a footer row; because DrawFooter stacks from the list's end upward, a row added
        /// later sits below earlier ones, nearest the bottom margin.
        /// </summary>
        public void AddFooterRows(PrintRow printRow)
        {
            FooterRows.Add(printRow);
        }

        /// <summary>
        /// Sends the document to the printer by raising printDocument's print events, returning
        /// without printing if any of the three lists is null, since the page handler reads all of
        /// them.
        /// </summary>
        public void Print()
        {
            try
            {
                // The lists can be replaced through their public setters, so each is checked; a
                // null list ends the call silently instead of failing inside the page handler.
                if (this.Rows == null) return;
                if(this.HeaderRows == null) return;
                if(this.FooterRows == null) return;

                // Runs the whole job: BeginPrint applies settings, PrintPage is called per page,
                // EndPrint resets linesPrinted.
                printDocument.Print();
                
                
            }
            catch (Exception ex)
            {
                throw ex;                
            }
        }

        /// <summary>
        /// Opens the preview dialog over the same document, with the same null guards as Print; the
        /// dialog produces its pages by running BeginPrint, PrintPage and EndPrint, so layout
        /// matches a real print.
        /// </summary>
        public void PrintPreview()
        {
            try
            {
                if (this.Rows == null) return;
                if (this.HeaderRows == null) return;
                if (this.FooterRows == null) return;


                // ShowDialog is modal and returns once the user closes the preview.
                printPreviewDialog.ShowDialog();


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs before the first page of each print or preview and copies this object's settings
        /// onto printDocument.DefaultPageSettings, so changes to Landscape, PrinterName, Width,
        /// Height or Margins take effect from the next run.
        /// </summary>
        private void printDocument_BeginPrint(Object sender, PrintEventArgs e)
        {
            // With Landscape true the page bounds use the paper's height as their width and its
            // width as their height, so MarginBounds and every layout result below change with it.
            printDocument.DefaultPageSettings.Landscape = this.Landscape;               

            PrintDialog DocPD = new PrintDialog();
            // DocPD.Document is set to printDocument, so the printer, paper size and margins
            // written through DocPD.Document below land on printDocument's own
            // DefaultPageSettings.
            DocPD.Document = printDocument;

            //プリンターを指定
            DocPD.Document.DefaultPageSettings.PrinterSettings.PrinterName = this.PrinterName;
            //用紙サイズを指定
            DocPD.Document.DefaultPageSettings.PaperSize = new PaperSize("Default",this.Width,this.Height);
            //印刷する余白を指定
            DocPD.Document.DefaultPageSettings.Margins = this.Margins;

            

            //メンバの AllowCurrentPage 属性を true に設定
            DocPD.AllowCurrentPage = true;
            //メンバの AllowPrintToFile 属性を true に設定
            DocPD.AllowPrintToFile = true;
            //メンバの AllowSomePages 属性を true に設定 
            DocPD.AllowSomePages = true;

            // A new preview control is built on each run and attached to the same document.
            printPreviewControl = new PrintPreviewControl();
            printPreviewControl.Document = printDocument;

            //描画座標は MarginBounds（用紙の左上が原点）から取るため、印刷の原点を余白の位置に合わせません。
            printDocument.OriginAtMargins = false;

            // Likewise rebuilt on each run; EnableMetric makes it show margin values in
            // millimetres rather than inches.
            pageSetupDialog = new PageSetupDialog();
            pageSetupDialog.Document = printDocument;
            pageSetupDialog.EnableMetric = true;
            
        }

        /// <summary>
        /// 印刷データをセットして印刷を実行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            //変数宣言
            int x = e.MarginBounds.Left;
            // x and y start at the top-left of the margin rectangle, and y is pushed down past the
            // header rows before any body row is drawn. This handler runs once per page: header,
            // footer, then as many body rows as fit, continuing from linesPrinted.
            int y = e.MarginBounds.Top;


            //----------------------
            //ヘッダー印刷
            //----------------------
            DrawHeader(e);
            //フッター印刷
            DrawFooter(e);

            // フッター高さを指し引いた印刷終了地点を格納
            var footerHeight = e.MarginBounds.Bottom;
            

            //  ヘッダ高さ分を足す
            if (HeaderRows != null)
                y += HeaderRows.Sum(h => h.Height);            
            // フッタ高さ分を引く
            if (FooterRows != null)
                footerHeight -= FooterRows.Sum(h => h.Height);
            
            //----------------------
            //行データ印刷
            //----------------------
            while ( linesPrinted < Rows.Count)
            {
                // Each row starts its cells at the left margin. The fit test runs only after a row
                // is drawn and looks at the next one, so the first row on a page is drawn even if
                // it is taller than the space left.
                var rowX = x;

                // A row with null Columns draws no cells but still gets its row-level lines and
                // still uses up its Height.
                if ((Rows[linesPrinted].Columns) != null)
                {
                    //列ごとに印刷していく
                    foreach ( var column in Rows[linesPrinted].Columns)
                    {
                        //サイズを計算、指定文字列を描画する距離を取得
                        var height = (int)e.Graphics.MeasureString(string.Format("{0}", column.Value), column.Font).Height;
                        //サイズを計算、指定文字列を描画する距離を取得
                        var width = (int)e.Graphics.MeasureString(string.Format("{0}", column.Value), column.Font).Width;

                        //--------------印刷線を出力---------------
                        //上部
                        if (column.TopLine != LineStye.None)
                        {
                            Pen Pen = new Pen(column.Brush);
                            if (column.TopLine == LineStye.Solid )
                            {
                                Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                Pen.Width = 1;
                            }
                            if (column.TopLine == LineStye.Dot)
                            {
                                Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                                Pen.Width = 1;
                            }
                            if (column.TopLine == LineStye.Bold)
                            {
                                Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                Pen.Width = 4;
                            }

                            // The top edge spans only this cell, from rowX to rowX + column.Width,
                            // at the row's top y.
                            e.Graphics.DrawLine(Pen, rowX, y, rowX + column.Width, y);

                        }
                        //下部
                        if (column.BottomLine != LineStye.None)
                        {
                            Pen Pen = new Pen(column.Brush);
                            if (column.BottomLine == LineStye.Solid)
                            {
                                Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                Pen.Width = 1;
                            }
                            if (column.BottomLine == LineStye.Dot)
                            {
                                Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                                Pen.Width = 1;
                            }
                            if (column.BottomLine == LineStye.Bold)
                            {
                                Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                Pen.Width = 4;
                            }

                            // The bottom edge uses the row's Height, not the measured text height,
                            // so the cell box is the full row tall whatever the font.
                            e.Graphics.DrawLine(Pen, rowX, y + Rows[linesPrinted].Height, rowX + column.Width, y + Rows[linesPrinted].Height);

                        }
                        //左部
                         if (column.LeftLine != LineStye.None)
                        {
                            Pen Pen = new Pen(column.Brush);
                            if (column.LeftLine == LineStye.Solid)
                            {
                                Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                Pen.Width = 1;
                            }
                            if (column.LeftLine == LineStye.Dot)
                            {
                                Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                                Pen.Width = 1;
                            }
                            if (column.LeftLine == LineStye.Bold)
                            {
                                Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                Pen.Width = 4;
                            }

                            // The left edge runs the full row height at the cell's starting x.
                            e.Graphics.DrawLine(Pen, rowX, y, rowX, y + Rows[linesPrinted].Height);

                        }
                        //右部
                        if (column.RightLine != LineStye.None)
                        {
                            Pen Pen = new Pen(column.Brush);
                            if (column.RightLine == LineStye.Solid)
                            {
                                Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                Pen.Width = 1;
                            }
                            if (column.RightLine == LineStye.Dot)
                            {
                                Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                                Pen.Width = 1;
                            }
                            if (column.RightLine == LineStye.Bold)
                            {
                                Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                Pen.Width = 4;
                            }

                            // The right edge sits at rowX + column.Width, the same x as the next
                            // cell's left edge, so the borders of neighbouring cells coincide.
                            e.Graphics.DrawLine(Pen, rowX + column.Width, y, rowX + column.Width, y + Rows[linesPrinted].Height);

                        }

                        // Vertical placement: text measured at least as tall as the row is drawn
                        // from the row's top, shorter text is centred in the spare height.
                        // Measured sizes are truncated to int, so 17.8 counts as 17.
                        if (height >= Rows[linesPrinted].Height)
                        {
                            switch (column.TextAlignment)
                            {
                                case TextAlignment.Left:
                                    e.Graphics.DrawString(column.Value,
                                                          column.Font,
                                                          column.Brush,
                                                          rowX, y,
                                                          new StringFormat());
                                    break;

                                case TextAlignment.Center:
                                    // Centring applies only when the text is narrower than the
                                    // cell; text as wide or wider starts at the cell's left edge
                                    // instead of spreading to both sides.
                                    if (width >= column.Width)
                                    {
                                        //第一引数テキスト、第２引数文字フォント、第３引数色、四五引数で描画位置を入力
                                        //描画幅よりテキスト幅が大きい場合はズレなしに表示
                                        e.Graphics.DrawString(column.Value,
                                                              column.Font,
                                                              column.Brush,
                                                              rowX, y,
                                                              new StringFormat());
                                    }
                                    else
                                    {
                                        // Integer halving of the spare width: a 100-wide column
                                        // with 37-wide text gives (100 - 37) / 2 = 31, so the text
                                        // starts 31 units in.
                                        var centerX = (column.Width - width) / 2;
                                        //第一引数テキスト、第２引数文字フォント、第３引数色、四五引数で描画位置を入力
                                        //描画幅よりテキスト幅が小さい場合は、引いた上半分ずらして表示
                                        e.Graphics.DrawString(column.Value,
                                                              column.Font,
                                                              column.Brush,
                                                              rowX + centerX, y,
                                                              new StringFormat());
                                    }
                                    break;

                                // The offset puts the text's end on the cell's right edge: with
                                // the same 100 and 37 it starts 63 in. Text wider than the column
                                // gives a negative offset and starts left of rowX.
                                case TextAlignment.Right:
                                    //テキスト幅より描画幅が大きいので描画位置を幅の上半分足して表示する。
                                    e.Graphics.DrawString(column.Value,
                                                          column.Font,
                                                          column.Brush,
                                                          rowX + (column.Width - width), y,
                                                         new StringFormat());
                                    break;
                            }
                        }
                        else
                        {
                            // 行の高さから文字の高さを引いた残りの半分、描画位置をずらす
                            var centerY = (Rows[linesPrinted].Height - height) / 2;
                            // centerY comes from integer halving: a 30-high row with 17-high text
                            // gives (30 - 17) / 2 = 6. The horizontal rules in this switch match
                            // the top-aligned branch above.
                            switch (column.TextAlignment)
                            {
                                case TextAlignment.Left:
                                    //文字列印刷 高さが行頭カラム列高さより小さい場合は、行の残りの高さの半分を足して印刷
                                    e.Graphics.DrawString(column.Value,
                                                          column.Font,
                                                          column.Brush,
                                                          rowX, y + centerY,
                                                          new StringFormat());


                                    break;

                                case TextAlignment.Center:
                                    //文字列印刷 高さが行頭カラム列高さより小さい場合は、行の残りの高さの半分を足して印刷

                                    if (width >= column.Width)
                                    {
                                        //第一引数テキスト、第２引数文字フォント、第３引数色、四五引数で描画位置を入力
                                        //描画幅よりテキスト幅が大きい場合はズレなしに表示
                                        e.Graphics.DrawString(column.Value,
                                                              column.Font,
                                                              column.Brush,
                                                              rowX, y + centerY,
                                                              new StringFormat());
                                    }
                                    else
                                    {
                                        // 描画幅からテキスト幅引いた残りの半分を表示
                                        var centerX = (column.Width - width) / 2;
                                        //第一引数テキスト、第２引数文字フォント、第３引数色、四五引数で描画位置を入力
                                        //描画幅よりテキスト幅が小さい場合は、引いた上半分ずらして表示
                                        e.Graphics.DrawString(column.Value,
                                                              column.Font,
                                                              column.Brush,
                                                              rowX + centerX, y + centerY,
                                                              new StringFormat());
                                    }
                                    break;

                                case TextAlignment.Right:
                                    //テキスト幅より描画幅が大きいので描画位置を幅の上半分足して表示する。
                                    e.Graphics.DrawString(column.Value,
                                                          column.Font,
                                                          column.Brush,
                                                          rowX + (column.Width - width), y + centerY,
                                                          new StringFormat());

                                    break;
                            }
                        }                        
                        // Advancing rowX after drawing is what places the next column; column
                        // widths are the only horizontal layout input, and nothing clips cells at
                        // the right margin.
                        rowX += column.Width;
                    }
                }

                //--------------印刷線を出力---------------
                //上部
                if (Rows[linesPrinted].TopLine != LineStye.None)
                {
                    // Row-level lines are drawn after the cells, so they lie over any cell borders
                    // in the same place, and they span the whole margin width from x to
                    // MarginBounds.Right rather than the sum of column widths.
                    Pen Pen = new Pen(Rows[linesPrinted].Brush);
                    if (Rows[linesPrinted].TopLine == LineStye.Solid)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        Pen.Width = 1;
                    }
                    if (Rows[linesPrinted].TopLine == LineStye.Dot)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        Pen.Width = 1;
                    }
                    if (Rows[linesPrinted].TopLine == LineStye.Bold)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        Pen.Width = 4;
                    }

                    e.Graphics.DrawLine(Pen, x, y, e.MarginBounds.Right, y);

                }
                //下部
                if (Rows[linesPrinted].BottomLine != LineStye.None)
                {
                    Pen Pen = new Pen(Rows[linesPrinted].Brush);
                    if (Rows[linesPrinted].BottomLine == LineStye.Solid)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        Pen.Width = 1;
                    }
                    if (Rows[linesPrinted].BottomLine == LineStye.Dot)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        Pen.Width = 1;
                    }
                    if (Rows[linesPrinted].BottomLine == LineStye.Bold)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        Pen.Width = 4;
                    }

                    // The row's bottom line sits at y + Height, the same y where the next row's
                    // top line would fall.
                    e.Graphics.DrawLine(Pen, x, y + Rows[linesPrinted].Height, e.MarginBounds.Right, y + Rows[linesPrinted].Height);
                }
                //左部
                if (Rows[linesPrinted].LeftLine != LineStye.None)
                {
                    Pen Pen = new Pen(Rows[linesPrinted].Brush);
                    if (Rows[linesPrinted].LeftLine == LineStye.Solid)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        Pen.Width = 1;
                    }
                    if (Rows[linesPrinted].LeftLine == LineStye.Dot)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        Pen.Width = 1;
                    }
                    if (Rows[linesPrinted].LeftLine == LineStye.Bold)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        Pen.Width = 4;
                    }

                    // The left row edge uses the margin's left x, which equals the first cell's
                    // rowX.
                    e.Graphics.DrawLine(Pen, x, y, x, y + Rows[linesPrinted].Height);
                }
                //右部
                if (Rows[linesPrinted].RightLine != LineStye.None)
                {
                    Pen Pen = new Pen(Rows[linesPrinted].Brush);
                    if (Rows[linesPrinted].RightLine == LineStye.Solid)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        Pen.Width = 1;
                    }
                    if (Rows[linesPrinted].RightLine == LineStye.Dot)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        Pen.Width = 1;
                    }
                    if (Rows[linesPrinted].RightLine == LineStye.Bold)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        Pen.Width = 4;
                    }

                    // The right row edge sits on MarginBounds.Right whether the columns end short
                    // of it or run past it.
                    e.Graphics.DrawLine(Pen, e.MarginBounds.Right, y, e.MarginBounds.Right, y + Rows[linesPrinted].Height);
                }

                //Y座標＋高さ、を行アイテムに足す
                y = y + Rows[linesPrinted++].Height;

                //残りの行があり、次の行が印刷終了地点を超えれば改ページ
                if (linesPrinted < Rows.Count && y + Rows[linesPrinted].Height > footerHeight)
                {
                    //改ページ有
                    e.HasMorePages = true;
                    printPreviewControl.Rows += 1;

                    // Returning with HasMorePages true makes PrintPage run again for a new page,
                    // redrawing header and footer and resuming at linesPrinted. With Landscape
                    // false and default sizes, MarginBounds spans y 25 to 525; 40 of header moves
                    // y to 65 and 30 of footer sets the limit to 495. 20-high rows then end the
                    // page after 21 rows, since y is 485 and 485 + 20 exceeds 495.
                    return;
                }

            }

            //全ページの印刷終了。-
            //次の印刷ジョブのために、印刷済みのライン数を初期化します。
            linesPrinted = 0;

            // PrintPageイベントを終了して印刷ジョブを完了します。
            e.HasMorePages = false;

        }
        //プリント終了時の処理
        private void printDocument_EndPrint(Object sender, PrintEventArgs e)
        {
            // 次の印刷ジョブに備えて、印刷済みのライン数を初期化します。
            linesPrinted = 0;
        }
        /// <summary>
        /// Draws HeaderRows top to bottom from the top margin, each row taking its Height, with the
        /// same cell and line rules as body rows; it ignores linesPrinted, so every page gets the
        /// full header.
        /// </summary>
        private void DrawHeader(PrintPageEventArgs e)
        {
            //変数宣言
            int x = e.MarginBounds.Left;
            // PrintPage separately adds the same row heights to its own y, so body rows start
            // exactly where this routine's last header row ends.
            int y = e.MarginBounds.Top;

            foreach (var head in HeaderRows)
            {
                //列ごとに印刷
                int rowX = x;
                // Cells are laid out left to right from the left margin, advancing by each
                // column's Width.
                foreach (var column in head.Columns)
                {
                    //サイズを計算、指定文字列を描画する距離を取得
                    var height = (int)e.Graphics.MeasureString(string.Format("{0}", column.Value), column.Font).Height;
                    //サイズを計算、指定文字列を描画する距離を取得
                    var width = (int)e.Graphics.MeasureString(string.Format("{0}", column.Value), column.Font).Width;

                    //--------------印刷線を出力---------------
                    //上部
                    if (column.TopLine != LineStye.None)
                    {
                        // Pen mapping as for body cells: Solid and Dot 1 wide, Bold solid and 4
                        // wide, colour from the column's Brush.
                        Pen Pen = new Pen(column.Brush);
                        if (column.TopLine == LineStye.Solid)
                        {
                            Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                            Pen.Width = 1;
                        }
                        if (column.TopLine == LineStye.Dot)
                        {
                            Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                            Pen.Width = 1;
                        }
                        if (column.TopLine == LineStye.Bold)
                        {
                            Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                            Pen.Width = 4;
                        }

                        e.Graphics.DrawLine(Pen, rowX, y, rowX + column.Width, y);

                    }
                    //下部
                    if (column.BottomLine != LineStye.None)
                    {
                        Pen Pen = new Pen(column.Brush);
                        if (column.BottomLine == LineStye.Solid)
                        {
                            Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                            Pen.Width = 1;
                        }
                        if (column.BottomLine == LineStye.Dot)
                        {
                            Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                            Pen.Width = 1;
                        }
                        if (column.BottomLine == LineStye.Bold)
                        {
                            Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                            Pen.Width = 4;
                        }

                        // The cell's bottom border falls at y + head.Height, the top of the next
                        // header row or, for the last one, the first body row.
                        e.Graphics.DrawLine(Pen, rowX, y + head.Height, rowX + column.Width, y + head.Height);

                    }
                    //左部
                    if (column.LeftLine != LineStye.None)
                    {
                        Pen Pen = new Pen(column.Brush);
                        if (column.LeftLine == LineStye.Solid)
                        {
                            Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                            Pen.Width = 1;
                        }
                        if (column.LeftLine == LineStye.Dot)
                        {
                            Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                            Pen.Width = 1;
                        }
                        if (column.LeftLine == LineStye.Bold)
                        {
                            Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                            Pen.Width = 4;
                        }

                        e.Graphics.DrawLine(Pen, rowX, y, rowX, y + head.Height);

                    }
                    //右部
                    if (column.RightLine != LineStye.None)
                    {
                        Pen Pen = new Pen(column.Brush);
                        if (column.RightLine == LineStye.Solid)
                        {
                            Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                            Pen.Width = 1;
                        }
                        if (column.RightLine == LineStye.Dot)
                        {
                            Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                            Pen.Width = 1;
                        }
                        if (column.RightLine == LineStye.Bold)
                        {
                            Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                            Pen.Width = 4;
                        }

                        e.Graphics.DrawLine(Pen, rowX + column.Width, y, rowX + column.Width, y + head.Height);

                    }

                    // Text at least as tall as the header row is drawn from its top; shorter text
                    // is centred in the spare height.
                    if (height >= head.Height)
                    {
                        switch (column.TextAlignment)
                        {
                            case TextAlignment.Left:
                                e.Graphics.DrawString(column.Value, column.Font, column.Brush, rowX, y, new StringFormat());
                                break;

                            case TextAlignment.Center:
                                if (width >= column.Width)
                                {
                                    e.Graphics.DrawString(column.Value, column.Font, column.Brush, rowX, y, new StringFormat());
                                }
                                else
                                {
                                    // Spare width halved with integer division: column 120 and
                                    // text 45 give (120 - 45) / 2 = 37.
                                    var centerX = (column.Width - width) / 2;
                                    e.Graphics.DrawString(column.Value, column.Font, column.Brush, rowX + centerX, y, new StringFormat());
                                }
                                break;
                            case TextAlignment.Right:
                                // Starting column.Width - width from the cell's left makes the
                                // text end at the right edge: 120 and 45 start it 75 in.
                                e.Graphics.DrawString(column.Value, column.Font, column.Brush, rowX + (column.Width - width), y, new StringFormat());
                                break;
                        }
                    }
                    else
                    {
                        // A 25-high header row with 14-high text gives (25 - 14) / 2 = 5, so the
                        // text starts 5 below the row's top.
                        var centerY = (head.Height - height) / 2;
                        switch (column.TextAlignment)
                        {
                            case TextAlignment.Left:
                                e.Graphics.DrawString(column.Value, column.Font, column.Brush, rowX, y + centerY, new StringFormat());
                                break;

                            case TextAlignment.Center:
                                if (width >= column.Width)
                                {
                                    e.Graphics.DrawString(column.Value, column.Font, column.Brush, rowX, y + centerY, new StringFormat());
                                }
                                else
                                {
                                    var centerX = (column.Width - width) / 2;
                                    e.Graphics.DrawString(column.Value, column.Font, column.Brush, rowX + centerX, y + centerY, new StringFormat());
                                }
                                break;
                            case TextAlignment.Right:
                                e.Graphics.DrawString(column.Value, column.Font, column.Brush, rowX + (column.Width - width), y + centerY, new StringFormat());
                                break;
                        }
                    }
                    // Moves to the next column's left edge.
                    rowX += column.Width;
                }

                //--------------印刷線を出力---------------
                //上部
                if (head.TopLine != LineStye.None)
                {
                    // Row-level header lines span the full margin width and are drawn after the
                    // cells, over any cell borders in the same place.
                    Pen Pen = new Pen(head.Brush);
                    if (head.TopLine == LineStye.Solid)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        Pen.Width = 1;
                    }
                    if (head.TopLine == LineStye.Dot)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        Pen.Width = 1;
                    }
                    if (head.TopLine == LineStye.Bold)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        Pen.Width = 4;
                    }

                    e.Graphics.DrawLine(Pen, x, y, e.MarginBounds.Right, y);

                }
                //下部
                if (head.BottomLine != LineStye.None)
                {
                    Pen Pen = new Pen(head.Brush);
                    if (head.BottomLine == LineStye.Solid)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        Pen.Width = 1;
                    }
                    if (head.BottomLine == LineStye.Dot)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        Pen.Width = 1;
                    }
                    if (head.BottomLine == LineStye.Bold)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        Pen.Width = 4;
                    }

                    // The row's bottom line, at the y where the next header row begins.
                    e.Graphics.DrawLine(Pen, x, y + head.Height, e.MarginBounds.Right, y + head.Height);
                }
                //左部
                if (head.LeftLine != LineStye.None)
                {
                    Pen Pen = new Pen(head.Brush);
                    if (head.LeftLine == LineStye.Solid)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        Pen.Width = 1;
                    }
                    if (head.LeftLine == LineStye.Dot)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        Pen.Width = 1;
                    }
                    if (head.LeftLine == LineStye.Bold)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        Pen.Width = 4;
                    }

                    e.Graphics.DrawLine(Pen, x, y, x, y + head.Height);
                }
                //右部
                if (head.RightLine != LineStye.None)
                {
                    Pen Pen = new Pen(head.Brush);
                    if (head.RightLine == LineStye.Solid)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        Pen.Width = 1;
                    }
                    if (head.RightLine == LineStye.Dot)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        Pen.Width = 1;
                    }
                    if (head.RightLine == LineStye.Bold)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        Pen.Width = 4;
                    }

                    // The right edge sits on the right margin regardless of where the columns end.
                    e.Graphics.DrawLine(Pen, e.MarginBounds.Right, y, e.MarginBounds.Right, y + head.Height);
                }

                // Moving y by head.Height stacks header rows without gaps.
                y = y + head.Height;
            }
        }

        /// <summary>
        /// Draws FooterRows upward from the bottom margin, walking the list from its last entry to
        /// its first; cells and lines follow the same rules as body rows, measured from each row's
        /// top edge, y - Height.
        /// </summary>
        private void DrawFooter(PrintPageEventArgs e)
        {        

            //変数宣言
            int x = e.MarginBounds.Left;
            // y starts on the bottom margin; each footer row fills the band from y - Height to y,
            // then y moves up by that Height.
            int y = e.MarginBounds.Bottom;

            // FooterRowsはListなので、コレクションの後尾からひとつずつ印刷（後ろから積む）
            for (var i = FooterRows.Count - 1; 0 <= i; i--)
            {
                // Iterating from the last index up: with footers [A 20, B 30] and a bottom margin
                // at 525, B fills 495 to 525 and A fills 475 to 495, so A still prints above B.
                int rowX = x;
                //列ごとに印刷
                foreach (var column in FooterRows[i].Columns)
                {
                    //サイズを計算、指定文字列を描画する距離を取得
                    var height = (int)e.Graphics.MeasureString(string.Format("{0}", column.Value), column.Font).Height;
                    //サイズを計算、指定文字列を描画する距離を取得
                    var width = (int)e.Graphics.MeasureString(string.Format("{0}", column.Value), column.Font).Width;

                    //--------------印刷線を出力---------------
                    //上部
                    if (column.TopLine != LineStye.None)
                    {
                        Pen Pen = new Pen(column.Brush);
                        if (column.TopLine == LineStye.Solid)
                        {
                            Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                            Pen.Width = 1;
                        }
                        if (column.TopLine == LineStye.Dot)
                        {
                            Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                            Pen.Width = 1;
                        }
                        if (column.TopLine == LineStye.Bold)
                        {
                            Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                            Pen.Width = 4;
                        }

                        // The cell's top border is at y - Height, the row's upper edge; the bottom
                        // border below uses y itself.
                        e.Graphics.DrawLine(Pen, rowX, y - FooterRows[i].Height, rowX + column.Width, y - FooterRows[i].Height);

                    }
                    //下部
                    if (column.BottomLine != LineStye.None)
                    {
                        Pen Pen = new Pen(column.Brush);
                        if (column.BottomLine == LineStye.Solid)
                        {
                            Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                            Pen.Width = 1;
                        }
                        if (column.BottomLine == LineStye.Dot)
                        {
                            Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                            Pen.Width = 1;
                        }
                        if (column.BottomLine == LineStye.Bold)
                        {
                            Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                            Pen.Width = 4;
                        }

                        e.Graphics.DrawLine(Pen, rowX, y, rowX + column.Width, y);

                    }
                    //左部
                    if (column.LeftLine != LineStye.None)
                    {
                        Pen Pen = new Pen(column.Brush);
                        if (column.LeftLine == LineStye.Solid)
                        {
                            Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                            Pen.Width = 1;
                        }
                        if (column.LeftLine == LineStye.Dot)
                        {
                            Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                            Pen.Width = 1;
                        }
                        if (column.LeftLine == LineStye.Bold)
                        {
                            Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                            Pen.Width = 4;
                        }

                        // The left edge spans from the row's top, y - Height, down to y.
                        e.Graphics.DrawLine(Pen, rowX, y - FooterRows[i].Height, rowX, y);

                    }
                    //右部
                    if (column.RightLine != LineStye.None)
                    {
                        Pen Pen = new Pen(column.Brush);
                        if (column.RightLine == LineStye.Solid)
                        {
                            Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                            Pen.Width = 1;
                        }
                        if (column.RightLine == LineStye.Dot)
                        {
                            Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                            Pen.Width = 1;
                        }
                        if (column.RightLine == LineStye.Bold)
                        {
                            Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                            Pen.Width = 4;
                        }

                        e.Graphics.DrawLine(Pen, rowX + column.Width, y - FooterRows[i].Height, rowX + column.Width, y);

                    }

                    // Same vertical rule as elsewhere, measured from the row's top edge y - Height
                    // instead of y.
                    if (height >= FooterRows[i].Height)
                    {
                        switch (column.TextAlignment)
                        {
                            case TextAlignment.Left:
                                e.Graphics.DrawString(column.Value, column.Font, column.Brush, rowX, y - FooterRows[i].Height, new StringFormat());
                                break;

                            case TextAlignment.Center:
                                if (width >= column.Width)
                                {
                                    e.Graphics.DrawString(column.Value, column.Font, column.Brush, rowX, (y - FooterRows[i].Height), new StringFormat());
                                }
                                else
                                {
                                    // Integer half of the spare width, as in the header and body.
                                    var centerX = (column.Width - width) / 2;
                                    e.Graphics.DrawString(column.Value, column.Font, column.Brush, rowX + centerX, (y - FooterRows[i].Height), new StringFormat());
                                }
                                break;
                            case TextAlignment.Right:
                                e.Graphics.DrawString(column.Value, column.Font, column.Brush, rowX + (column.Width - width), (y - FooterRows[i].Height), new StringFormat());
                                break;
                        }
                    }
                    else
                    {
                        // A 20-high footer row with 13-high text gives (20 - 13) / 2 = 3, so the
                        // text starts 3 below the row's top edge.
                        var centerY = (FooterRows[i].Height - height) / 2;
                        switch (column.TextAlignment)
                        {
                            case TextAlignment.Left:
                                e.Graphics.DrawString(column.Value, column.Font, column.Brush, rowX, (y - FooterRows[i].Height) + centerY, new StringFormat());
                                break;

                            case TextAlignment.Center:
                                if (width >= column.Width)
                                {
                                    e.Graphics.DrawString(column.Value, column.Font, column.Brush, rowX, (y - FooterRows[i].Height) + centerY, new StringFormat());
                                }
                                else
                                {
                                    var centerX = (column.Width - width) / 2;
                                    e.Graphics.DrawString(column.Value, column.Font, column.Brush, rowX + centerX, (y - FooterRows[i].Height) + centerY, new StringFormat());
                                }
                                break;
                            case TextAlignment.Right:
                                e.Graphics.DrawString(column.Value, column.Font, column.Brush, rowX + (column.Width - width), (y - FooterRows[i].Height) + centerY, new StringFormat());
                                break;
                        }
                    }
                    rowX += column.Width;
                }

                //--------------印刷線を出力---------------
                //上部
                if (FooterRows[i].TopLine != LineStye.None)
                {
                    // Row-level footer lines span the margin width and are drawn after the cells.
                    Pen Pen = new Pen(FooterRows[i].Brush);
                    if (FooterRows[i].TopLine == LineStye.Solid)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        Pen.Width = 1;
                    }
                    if (FooterRows[i].TopLine == LineStye.Dot)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        Pen.Width = 1;
                    }
                    if (FooterRows[i].TopLine == LineStye.Bold)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        Pen.Width = 4;
                    }

                    e.Graphics.DrawLine(Pen, x, y - FooterRows[i].Height, e.MarginBounds.Right, y - FooterRows[i].Height);

                }
                //下部
                if (FooterRows[i].BottomLine != LineStye.None)
                {
                    Pen Pen = new Pen(FooterRows[i].Brush);
                    if (FooterRows[i].BottomLine == LineStye.Solid)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        Pen.Width = 1;
                    }
                    if (FooterRows[i].BottomLine == LineStye.Dot)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        Pen.Width = 1;
                    }
                    if (FooterRows[i].BottomLine == LineStye.Bold)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        Pen.Width = 4;
                    }

                    // The bottom line at y, which for the last list entry is the bottom margin
                    // itself.
                    e.Graphics.DrawLine(Pen, x, y, e.MarginBounds.Right, y);
                }
                //左部
                if (FooterRows[i].LeftLine != LineStye.None)
                {
                    Pen Pen = new Pen(FooterRows[i].Brush);
                    if (FooterRows[i].LeftLine == LineStye.Solid)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        Pen.Width = 1;
                    }
                    if (FooterRows[i].LeftLine == LineStye.Dot)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        Pen.Width = 1;
                    }
                    if (FooterRows[i].LeftLine == LineStye.Bold)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        Pen.Width = 4;
                    }

                    e.Graphics.DrawLine(Pen, x, y - FooterRows[i].Height, x, y);
                }
                //右部
                if (FooterRows[i].RightLine != LineStye.None)
                {
                    Pen Pen = new Pen(FooterRows[i].Brush);
                    if (FooterRows[i].RightLine == LineStye.Solid)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        Pen.Width = 1;
                    }
                    if (FooterRows[i].RightLine == LineStye.Dot)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        Pen.Width = 1;
                    }
                    if (FooterRows[i].RightLine == LineStye.Bold)
                    {
                        Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        Pen.Width = 4;
                    }

                    e.Graphics.DrawLine(Pen, e.MarginBounds.Right, y - FooterRows[i].Height, e.MarginBounds.Right, y);
                }

                // Moving y up by this row's Height sets the bottom edge for the next row drawn,
                // which is the previous list entry.
                y -= FooterRows[i].Height;
            }
        }
    }
}
