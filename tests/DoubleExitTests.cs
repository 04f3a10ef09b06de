/*
 * Drives the double exit tab: enabling it, picking an exit by hand, switching exits automatically
 * at a set wavelength, moving its mirror by steps, and the refusals. Each test connects first. The
 * step-moving tests set Calibration so the mirror parameter groups are enabled. The last test
 * shows that a single-exit instrument type turns all of it off.
 */
using System.Windows.Forms;
using Xunit;

namespace ISWU.Tests
{
    public class DoubleExitTests
    {
        [Fact]
        public void EnablingChoosingAndAutomaticSwitchingOfTheExit()
        {
            Host.Run(h =>
            {
                h.Connect();
                // Until the double exit is enabled, the manual exit group stays disabled.
                Assert.False(h.Get<GroupBox>("GrpDoubleOutHand").Enabled);
                h.Get<CheckBox>("ChkDoubleOutEnable").Checked = true;
                Assert.Equal(1, h.Iswu.DoubleOutEnable);
                Assert.True(h.Get<GroupBox>("GrpDoubleOutHand").Enabled);
                Assert.True(h.Get<GroupBox>("GrpDoubleOutAuto").Enabled);

                // Choosing exit 1 moves the mirror to exit 1's start step, which a reset
                // instrument reports as 1000. The wait window must be gone again once the move
                // ends.
                h.Get<RadioButton>("RadDoubleOut1Out").Checked = true;
                Assert.Equal(1, h.Iswu.DoubleOutCurrentOut);
                Assert.Equal(1000, h.Iswu.DoubleOutCurrentStep);
                Assert.Equal("1000", h.Text("TxtDoubleOutCurrStep"));
                Assert.False(h.Iswu.frmWaitShow);

                h.Get<CheckBox>("ChkDoubleOutSwitchStatus").Checked = true;
                Assert.Equal(1, h.Iswu.DoubleOutSwitchStatus);
                // With switching on at 700, moves below that wavelength pick exit 0 and moves
                // above it pick exit 1, as the runs to 600 and 800 show, with the radio buttons
                // following.
                h.Get<NumericUpDown>("NumDoubleOutSwitchWaveLen").Value = 700m;
                h.Press("BtnDoubleOutSwitchWaveLenSet");
                Assert.True(h.Prompted("Double exit switch wavelength setting successful!"));
                Assert.Equal(700, h.Iswu.DoubleOutSwitchWaveLen, 1);

                Assert.Equal(1, h.Iswu.RunToWaveLen(600));
                Assert.Equal(0, h.Iswu.DoubleOutCurrentOut);
                Assert.True(h.Get<RadioButton>("RadDoubleOut0Out").Checked);
                Assert.Equal(1, h.Iswu.RunToWaveLen(800));
                Assert.Equal(1, h.Iswu.DoubleOutCurrentOut);
                Assert.True(h.Get<RadioButton>("RadDoubleOut1Out").Checked);

                h.Get<CheckBox>("ChkDoubleOutEnable").Checked = false;
                Assert.Equal(0, h.Iswu.DoubleOutEnable);
                Assert.False(h.Get<GroupBox>("GrpDoubleOutAuto").Enabled);
            });
        }

        [Fact]
        public void TheMirrorMovesToAStepAndByStepsOnTheDoubleExitTab()
        {
            Host.Run(h =>
            {
                h.Connect();
                h.Iswu.Calibration = true;
                // Show selects the tab that holds the run and step buttons. A target of 500, then
                // +120, gives 620, and −120 returns to 500.
                h.Show<TextBox>("TxtDoubleOutRunToValue").Text = "500";
                h.Press("BtnDoubleOutRun");
                Assert.Equal(500, h.Iswu.DoubleOutCurrentStep);
                h.Get<TextBox>("TxtDoubleOutAddOrSubValue").Text = "120";
                h.Press("BtnDoubleOutFixAdd");
                Assert.Equal(620, h.Iswu.DoubleOutCurrentStep);
                h.Press("BtnDoubleOutFixSub");
                Assert.Equal("500", h.Text("TxtDoubleOutCurrStep"));
                // The exit 1 start step is written to the instrument and confirmed with a single
                // prompt.
                h.Get<TextBox>("TxtDoubleOut1OutStartStep").Text = "2500";
                h.Press("BtnDoubleOutSet");
                Assert.Equal(2500, h.Iswu.DoubleOut1OutStartStep);
                Assert.Equal(new[] { "Parameter setting completed!" }, h.Prompts);
            });
        }

        [Fact]
        public void NegativeMirrorTargetsAreRefused()
        {
            Host.Run(h =>
            {
                h.Connect();
                h.Iswu.Calibration = true;
                // From step 0, a target of −5 and a subtraction of 10 (ending at −10) are each
                // refused with their own prompt, and the mirror stays at 0.
                h.Show<TextBox>("TxtDoubleOutRunToValue").Text = "-5";
                h.Press("BtnDoubleOutRun");
                h.Get<TextBox>("TxtDoubleOutAddOrSubValue").Text = "10";
                h.Press("BtnDoubleOutFixSub");
                Assert.Equal(new[] { "Target position less than zero!", "Manual movement of the mirror set value steps set too large, the final value will be less than zero!" }, h.Prompts);
                Assert.Equal(0, h.Iswu.DoubleOutCurrentStep);
            });
        }

        [Fact]
        public void ANonNumericSwitchWavelengthIsNotSent()
        {
            Host.Run(h =>
            {
                h.Connect();
                h.Get<CheckBox>("ChkDoubleOutEnable").Checked = true;
                h.Get<CheckBox>("ChkDoubleOutSwitchStatus").Checked = true;
                h.Get<NumericUpDown>("NumDoubleOutSwitchWaveLen").Value = 700m;
                h.Press("BtnDoubleOutSwitchWaveLenSet");
                // Text typed into the box leaves the last valid value, shown again as 700.00, and
                // the stored switch wavelength stays 700.
                h.Get<NumericUpDown>("NumDoubleOutSwitchWaveLen").Text = "abc";
                h.Press("BtnDoubleOutSwitchWaveLenSet");
                Assert.Equal("700.00", h.Text("NumDoubleOutSwitchWaveLen"));
                Assert.Equal(700, h.Iswu.DoubleOutSwitchWaveLen, 1);
            });
        }

        [Fact]
        public void ASingleExitInstrumentLeavesTheDoubleExitOff()
        {
            Host.Run(h =>
            {
                h.Connect();
                h.Iswu.Calibration = true;
                // Index 0 of the type box is the single-exit type. After writing it, the enable
                // box and the mirror parameters are disabled.
                h.Get<ComboBox>("CboDoubleOutType").SelectedIndex = 0;
                h.Press("BtnSpecParamOk");
                Assert.Equal(0, h.Iswu.DoubleOutType);
                Assert.False(h.Get<CheckBox>("ChkDoubleOutEnable").Enabled);
                Assert.False(h.Get<GroupBox>("GrpDoubleOutPara1").Enabled);
                h.Prompts.Clear();
                // For a single-exit instrument the three setters return −1 without any prompt.
                Assert.Equal(-1, h.Iswu.SetDoubleOutEnable(1));
                Assert.Equal(-1, h.Iswu.SetDoubleOutCurrentOut(1));
                Assert.Equal(-1, h.Iswu.SetDoubleOutSwitchStatus(1));
                Assert.Empty(h.Prompts);
            });
        }
    }
}
