/*
 * Exercises PrintHelper end to end. One test prints a 30-row table and counts the pages of the
 * resulting PDF. The other opens the print preview and reads its page count for different
 * orientations and margins. Parallel runs are off for this collection because the tests open modal
 * windows and share a print queue.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Common.Tests
{
    [CollectionDefinition("GUI", DisableParallelization = true)]
    public class GuiCollection { }

    [Collection("GUI")]
    public class PrintHelperTests
    {
        private static PrintRow Row(params string[] values)
        {
            var row = new PrintRow { BottomLine = LineStye.Solid };
            foreach (string value in values)
                row.Add(new PrintColumn { Value = value, TextAlignment = TextAlignment.Center, LeftLine = LineStye.Dot });
            return row;
        }

        private static PrintHelper Table(int rows)
        {
            var helper = new PrintHelper();
            helper.AddHeaderRows(Row("No", "Part", "Qty"));
            for (int i = 1; i <= rows; i++)
                helper.AddRows(Row(i.ToString(), "P-" + i, (i * 10).ToString()));
            // The footer total is ten times 1 + … + rows, so 30 rows give 4650.
            helper.AddFooterRows(Row("Total", "", (rows * (rows + 1) * 5).ToString()));
            return helper;
        }

        private static string Run(string file, string arguments)
        {
            var start = new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process process = Process.Start(start))
            {
                // Standard output is read to the end before waiting, so a full pipe cannot block
                // the child process.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        private static int PreviewPages(PrintHelper helper)
        {
            int pages = -1;
            // A Windows Forms timer ticks on the UI thread, which keeps running inside the modal
            // preview, so it can find and close the dialog while PrintPreview blocks.
            var timer = new System.Windows.Forms.Timer { Interval = 500 };
            timer.Tick += (sender, e) =>
            {
                PrintPreviewDialog dialog = Application.OpenForms.OfType<PrintPreviewDialog>().FirstOrDefault();
                if (dialog == null) return;
                // StartPage is zero-based; setting it past the end is expected to clamp it to the
                // last page, so StartPage + 1 is the page count.
                dialog.PrintPreviewControl.StartPage = 1000;
                pages = dialog.PrintPreviewControl.StartPage + 1;
                timer.Stop();
                dialog.Close();
            };
            timer.Start();
            helper.PrintPreview();
            timer.Dispose();
            // Stays -1 if the preview closed before the timer found it.
            return pages;
        }

        [Fact]
        public void PrintSendsTheTableToThePrinter()
        {
            // Assumes a print queue that writes its output as PDF files into ~/PDF.
            string folder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            DateTime started = DateTime.Now.AddSeconds(-1);
            Table(30).Print();

            FileInfo pdf = null;
            // Polls every half second for up to 60 s, until lpstat -o shows an empty queue and a
            // PDF written after the start (less one second of slack) exists.
            for (int i = 0; i < 120 && pdf == null; i++)
            {
                Thread.Sleep(500);
                if (Directory.Exists(folder) && Run("lpstat", "-o").Trim() == "")
                    pdf = new DirectoryInfo(folder).GetFiles("*.pdf").FirstOrDefault(f => f.LastWriteTime >= started);
            }
            Assert.NotNull(pdf);
            Assert.Matches(@"Pages:\s+3\n", Run("pdfinfo", "\"" + pdf.FullName + "\""));
        }

        [Fact]
        public void PreviewPaginatesByOrientationAndMargins()
        {
            Assert.Equal(3, PreviewPages(Table(30)));
            PrintHelper landscape = Table(30);
            landscape.Landscape = true;
            Assert.Equal(2, PreviewPages(landscape));
            // Between a header ending at 240 and a footer starting at 485, six rows fit a page.
            PrintHelper topMargin = Table(13);
            topMargin.Margins = new System.Drawing.Printing.Margins(25, 25, 200, 25);
            Assert.Equal(3, PreviewPages(topMargin));
        }
    }
}
