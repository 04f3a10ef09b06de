using System;
using System.Windows.Forms;
using _FENRIREL;

namespace ISWUExample
{
    /// <summary>
    /// The control's one short host: a form with one ISWU on it.
    /// Arguments: port number (1 for COM1), language (0 Chinese, 1 English), calibration (0 off, 1 on).
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            short port = args.Length > 0 ? Convert.ToInt16(args[0]) : (short)1;
            Application.EnableVisualStyles();
            Form form = new Form();
            form.Text = "ISWU";
            ISWU iswu = new ISWU();
            iswu.Language = args.Length > 1 ? Convert.ToInt16(args[1]) : (short)0;
            iswu.Calibration = args.Length > 2 && args[2] == "1";
            iswu.Dock = DockStyle.Fill;
            form.ClientSize = iswu.Size;
            form.Controls.Add(iswu);
            form.Shown += delegate { iswu.ConnectPort(port); };
            form.FormClosed += delegate { iswu.ClosePort(); };
            Application.Run(form);
        }
    }
}
