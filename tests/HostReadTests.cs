/*
 * Checks the read-only calls a host program uses: wavelength–step conversion, per-grating
 * parameters and their refusals, and that every caption switches with Language. RuleTests instead
 * writes private fields by reflection and calls CalcGratingID directly, without connecting. It
 * pins how the 1152000-step turn is split among the gratings.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ISWU.Tests
{
    public class HostReadTests
    {
        [Fact]
        public void StepsAndWavelengthsConvertBothWaysOnEveryGrating()
        {
            Host.Run(h =>
            {
                h.Connect();
                for (short g = 1; g <= 3; g++)
                {
                    double max = 0;
                    h.Iswu.GetMaxEffiWaveLen(g, ref max);
                    // Steps of a tenth of the maximum walk from −max to +max, so each grating is
                    // tried at about twenty wavelengths on both sides of zero.
                    for (double w = -max; w <= max; w += max / 10)
                    {
                        long step = 0;
                        double back = 0;
                        Assert.Equal(1, h.Iswu.WaveLenToStep(g, w, ref step));
                        Assert.Equal(1, h.Iswu.StepToWaveLength(g, step, ref back));
                        // One motor step expressed in wavelength serves as the round-trip
                        // tolerance. It is about 0.0091 for grating 1, doubling to about 0.018 and
                        // 0.036 for gratings 2 and 3.
                        double oneStep = 2 * Math.PI * 1666.667 * Math.Pow(2, g - 1) / 1152000;
                        Assert.InRange(back, w - oneStep, w + oneStep);
                    }
                }
            });
        }

        [Fact]
        public void TheHostReadsEachGratingsParameters()
        {
            Host.Run(h =>
            {
                h.Connect();
                double max = 0, constant = 0;
                int lines = 0, blaze = 0;
                long zero = 0;
                bool fitted = false;
                Assert.Equal(1, h.Iswu.GetMaxEffiWaveLen(1, ref max));
                // Precision 0 compares both values rounded to whole numbers; grating 1's maximum
                // comes to about 1413.4.
                Assert.Equal(1666.667 * 0.848048096156426, max, 0);
                Assert.Equal(1, h.Iswu.GetMaxEffiWaveLen(3, ref max));
                Assert.Equal(6666.666 * Math.Sin(Math.PI / 4), max, 0);
                Assert.Equal(1, h.Iswu.GetGratingExist(2, ref fitted));
                Assert.True(fitted);
                Assert.Equal(1, h.Iswu.GetGratingEmendation(2, ref constant));
                Assert.Equal(3333.333, constant);
                Assert.Equal(1, h.Iswu.GetGratingReticleCount(3, ref lines));
                Assert.Equal(300, lines);
                Assert.Equal(1, h.Iswu.GetGratingBlazeWaveLen(1, ref blaze));
                Assert.Equal(750, blaze);
                Assert.Equal(1, h.Iswu.GetGratingZeroStep(3, ref zero));
                // Grating 3's zero is two thirds of the turn: 768000 of 1152000.
                Assert.Equal(768000, zero);
                Assert.Empty(h.Prompts);
            });
        }

        [Fact]
        public void HostReadsAreRefusedWhenNotConnectedOrOutOfRange()
        {
            Host.Run(h =>
            {
                double max = 0;
                long zero = 0;
                // Before connecting, the reads return −1.
                Assert.Equal(-1, h.Iswu.GetMaxEffiWaveLen(1, ref max));
                h.Connect();
                // Grating numbers outside 1 to 3 are refused with one prompt each. After
                // ClosePort, any read gives the not-connected prompt.
                Assert.Equal(-1, h.Iswu.GetGratingZeroStep(4, ref zero));
                Assert.Equal(-1, h.Iswu.GetMaxEffiWaveLen(0, ref max));
                Assert.Equal(new[] { "Grating number error, the correct range is (1`3).", "Grating number error, the correct range is (1`3)." }, h.Prompts);
                h.Iswu.ClosePort();
                Assert.Equal(-1, h.Iswu.GetGratingZeroStep(1, ref zero));
                Assert.Equal("The spectrometer is not connected, please try again after connecting!", h.Prompts.Last());
            });
        }

        [Fact]
        public void EveryCaptionFollowsTheLanguage()
        {
            Host.Run(h =>
            {
                h.Connect();
                // Value labels, whose names start with Lbl, hold readings rather than captions and
                // are left out.
                Control[] captioned = All(h.Iswu).Where(c => (c is Label || c is ButtonBase || c is GroupBox || c is TabPage) && c.Name.StartsWith("Lbl") == false && c.Name != "TxtDoubleOutCurrStep").ToArray();
                string[] english = captioned.Select(c => c.Text).ToArray();
                ComboBox type = h.Get<ComboBox>("CboDoubleOutType");
                Assert.Equal("Electric double outlet", type.Text);
                // Language 0 must change every collected caption, and each caption had to be
                // non-blank in language 1. So a caption missing from either table fails the test
                // with that control's name.
                h.Iswu.Language = 0;
                Assert.Equal("电动双出口", type.Text);
                Assert.Equal("仪器参数", h.Text("tabPage1"));
                for (int i = 0; i < captioned.Length; i++)
                {
                    Assert.False(string.IsNullOrWhiteSpace(english[i]), captioned[i].Name);
                    Assert.True(captioned[i].Text != english[i], captioned[i].Name);
                }
                h.Iswu.Language = 1;
                // Going back to language 1 restores the exact captions, and the combo box keeps
                // its selected item through both switches.
                Assert.Equal(english, captioned.Select(c => c.Text).ToArray());
                Assert.Equal(1, type.SelectedIndex);
            });
        }

        private static Control[] All(Control c)
        {
            // Flattens the tree depth first, each control listed before its children.
            return c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(All(k))).ToArray();
        }
    }

    public class RuleTests
    {
        /// <summary>
        /// Writes the grating count, a 1152000-step total and grating 1's zero straight into
        /// private fields, then calls CalcGratingID, which must return 1. The grating it finds
        /// comes back in args[1], because reflection copies out and ref values into the argument
        /// array.
        /// </summary>
        private static short GratingAt(_FENRIREL.ISWU iswu, short count, long zero, long step)
        {
            BindingFlags f = BindingFlags.NonPublic | BindingFlags.Instance;
            Type t = typeof(_FENRIREL.ISWU);
            t.GetField("ShrGratingCount", f).SetValue(iswu, count);
            t.GetField("LngTotalStep", f).SetValue(iswu, 1152000L);
            ((long[])t.GetField("LngZeroStep", f).GetValue(iswu))[0] = zero;
            object[] args = { step, (short)0 };
            Assert.Equal((short)1, t.GetMethod("CalcGratingID", f).Invoke(iswu, args));
            return (short)args[1];
        }

        [Fact]
        public void ThreeGratingsShareTheTurnInThirdsAroundTheFirstZero()
        {
            Host.Run(h =>
            {
                // With three gratings, each takes 384000 steps, and grating 1 spans 192000 on
                // either side of its zero, ends included. So 192000 and 960000 (1152000 − 192000)
                // are grating 1, 192001 to 576000 are grating 2, and 576001 to 959999 are grating
                // 3.
                long[] steps = { 0, 192000, 192001, 576000, 576001, 959999, 960000, 1151999 };
                short[] gratings = { 1, 1, 2, 2, 3, 3, 1, 1 };
                for (int i = 0; i < steps.Length; i++)
                {
                    Assert.Equal(gratings[i], GratingAt(h.Iswu, 3, 0, steps[i]));
                }
                // Moving the zero to 1000 moves every border with it: 193001 is 192001 past the
                // zero, so it falls on grating 2.
                Assert.Equal(1, GratingAt(h.Iswu, 3, 1000, 500));
                Assert.Equal(2, GratingAt(h.Iswu, 3, 1000, 193001));
            });
        }

        [Fact]
        public void TwoGratingsShareTheTurnInHalves()
        {
            Host.Run(h =>
            {
                // With two gratings, each takes 576000 steps and grating 1 spans 288000 on either
                // side of zero. So 864000 (1152000 − 288000) is grating 1, and 863999 is grating
                // 2.
                long[] steps = { 0, 288000, 288001, 863999, 864000 };
                short[] gratings = { 1, 1, 2, 2, 1 };
                for (int i = 0; i < steps.Length; i++)
                {
                    Assert.Equal(gratings[i], GratingAt(h.Iswu, 2, 0, steps[i]));
                }
            });
        }
    }
}
