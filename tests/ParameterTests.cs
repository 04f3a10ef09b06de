/*
 * Writes instrument, grating, filter and calibration parameters through the control's tabs and
 * host calls. It then checks them back either at once or after ClosePort and Connect, which reread
 * them from the instrument. Most writes need Calibration on, which enables the parameter groups.
 * System-level writes first ask a Yes/No question, which the host answers with Host.Answer. The
 * refusal tests feed several bad inputs in a row and compare the whole prompt list in order.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ISWU.Tests
{
    public class ParameterTests
    {
        /// <summary>
        /// Reads a control's text as a number with a point as decimal separator.
        /// </summary>
        private static double Number(Host h, string name)
        {
            return double.Parse(h.Text(name), System.Globalization.CultureInfo.InvariantCulture);
        }

        [Fact]
        public void CalibrationModeOpensTheParameterGroups()
        {
            Host.Run(h =>
            {
                h.Connect();
                Assert.Equal(1, h.Iswu.RunToWaveLen(100));
                // Without calibration, the grating parameter button is disabled along with these
                // groups.
                Assert.False(h.Get<Button>("BtnGratingParaOk").Enabled);
                string[] groups = { "GrpSpecParam0", "GrpGratingParam1", "GrpFilterPosiPara", "GrpDoubleOutPara1", "GrpDoubleOutPara2" };
                foreach (string g in groups) Assert.False(h.Get<GroupBox>(g).Enabled, g);
                h.Iswu.Calibration = true;
                foreach (string g in groups) Assert.True(h.Get<GroupBox>(g).Enabled, g);
                // WndProc is protected, so it is invoked by reflection to hand the control a raw
                // message.
                MethodInfo wndProc = typeof(_FENRIREL.ISWU).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
                // Message code 786 with wParam 12 turns calibration off and disables the groups;
                // the same code with wParam 11 turns it back on.
                object[] off = { Message.Create(h.Iswu.Handle, 786, (IntPtr)12, IntPtr.Zero) };
                wndProc.Invoke(h.Iswu, off);
                foreach (string g in groups) Assert.False(h.Get<GroupBox>(g).Enabled, g);
                Assert.False(h.Iswu.Calibration);
                object[] on = { Message.Create(h.Iswu.Handle, 786, (IntPtr)11, IntPtr.Zero) };
                wndProc.Invoke(h.Iswu, on);
                foreach (string g in groups) Assert.True(h.Get<GroupBox>(g).Enabled, g);
            });
        }

        [Fact]
        public void TheInstrumentTabWritesTheStartAndPositioningWavelengths()
        {
            Host.Run(h =>
            {
                h.Connect();
                // The switching wavelengths, start mode, start grating and start wavelength are
                // all written without calibration.
                h.Show<TextBox>("Txt1GratingSwitchWaveLen").Text = "500";
                h.Get<TextBox>("Txt2GratingSwitchWaveLen").Text = "1200";
                h.Get<RadioButton>("RadStartPosiMode1").Checked = true;
                h.Get<ComboBox>("CboStartGratingID").Text = "3";
                h.Get<TextBox>("TxtStartWaveLen").Text = "2000";
                h.Press("BtnSpecParamOk");
                Assert.Equal(new[] { "Instrument parameter setting is completed!" }, h.Prompts);
                // Reconnecting rereads everything from the instrument, so the fields show what was
                // stored, not what was typed.
                h.Iswu.ClosePort();
                h.Connect();
                Assert.Equal(500, Number(h, "Txt1GratingSwitchWaveLen"), 0);
                Assert.Equal(1200, Number(h, "Txt2GratingSwitchWaveLen"), 0);
                Assert.Equal("3", h.Text("CboStartGratingID"));
                Assert.Equal(2000, Number(h, "TxtStartWaveLen"), 0);
                Assert.True(h.Get<RadioButton>("RadStartPosiMode1").Checked);
                h.Iswu.CurrentGrating = 2;
                // Choosing grating 2 lands on 1200, the value written as grating 2's switching
                // wavelength.
                Assert.Equal(1200, h.Iswu.CurrentWaveLen, 0);
            });
        }

        [Fact]
        public void InCalibrationModeTheSystemParametersAreRewritten()
        {
            Host.Run(h =>
            {
                h.Connect();
                h.Iswu.Calibration = true;
                // Spectrometer number, grating count and total steps are system parameters and
                // need calibration. The Yes/No question they raise is answered Yes by default.
                h.Show<ComboBox>("CboSpecNo").Text = "16002";
                h.Get<ComboBox>("CboGratingCount").SelectedItem = "2";
                h.Get<ComboBox>("CboTotalStep").Text = "2304000";
                h.Press("BtnSpecParamOk");
                // The control stays connected after its system parameters are rewritten.
                Assert.True(h.Iswu.ConnectStatus);
                Assert.Equal("16002", h.Iswu.SpectrometerNo);
                Assert.Equal(2, h.Iswu.GratingCount);
                Assert.Equal(2304000, h.Iswu.GratingTotalStep);
                Assert.Equal("7ISW3001", h.Iswu.SpectrometerType);
                // The zero steps follow the new layout: 2304000 steps split over two gratings put
                // grating 2's zero at 1152000. With three gratings over 1152000 it was 384000.
                Assert.Equal("1152000", h.Text("CboZeroStep2"));
            });
        }

        [Fact]
        public void InstrumentTabRefusals()
        {
            Host.Run(h =>
            {
                h.Connect();
                // The first press stops at the non-numeric switching wavelength of grating 2.
                h.Show<TextBox>("Txt2GratingSwitchWaveLen").Text = "abc";
                h.Press("BtnSpecParamOk");
                h.Get<TextBox>("Txt2GratingSwitchWaveLen").Text = "0";
                // With that wavelength fixed, a boot wavelength of 1500 lies outside grating 1's
                // range and is refused.
                h.Get<TextBox>("TxtStartWaveLen").Text = "1500";
                h.Press("BtnSpecParamOk");
                // Reset to 0 so the later presses get past the wavelength checks to the system
                // parameters.
                h.Get<TextBox>("TxtStartWaveLen").Text = "0";
                h.Iswu.Calibration = true;
                // 1000000 is below the allowed 1152000 to 2304000; the question is asked before
                // the range is checked.
                h.Get<ComboBox>("CboTotalStep").Text = "1000000";
                h.Press("BtnSpecParamOk");
                h.Get<ComboBox>("CboTotalStep").Text = "1152000";
                // A two-letter spectrometer type ends, after the question, in the click handler's
                // general error.
                h.Get<ComboBox>("CboSpecType").Text = "ab";
                h.Press("BtnSpecParamOk");
                Assert.Equal(new[] {
                    "No. 2 grating switching wavelength is empty or non-numeric!",
                    "Boot positioning wavelength is not in the wavelength range covered by no.1 grating!",
                    "Resetting the system parameters will result in the loss of the original parameters of the spectrometer. Are you sure to modify it?",
                    "Total steps can only be between 1152000 and 2304000!",
                    "Resetting the system parameters will result in the loss of the original parameters of the spectrometer. Are you sure to modify it?",
                    "An error occurred in the function BtnSpecOk_Click, \"set the basic parameters of the instrument\"!" }, h.Prompts);
                // None of the failed presses changed the total steps.
                Assert.Equal(1152000, h.Iswu.GratingTotalStep);
                // The run button is still enabled after the refusals.
                Assert.True(h.Get<Button>("BtnRun").Enabled);
            });
        }

        [Fact]
        public void TheGratingTabRewritesAGratingInCalibrationMode()
        {
            Host.Run(h =>
            {
                h.Connect();
                h.Iswu.Calibration = true;
                // Grating 1's zero, grating 2's line count and constant, and grating 3's blaze
                // wavelength are all written in one press.
                h.Show<ComboBox>("CboZeroStep1").Text = "1200";
                h.Get<ComboBox>("CboReticleCount2").Text = "100";
                h.Get<ComboBox>("CboEmendation2").Text = "40";
                h.Get<ComboBox>("CboBlazeWaveLen3").Text = "0";
                h.Press("BtnGratingParaOk");
                // The success prompt is the last one, coming after the Yes/No question.
                Assert.Equal("Grating parameters set successfully!", h.Prompts[h.Prompts.Count - 1]);
                long zero = 0;
                h.Iswu.GetGratingZeroStep(1, ref zero);
                Assert.Equal(1200, zero);
                double constant = 0;
                h.Iswu.GetGratingEmendation(2, ref constant);
                Assert.Equal(40, constant);
                bool fitted = true;
                h.Iswu.GetGratingExist(3, ref fitted);
                // A blaze wavelength of 0 makes grating 3 read as not fitted, so choosing it
                // afterwards is refused.
                Assert.False(fitted);
                h.Prompts.Clear();
                h.Get<RadioButton>("Rad3Grating").Checked = true;
                Assert.Equal(new[] { "Select grating number not installed!" }, h.Prompts);
            });
        }

        [Fact]
        public void GratingTabRefusals()
        {
            Host.Run(h =>
            {
                h.Connect();
                h.Iswu.Calibration = true;
                h.Show<ComboBox>("CboZeroStep1").Text = "1200";
                // Answering No leaves everything unwritten, including grating 1's zero of 1200.
                h.Answer = DialogResult.No;
                h.Press("BtnGratingParaOk");
                h.Answer = DialogResult.Yes;
                // Step counts must be whole numbers. After the question, a decimal zero refuses
                // the whole write, so grating 1 stays at 0 though its box still says 1200.
                h.Get<ComboBox>("CboZeroStep2").Text = "384000.5";
                h.Press("BtnGratingParaOk");
                string question = "Resetting the grating  parameters will result in the loss of the original parameters of the spectrometer. Are you sure to modify it?";
                Assert.Equal(new[] { question, question, "The zero position of grating no.2 cannot contain a decimal point!" }, h.Prompts);
                long zero = 0;
                h.Iswu.GetGratingZeroStep(1, ref zero);
                Assert.Equal(0, zero);
                h.Iswu.GetGratingZeroStep(2, ref zero);
                Assert.Equal(384000, zero);
            });
        }

        [Fact]
        public void TheFilterWheelIsSwitchedPositionedAndGivenWorkingWavelengths()
        {
            Host.Run(h =>
            {
                h.Connect();
                // Switching the filter wheel off needs no calibration.
                h.Show<CheckBox>("ChkFilterStatus").Checked = false;
                Assert.Equal(0, h.Iswu.FilterStatus);
                h.Iswu.Calibration = true;
                // With 4 filters, the usable count shown becomes 3.
                h.Get<ComboBox>("CboFilterCount").SelectedItem = "4";
                Assert.Equal("3", h.Text("CboFilterUseCount"));
                h.Get<ComboBox>("CboFilterTotalStep").Text = "12000";
                // Start steps are spread evenly: 12000 over 4 filters gives 3000 per filter. So
                // filter 3 starts at 9000 and, after reconnecting, filter 2 at 6000.
                Assert.Equal("9000", h.Text("Txt3FilterStartStep"));
                h.Get<TextBox>("TxtFilterZeroStep").Text = "25";
                h.Get<ComboBox>("CboFilterUseCount").SelectedItem = "2";
                // Two usable filters disable the third working wavelength box.
                Assert.False(h.Get<TextBox>("Txt3FilterWorkWaveLen").Enabled);
                h.Get<TextBox>("Txt1FilterWorkWaveLen").Text = "400";
                h.Get<TextBox>("Txt2FilterWorkWaveLen").Text = "700";
                h.Press("BtnFilterOk");
                Assert.Equal(new[] { "Setting filter parameters complete!" }, h.Prompts);
                Assert.Equal(4, h.Iswu.FilterCount);
                Assert.Equal(12000, h.Iswu.FilterTotalStep);
                Assert.Equal(25, h.Iswu.FilterZeroStep);
                Assert.Equal(2, h.Iswu.FilterUseCount);
                double work = 0;
                Assert.Equal(1, h.Iswu.GetFilterWorkWavelen(2, ref work));
                // Filter 2's working wavelength reads back as 700 through the host call.
                Assert.Equal(700, work, 0);
                // Reconnecting shows the start steps and wavelengths were stored in the
                // instrument.
                h.Iswu.ClosePort();
                h.Connect();
                Assert.Equal("6000", h.Text("Txt2FilterStartStep"));
                Assert.Equal("400", h.Text("Txt1FilterWorkWaveLen"));
            });
        }

        [Fact]
        public void FilterRefusals()
        {
            Host.Run(h =>
            {
                h.Connect();
                h.Iswu.CurrentSpeed = 1;
                // Turning the filter off 300 ms into a slow move is refused as busy, and the box
                // is ticked again.
                h.At(300, () => h.Show<CheckBox>("ChkFilterStatus").Checked = false);
                Assert.Equal(1, h.Iswu.RunToWaveLen(1000));
                Assert.True(h.Get<CheckBox>("ChkFilterStatus").Checked);
                Assert.Equal(1, h.Iswu.FilterStatus);
                h.Iswu.Calibration = true;
                h.Show<ComboBox>("CboFilterUseCount").SelectedItem = "2";
                h.Get<TextBox>("Txt1FilterWorkWaveLen").Text = "700";
                // Working wavelengths must rise from filter to filter, so 700 followed by 400 is
                // refused.
                h.Get<TextBox>("Txt2FilterWorkWaveLen").Text = "400";
                h.Press("BtnFilterOk");
                // 9 is beyond the 1 to 8 filters allowed.
                h.Get<ComboBox>("CboFilterCount").Text = "9";
                h.Press("BtnFilterOk");
                Assert.Equal(new[] {
                    "The spectrometer is busy, please wait!",
                    "The starting wavelength of each filter must be from small to large!",
                    "The number of available filters can only be an integer between 1 and 8!" }, h.Prompts);
                // Neither press wrote anything: the usable count and the filter count keep their
                // connected values of 0 and 6.
                Assert.Equal(0, h.Iswu.FilterUseCount);
                Assert.Equal(6, h.Iswu.FilterCount);
            });
        }

        [Fact]
        public void TheHostCalibratesAGratingsZeroAndConstant()
        {
            Host.Run(h =>
            {
                h.Connect();
                long step = 0;
                // The step for 2.0 nm on grating 1 is taken under the current zero; the zero read
                // back after reconnecting must equal it.
                h.Iswu.WaveLenToStep(1, 2.0, ref step);
                Assert.Equal(1, h.Iswu.SetSpecZeroPosition(1, 2.0f));
                // Correcting grating 2 with 500 and 501 scales its constant by 500/501, so
                // 3333.333 becomes about 3326.68.
                Assert.Equal(1, h.Iswu.SetSpecEmendation(2, 500f, 501f));
                h.Iswu.ClosePort();
                h.Connect();
                long zero = 0;
                h.Iswu.GetGratingZeroStep(1, ref zero);
                Assert.Equal(step, zero);
                double constant = 0;
                h.Iswu.GetGratingEmendation(2, ref constant);
                Assert.Equal(3333.333 * 500 / 501, constant, 2);
            });
        }

        [Fact]
        public void CalibrationRefusals()
        {
            Host.Run(h =>
            {
                h.Connect();
                // A zero-order deviation of 50 nm exceeds the 46.29 nm limit named in the prompt.
                // Both calls return −1 with one prompt each.
                Assert.Equal(-1, h.Iswu.SetSpecZeroPosition(1, 50f));
                Assert.Equal(-1, h.Iswu.SetSpecEmendation(4, 500f, 501f));
                Assert.Equal(new[] {
                    "The zero-order wavelength deviation of correction should not be greater than 46.29nm, please readjust the spectrometer.",
                    "Error selecting grating number!" }, h.Prompts);
            });
        }
    }
}
