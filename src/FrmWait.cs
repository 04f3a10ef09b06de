/*
 * Shows a fixed-size, topmost, centred dialog whose only content is LblInfo, a label filling it
 * with centred text that callers set through the public field, and mirrors its open state into the
 * owning ISWU's frmWaitShow: set to true when the form first loads and back to false when it
 * closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace _FENRIREL
{
    /// <summary>
    /// 等待窗口：仪器工作期间显示LblInfo中的提示，打开时ISWU.frmWaitShow为true，关闭后为false
    /// </summary>
    public class FrmWait : Form
    {
        public Label LblInfo;
        private ISWU ISWOwner;

        public FrmWait(ISWU iswu)
        {
            ISWOwner = iswu;
            LblInfo = new Label();
            LblInfo.Dock = DockStyle.Fill;
            LblInfo.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(LblInfo);
            ClientSize = new Size(360, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            ISWOwner.frmWaitShow = true;
            base.OnLoad(e);
        }

        /// <summary>
        /// Hiding the form instead of closing it does not raise this, so frmWaitShow stays true.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            ISWOwner.frmWaitShow = false;
            base.OnFormClosed(e);
        }
    }
}
