/*
 * Prints a list of text lines to a named Windows printer. PrintOut stores the list in a field,
 * sets up a print document with zero margins, and calls Print; the page handler then reads that
 * field and draws the lines top to bottom.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;
using iShop4POS.MODEL;

namespace iShop4POS.Device
{
    public class WinPrinter
    {
        /// <summary>
        /// Set by PrintOut just before printing and read by the page handler during Print.
        /// </summary>
        List<t_pos_printer_out> _listPrint;
        private void PrintPageEventHandler(Object obj, PrintPageEventArgs e)
        {
            float y = 0;
          

            // With zero margins the top margin is the page's top edge.
            y = e.MarginBounds.Y;

            foreach (t_pos_printer_out order in _listPrint)
            {
                using (Font font = new Font("宋体", order.BigFont ? 10f : 8f, FontStyle.Regular))
                {
                    e.Graphics.DrawString(order.Text, font, Brushes.Black, e.MarginBounds.X, y);
                    // Each line moves y down by the height of its own font, so a 10pt BigFont line
                    // takes more space than an 8pt line.
                    y += font.GetHeight();
                }
            }
        }

        public void PrintOut(string printerName, List<t_pos_printer_out> listPrint)
        {
            if (listPrint == null)
            {
                return; 
            }

            // A null or empty list, or an empty printer name, prints nothing and reports nothing.
            if (listPrint.Count == 0)
                return;
            if (string.IsNullOrEmpty(printerName))
                return;
            _listPrint = listPrint;
            try
            {
                PrintDialog pdg = new PrintDialog();

                PrintDocument pd = new PrintDocument();
                pd.DocumentName = "POS小票";
                pd.PrinterSettings.PrinterName = printerName;
                pd.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
                // Printing runs without a progress window.
                pd.PrintController = new StandardPrintController();

                pd.PrintPage += new PrintPageEventHandler(PrintPageEventHandler);
                pdg.Document = pd;
                pd.Print();
                pd.Dispose();
                pdg.Dispose();
                

            }
            catch (InvalidPrinterException ex)
            {
                // Printer errors are shown to the user and not passed on to the caller.
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);

            }
        }

    }
}
