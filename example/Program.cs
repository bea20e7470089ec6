/*
 * Runs each library helper once as a program would. It stores a label port in an INI file beside
 * the executable, reads it back and records it in a process log. It then sends a two-copy label
 * with one text line and one barcode to that port, and opens the print preview of a twelve-row
 * table. The port is a plain file path, so the label commands land in label.prn next to the
 * executable. Main returns only after the preview window is closed.
 */
using System;
using System.Collections.Generic;
using Common;

namespace Example
{
    /// <summary>
    /// Uses the library as a program would: an INI value, a log entry, a label and a printed table.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Windows Forms dialogs such as the print preview need a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;

            IniFile ini = new IniFile(folder + "Example.ini");
            ini.IniWriteValue("Printer", "Label", folder + "label.prn");
            string labelPort = ini.IniReadValue("Printer", "Label");
            Console.WriteLine("IniFile: wrote and read back [Printer] Label={0} in {1}", labelPort, ini.path);

            Log.GetIns().WriteReadmeLog(new List<string> { "Example started", "Label port: " + labelPort }, Log.LogType.ProcessLog);
            Console.WriteLine("Log: wrote a ProcessLog entry under {0}Readme/ProcessLog/{1}/", folder, DateTime.Now.ToString("yyyyMM"));

            // No printSetup is given, so the label takes the default size, speed, density and gap.
            PrintBarcode label = new PrintBarcode
            {
                PrintName = labelPort,
                PrintQty = 2,
                printWords = new List<PrintBarcode.PrintWord>
                {
                    new PrintBarcode.PrintWord { X = 20, Y = 20, FontHeight = 32, FaceName = "Arial", Content = "Part P-001" }
                },
                printCodes = new List<PrintBarcode.PrintCode>
                {
                    new PrintBarcode.PrintCode { X = "20", Y = "80", CodeType = "128", Height = "60", Readable = "1", Rotation = "0", Narrow = "2", Wide = "2", Code = "P-001" }
                }
            };
            label.TSCBarcodePrint();
            Console.WriteLine("PrintBarcode: printed {0} labels to {1}", label.PrintQty, labelPort);

            PrintHelper table = new PrintHelper();
            table.AddHeaderRows(NewRow(LineStye.Bold, "No", "Part", "Qty"));
            for (int i = 1; i <= 12; i++)
            {
                // Quantities run 5, 10, … 60, whose sum 5 × 78 = 390 is the total written into the
                // footer by hand.
                table.AddRows(NewRow(LineStye.Dot, i.ToString(), "P-" + i.ToString("000"), (i * 5).ToString()));
            }
            table.AddFooterRows(NewRow(LineStye.Solid, "Total", "", "390"));
            Console.WriteLine("PrintHelper: showing the preview of 12 rows on printer {0}; close it to end", table.PrinterName);
            table.PrintPreview();
        }

        /// <summary>
        /// Every column gets the same width of 150 and centred text, and the line style is set once
        /// for the whole row.
        /// </summary>
        static PrintRow NewRow(LineStye bottomLine, params string[] values)
        {
            PrintRow row = new PrintRow { BottomLine = bottomLine };
            foreach (string value in values)
            {
                row.Add(new PrintColumn { Value = value, Width = 150, TextAlignment = TextAlignment.Center });
            }
            return row;
        }
    }
}
