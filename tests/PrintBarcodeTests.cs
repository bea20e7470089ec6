/*
 * Checks the command text that TSCBarcodePrint sends to the port named by PrintName. A temporary
 * file path is given as the port, so the commands can be read back line by line and deleted
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Common.Tests
{
    public class PrintBarcodeTests : IDisposable
    {
        private readonly string port = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".prn");

        public void Dispose()
        {
            File.Delete(port);
        }

        [Fact]
        public void PrintsWordsAndCodesWithTheGivenSetup()
        {
            new PrintBarcode
            {
                PrintName = port,
                PrintQty = 3,
                printSetup = new PrintBarcode.PrintSetup { Width = "60", Height = "40", Speed = "3", Density = "10", Sensor = "1", Vertical = "2", Pchar = "0" },
                printWords = new List<PrintBarcode.PrintWord>
                {
                    new PrintBarcode.PrintWord { X = 10, Y = 20, FontHeight = 30, Rotation = 0, FontStype = 1, FontUnderLine = 0, FaceName = "Arial", Content = "Part" },
                    new PrintBarcode.PrintWord { X = 10, Y = 60, FontHeight = 24, Rotation = 90, FontStype = 0, FontUnderLine = 1, FaceName = "Arial", Content = "Lot" },
                },
                printCodes = new List<PrintBarcode.PrintCode>
                {
                    new PrintBarcode.PrintCode { X = "10", Y = "100", CodeType = "128", Height = "50", Readable = "1", Rotation = "0", Narrow = "2", Wide = "2", Code = "P-001" },
                    new PrintBarcode.PrintCode { X = "10", Y = "170", CodeType = "EAN13", Height = "40", Readable = "0", Rotation = "90", Narrow = "1", Wide = "3", Code = "4901234567894" },
                },
            }.TSCBarcodePrint();

            // Expected order: size, speed, density, sensor line, CLS, every word, every code, then
            // a PRINT line whose second number is PrintQty.
            Assert.Equal(new[]
            {
                "SIZE 60 mm, 40 mm", "SPEED 3", "DENSITY 10", "BLINE 2 mm, 0 mm", "CLS",
                "WINDOWSFONT 10,20,30,0,1,0,\"Arial\",\"Part\"",
                "WINDOWSFONT 10,60,24,90,0,1,\"Arial\",\"Lot\"",
                "BARCODE 10,100,\"128\",50,1,0,2,2,\"P-001\"",
                "BARCODE 10,170,\"EAN13\",40,0,90,1,3,\"4901234567894\"",
                "PRINT 1,3",
            }, File.ReadAllLines(port));
        }

        [Fact]
        public void DefaultSetupWithoutWordsOrCodes()
        {
            // Without printSetup the defaults are 76 × 38 mm, speed 4, density 8 and a 3 mm gap,
            // and empty word and code lists add no lines.
            new PrintBarcode { PrintName = port, PrintQty = 1 }.TSCBarcodePrint();
            Assert.Equal(new[] { "SIZE 76 mm, 38 mm", "SPEED 4", "DENSITY 8", "GAP 3 mm, 0 mm", "CLS", "PRINT 1,1" },
                File.ReadAllLines(port));
        }
    }
}
