/*
 * Exercises the till's device classes by pointing each serial port at a plain file through the ini
 * [ports] section, then checking the bytes written there. Each test maps its port with MapPort and
 * drives the device the way the program does. Then it scans the file with Contains. The
 * constructor calls TestStore.Reset before creating a fresh temporary directory, so every test
 * starts from an unmapped ini copy. The scale test instead writes the port file first and has it
 * read back as input, and the card reader takes its backing file from an environment variable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using iShop4POS;
using iShop4POS.Device;
using Xunit;

namespace iShop4POS.Tests
{
    /// <summary>
    /// Printer, drawer, display, scale and card reader through the program's device classes, with the
    /// ports mapped to plain files in the ini file's [ports] section.
    /// </summary>
    public class DeviceTests
    {
        /// <summary>
        /// A new GUID per instance, and xUnit builds one instance per test, so port files from
        /// different tests never share a folder.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "ishop4pos-ports-" + Guid.NewGuid().ToString("N"));

        public DeviceTests()
        {
            // Reset loads a fresh ini copy through Program.Init, and that is the ini file that
            // MapPort later writes into.
            TestStore.Reset();
            Directory.CreateDirectory(_dir);
        }

        /// <summary>
        /// Writes [ports] PORT=&lt;dir&gt;/PORT.out into the current ini and returns that path, so
        /// COM1 maps to &lt;dir&gt;/COM1.out.
        /// </summary>
        private string MapPort(string port)
        {
            string path = Path.Combine(_dir, port + ".out");
            Gfunc.SetLocalSysParam("ports", port, path, RetailGlobal.InitFile);
            return path;
        }

        /// <summary>
        /// Slides a window of part.Length over data and compares each slice. An empty part matches
        /// at index 0, and a part longer than data never matches.
        /// </summary>
        private static bool Contains(byte[] data, params byte[] part)
        {
            for (int i = 0; i + part.Length <= data.Length; i++)
                if (data.Skip(i).Take(part.Length).SequenceEqual(part)) return true;
            return false;
        }

        [Fact]
        public void ReceiptLineAndCut_ReachThePrinterPort()
        {
            string file = MapPort("COM1");
            RetailGlobal.Bll.AddMostPosPrinter();
            Assert.True(RetailGlobal.PosPrinter.OpenPrinter("Epson TM88III", "COM1"));
            RetailGlobal.PosPrinter.PrintOut("TOTAL 12.50\r\n");
            RetailGlobal.PosPrinter.PrintCut();
            // PrintAtOnce queues the slip lines and SendToPrint sends them; the last assertion
            // expects each slip line to end with a bare \n.
            Gfunc.PrintAtOnce(new List<string> { "CASH 10.00", "CARD 2.50" });   // a slip (cash count, top-up, points)
            Gfunc.SendToPrint();
            RetailGlobal.PosPrinter.ClosePrinter();

            byte[] data = File.ReadAllBytes(file);
            // The file must open with 27,64, ahead of the receipt text written after OpenPrinter.
            Assert.Equal(new byte[] { 27, 64 }, data.Take(2).ToArray());
            Assert.True(Contains(data, Encoding.ASCII.GetBytes("TOTAL 12.50")));
            Assert.True(Contains(data, 29, 86, 66));
            Assert.True(Contains(data, Encoding.ASCII.GetBytes("CASH 10.00\nCARD 2.50\n")));
        }

        [Fact]
        public void OpenCash_SendsTheDrawerCommandToItsPort()
        {
            string file = MapPort("COM2");
            // The drawer names its port apart from [ports]. drawer_ord lists the command as
            // comma-separated decimals, and OpenCash must write exactly those five bytes and
            // nothing more.
            Gfunc.SetLocalSysParam("pos", "drawer", "COM2", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "drawer_ord", "27,112,0,60,255", RetailGlobal.InitFile);
            Gfunc.OpenCash();
            Assert.Equal(new byte[] { 27, 112, 0, 60, 255 }, File.ReadAllBytes(file));
        }

        [Fact]
        public void CustomerDisplay_ShowsTheTotal()
        {
            string file = MapPort("COM3");
            RetailGlobal.MoneyDispWay = "0";
            RetailGlobal.Bll.AddMostPosDisplayer();
            Assert.True(RetailGlobal.PosDisplay.Open("甘雨GY-1008L", "COM3"));
            // In the PAY state with 12.50 and 30.00, the file must hold 27,115,51 and the ASCII
            // text of the last amount.
            RetailGlobal.PosDisplay.Display(PosOpState.PAY, "", "", "12.50", "30.00");
            RetailGlobal.PosDisplay.Close();

            byte[] data = File.ReadAllBytes(file);
            Assert.True(Contains(data, 27, 115, 51));   // total lamp
            Assert.True(Contains(data, Encoding.ASCII.GetBytes("30.00")));
        }

        [Fact]
        public void CustomerDisplayPD8000A_OpensAtTheLogin_AndShowsTheSale()
        {
            string file = MapPort("COM3");
            Gfunc.SetLocalSysParam("pos", "custdisp_name", "PD8000A", RetailGlobal.InitFile);   // its line command is seeded "31,"
            Gfunc.SetLocalSysParam("pos", "custdisp_port", "COM3", RetailGlobal.InitFile);
            // InitSysVar reads custdisp_name and custdisp_port and opens the display itself, so no
            // Open call is made here. The whole file must be exactly these three bytes.
            Gfunc.InitSysVar();
            RetailGlobal.PosDisplay.Display(PosOpState.PLU, "", "", "3.50", "3.50");
            RetailGlobal.PosDisplay.Close();
            Assert.Equal(new byte[] { 31, 17, 31 }, File.ReadAllBytes(file));   // init, then the first line
        }

        [Fact]
        public void Scale_ReadsTheLatestWeightFrame_AndReportsMissingData()
        {
            string file = MapPort("COM4");
            string err;
            PricingScale scale = new PricingScale();
            // An empty port file stands for a scale that sent nothing, and GetDibaoData must then
            // set a non-empty error.
            File.WriteAllText(file, "");
            scale.SetupCom(4, 9600, "n", 8, 1, 0);
            scale.GetDibaoData(out err);
            Assert.NotEqual(string.Empty, err);

            // Of the two frames, the later one, 1.234, is expected rather than 0.500; SetupCom is
            // repeated after the file is rewritten.
            File.WriteAllText(file, "ST,GS,+  0.500kg\r\nST,GS,+  1.234kg\r\n");
            scale.SetupCom(4, 9600, "n", 8, 1, 0);
            Assert.Equal(1.234m, scale.GetDibaoData(out err));
            Assert.Equal(string.Empty, err);
        }

        [Fact]
        public void CardReader_WritesAndReadsBackAnAmount()
        {
            // The reader class takes its card storage file from this variable, so pointing it into
            // _dir keeps each test's card separate.
            Environment.SetEnvironmentVariable("MWRF32_CARD_FILE", Path.Combine(_dir, "card.bin"));
            IReadWriter reader = new RW_X86_MW_RF35LT_M1();
            reader.Init("COM1", 9600, "");
            reader.MakCard("V0001");
            reader.SetCardId("V0001");
            reader.SetCardAmt("V0001", 123.45m);

            // A second instance must read back the id and amount the first one wrote, so the
            // values have to pass through the card file rather than instance state; the id is
            // trimmed because it may come back padded.
            IReadWriter again = new RW_X86_MW_RF35LT_M1();
            again.Init("COM1", 9600, "");
            Assert.Equal("V0001", again.GetCardId().Trim());
            Assert.Equal(123.45m, again.GetCardAmt());
        }
    }
}
