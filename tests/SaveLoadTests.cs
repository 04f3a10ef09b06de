/*
 * Tests that the control's parameters survive saving to a file and loading it back, in both the
 * new and the old file format, and that bad saves and loads are refused. Each round trip connects
 * through a Host, changes the settings, saves them to a temp file, resets the instrument and
 * reconnects, loads the file, then reconnects and checks the values. The prompts the host collects
 * confirm each success or error message.
 */
using System;
using System.IO;
using System.Windows.Forms;
using _FENRIREL;
using Xunit;

namespace ISWU.Tests
{
    public class SaveLoadTests
    {
        // Moves every parameter away from the factory state through the control's own calls.
        private static void ChangeEverything(Host h)
        {
            h.Iswu.Calibration = true;
            h.Show<ComboBox>("CboFilterCount").SelectedItem = "8";
            for (int i = 0; i < 8; i++)
            {
                h.Get<TextBox>("Txt" + i + "FilterStartStep").Text = (1000 + 100 * i).ToString();
            }
            h.Get<ComboBox>("CboFilterUseCount").SelectedItem = "3";
            h.Get<TextBox>("Txt1FilterWorkWaveLen").Text = "400";
            h.Get<TextBox>("Txt2FilterWorkWaveLen").Text = "650";
            h.Get<TextBox>("Txt3FilterWorkWaveLen").Text = "900";
            // Pressing OK commits the filter count, start steps, use count and work wavelengths
            // typed above, so they are part of what gets saved.
            h.Press("BtnFilterOk");
            // These calls return 1 on success, so a setter that refuses would stop the test here
            // rather than cause a confusing mismatch after loading.
            Assert.Equal(1, h.Iswu.SetGratingSwitchParam(1, new double[] { 500, 1200, 2000 }, 2, 800));
            Assert.Equal(1, h.Iswu.SetDoubleOutEnable(1));
            Assert.Equal(1, h.Iswu.SetDoubleOutSwitchStatus(1));
            Assert.Equal(1, h.Iswu.SetDoubleOutSwitchWaveLen(900));
            h.Iswu.CurrentSpeed = 9;
        }

        private static void FactoryBack(Host h)
        {
            // Resetting and reconnecting makes the control reread factory state; six filters
            // proves the eight set earlier are gone, so any eight seen later can only come from
            // the loaded file.
            Instrument.Reset();
            h.Iswu.ClosePort();
            h.Connect();
            Assert.Equal(6, h.Iswu.FilterCount);
        }

        // The old format keeps no filter positions (they come back spaced evenly over the wheel),
        // no switching state and no speed.
        private static void AssertChanged(Host h, bool newFormat)
        {
            // Reconnecting after the load means the checks see what the control reads on a fresh
            // connection.
            h.Iswu.ClosePort();
            h.Connect();
            Assert.Equal(8, h.Iswu.FilterCount);
            for (int i = 0; i < 8; i++)
            {
                // In the old format the positions are computed with integer division, for example
                // i = 3 gives 13872 * 3 / 8 = 5202.
                long step = newFormat ? 1000 + 100 * i : 13872 * i / 8;
                Assert.Equal(step.ToString(), h.Text("Txt" + i + "FilterStartStep"));
            }
            Assert.Equal(3, h.Iswu.FilterUseCount);
            double work = 0;
            h.Iswu.GetFilterWorkWavelen(3, ref work);
            Assert.Equal(900, work, 0);
            Assert.Equal(1200, double.Parse(h.Text("Txt2GratingSwitchWaveLen")), 0);
            Assert.Equal("2", h.Text("CboStartGratingID"));
            Assert.Equal(800, double.Parse(h.Text("TxtStartWaveLen")), 0);
            Assert.Equal(900, h.Iswu.DoubleOutSwitchWaveLen, 0);
            Assert.Equal(newFormat ? 1 : 0, h.Iswu.DoubleOutSwitchStatus);
            // The old format keeps no speed, so the value after the reset, 5, stays in place.
            Assert.Equal(newFormat ? 9 : 5, h.Iswu.CurrentSpeed);
            // The wait form must be closed once loading ends.
            Assert.False(h.Iswu.frmWaitShow);
        }

        private static void RoundTrip(Func<_FENRIREL.ISWU, string, short> save, Func<_FENRIREL.ISWU, string, short> load, bool newFormat)
        {
            Host.Run(h =>
            {
                string file = Path.GetTempFileName();
                h.Connect();
                ChangeEverything(h);
                // Clearing the prompts means the save check sees only the save's own message.
                h.Prompts.Clear();
                Assert.Equal(1, save(h.Iswu, file));
                Assert.Equal(new[] { "System file saved!" }, h.Prompts);
                FactoryBack(h);
                Assert.Equal(1, load(h.Iswu, file));
                Assert.Equal(new[] { "System parameter import completed!" }, h.Prompts);
                AssertChanged(h, newFormat);
                File.Delete(file);
            });
        }

        [Fact]
        public void SaveAndLoadAllParameters()
        {
            RoundTrip((c, f) => c.SaveAllParameter(f), (c, f) => c.LoadAllParameter(f), true);
        }

        [Fact]
        public void SaveAndLoadAllParametersInTheOldFormat()
        {
            RoundTrip((c, f) => c.SaveOldAllParameter(f), (c, f) => c.LoadOldAllParameter(f), false);
        }

        [Fact]
        public void SaveAndLoadRefusals()
        {
            Host.Run(h =>
            {
                // Saving before connecting is refused with -1 and the not-connected prompt.
                Assert.Equal(-1, h.Iswu.SaveAllParameter("x"));
                Assert.Equal(new[] { "The spectrometer is not connected, please try again after connecting!" }, h.Prompts);
                h.Connect();
                Assert.Equal(-1, h.Iswu.SaveAllParameter(""));
                Assert.Equal(-1, h.Iswu.SaveOldAllParameter(""));
                Assert.Equal(-1, h.Iswu.LoadAllParameter("/nonexistent/iswu.txt"));
                Assert.Equal(-1, h.Iswu.LoadOldAllParameter("/nonexistent/iswu.txt"));
                // Each of the four refused calls adds exactly one prompt: the saves reject the
                // empty path, and the loads report an import error for the missing file.
                Assert.Equal(4, h.Prompts.Count);
                Assert.Equal("File path is empty, please check!", h.Prompts[0]);
                Assert.Equal("File path is empty, please check!", h.Prompts[1]);
                Assert.StartsWith("Error reporting system parameter import:", h.Prompts[2]);
                Assert.StartsWith("Error reporting system parameter import:", h.Prompts[3]);
                Assert.False(h.Iswu.frmWaitShow);
            });
        }
    }
}
