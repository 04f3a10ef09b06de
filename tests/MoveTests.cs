/*
 * Moves the grating through the control's buttons and properties: runs to a wavelength, fixed
 * steps, held free-run buttons, stop, return to start, grating choice and speed. The move calls
 * return only once the move ends. Slow moves at speed 1 therefore let timers set with At act
 * mid-move. Each test checks the final CurrentWaveLen, usually the shown label as well, and the
 * prompts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Xunit;

namespace ISWU.Tests
{
    public class MoveTests
    {
        /// <summary>
        /// The label shows two decimals with a point, hence the invariant culture.
        /// </summary>
        private static double Shown(Host h)
        {
            return double.Parse(h.Text("LblCurrWaveLen"), CultureInfo.InvariantCulture);
        }

        [Fact]
        public void RunShowsTheWavelengthWhileMovingAndEndsOnTheTarget()
        {
            Host.Run(h =>
            {
                h.Connect();
                List<string> seen = new List<string>();
                System.Windows.Forms.Timer sample = new System.Windows.Forms.Timer();
                sample.Interval = 30;
                // Sampling the label every 30 ms during the run captures what it shows mid-move.
                sample.Tick += delegate { seen.Add(h.Text("LblCurrWaveLen")); };
                sample.Start();
                h.Get<NumericUpDown>("NumRunToValue").Value = 800m;
                h.Press("BtnRun");
                sample.Stop();
                Assert.Empty(h.Prompts);
                Assert.Equal(800, h.Iswu.CurrentWaveLen, 1);
                Assert.Equal(800, Shown(h), 1);
                // At least one reading other than the starting 0.00 and below 790 proves the label
                // changed before the move reached 800.
                Assert.Contains(seen, s => s != "0.00" && double.Parse(s, CultureInfo.InvariantCulture) < 790);
            });
        }

        [Fact]
        public void RunPastTheGratingsRangeIsRefused()
        {
            Host.Run(h =>
            {
                h.Connect();
                h.Get<NumericUpDown>("NumRunToValue").Value = 1500m;
                h.Press("BtnRun");
                h.Get<NumericUpDown>("NumRunToValue").Value = -100m;
                h.Press("BtnRun");
                h.Get<NumericUpDown>("NumAddOrSubValue").Value = 10m;
                h.Press("BtnFixSub");
                // All three refusals name grating 1: 1500 lies beyond its reach of about 1413,
                // −100 is refused as well, and subtracting 10 at 0 would give −10. The position
                // stays at 0.
                Assert.Equal(3, h.Prompts.FindAll(p => p.Contains("not in the wavelength range covered by no.1 grating")).Count);
                Assert.Equal(0, h.Iswu.CurrentWaveLen);
            });
        }

        [Fact]
        public void FixedStepsMoveUpAndDownFromTheCurrentWavelength()
        {
            Host.Run(h =>
            {
                h.Connect();
                h.Get<NumericUpDown>("NumAddOrSubValue").Value = 250m;
                h.Press("BtnFixAdd");
                h.Press("BtnFixAdd");
                // Two presses of 250 from 0 give 500, and −100 then gives 400.
                Assert.Equal(500, h.Iswu.CurrentWaveLen, 1);
                h.Get<NumericUpDown>("NumAddOrSubValue").Value = 100m;
                h.Press("BtnFixSub");
                Assert.Equal(400, h.Iswu.CurrentWaveLen, 1);
                Assert.Equal(400, Shown(h), 1);
                Assert.Empty(h.Prompts);
            });
        }

        [Fact]
        public void AZeroStepIsRefused()
        {
            Host.Run(h =>
            {
                h.Connect();
                h.Get<NumericUpDown>("NumAddOrSubValue").Value = 0m;
                h.Press("BtnFixAdd");
                h.Press("BtnFixSub");
                // A step of zero is refused in both directions.
                Assert.Equal(2, h.Prompts.FindAll(p => p == "Fixed value data must be greater than zero!").Count);
                Assert.Equal(0, h.Iswu.CurrentWaveLen);
            });
        }

        [Fact]
        public void FreeRunStopsWhereTheButtonIsReleased()
        {
            Host.Run(h =>
            {
                h.Connect();
                h.Iswu.CurrentSpeed = 1;
                // The release is scheduled before the press because MouseDown returns only once
                // the free run stops. After 500 ms at speed 1 the grating must have moved at least
                // 100, yet stay 100 short of grating 1's maximum.
                h.At(500, () => h.Mouse("BtnFreeIncrease", "MouseUp"));
                h.Mouse("BtnFreeIncrease", "MouseDown");
                double max = 0;
                h.Iswu.GetMaxEffiWaveLen(1, ref max);
                Assert.InRange(h.Iswu.CurrentWaveLen, 100, max - 100);
                // Precision 2 compares to two decimals, the label's format.
                Assert.Equal(h.Iswu.CurrentWaveLen, Shown(h), 2);
                h.At(300, () => h.Mouse("BtnFreeDecrease", "MouseUp"));
                double before = h.Iswu.CurrentWaveLen;
                h.Mouse("BtnFreeDecrease", "MouseDown");
                // 300 ms of decreasing must move down by at least 50 without reaching 0.
                Assert.InRange(h.Iswu.CurrentWaveLen, 1, before - 50);
                Assert.Empty(h.Prompts);
            });
        }

        [Fact]
        public void StopEndsAMoveBeforeItsTarget()
        {
            Host.Run(h =>
            {
                h.Connect();
                h.Iswu.CurrentSpeed = 1;
                h.Get<NumericUpDown>("NumRunToValue").Value = 1400m;
                h.At(400, () => h.Press("BtnStop"));
                h.Press("BtnRun");
                // Stopping 400 ms into a slow run toward 1400 ends between 50 and 1300, and the
                // control is no longer busy.
                Assert.InRange(h.Iswu.CurrentWaveLen, 50, 1300);
                Assert.False(h.Iswu.Busy);
                Assert.Empty(h.Prompts);
            });
        }

        [Fact]
        public void ResetReturnsToTheStartPosition()
        {
            Host.Run(h =>
            {
                h.Connect();
                // With these switching parameters, return to start ends on grating 2 at 600.
                Assert.Equal(1, h.Iswu.SetGratingSwitchParam(1, new double[] { 0, 0, 0 }, 2, 600));
                h.Press("BtnReturnZero");
                Assert.Equal("No.2", h.Text("LblCurrGrating"));
                Assert.Equal(2, h.Iswu.CurrentGrating);
                Assert.Equal(600, Shown(h), 1);
                Assert.Empty(h.Prompts);
            });
        }

        [Fact]
        public void ChoosingAGratingMovesToIt()
        {
            Host.Run(h =>
            {
                h.Connect();
                h.Get<RadioButton>("Rad2Grating").Checked = true;
                Assert.Equal("No.2", h.Text("LblCurrGrating"));
                Assert.Equal(2, h.Iswu.CurrentGrating);
                // Setting the property ticks the matching radio button, the reverse of the radio
                // choice above.
                h.Iswu.CurrentGrating = 3;
                Assert.True(h.Get<RadioButton>("Rad3Grating").Checked);
                Assert.Equal(3, h.Iswu.CurrentGrating);
                Assert.Empty(h.Prompts);
            });
        }

        [Fact]
        public void AGratingOutOfRangeIsRefused()
        {
            Host.Run(h =>
            {
                h.Connect();
                // Grating 4 is refused with a prompt, and grating 1 stays selected.
                h.Iswu.CurrentGrating = 4;
                Assert.True(h.Prompted("Error selecting grating number!"));
                Assert.Equal(1, h.Iswu.CurrentGrating);
            });
        }

        [Fact]
        public void TheSpeedLevelIsSetAndReadBack()
        {
            Host.Run(h =>
            {
                h.Connect();
                h.Get<ComboBox>("CboSpeed").SelectedItem = "3";
                Assert.Equal(3, h.Iswu.CurrentSpeed);
                h.Iswu.CurrentSpeed = 8;
                Assert.Equal("8", h.Text("CboSpeed"));
                // Speeds must be 1 to 255, so 300 is refused and 8 is kept.
                h.Iswu.CurrentSpeed = 300;
                Assert.True(h.Prompted("The speed value is required to be between 1 and 255!"));
                Assert.Equal(8, h.Iswu.CurrentSpeed);
            });
        }
    }
}
