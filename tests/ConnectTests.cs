/*
 * Checks connecting and disconnecting the control against the instrument behind the serial port,
 * each test inside Host.Run so it starts from a reset instrument and a fresh control. The status
 * light is read as a pixel colour, green (0,192,0) when connected and red when not. Prompts are
 * checked through what the host's timer recorded while closing them. One test shows a move in
 * progress refusing a disconnect.
 */
using System;
using System.Drawing;
using System.Threading;
using Xunit;

namespace ISWU.Tests
{
    public class ConnectTests
    {
        [Fact]
        public void ConnectReadsEveryParameterAndTurnsTheLightGreen()
        {
            Host.Run(h =>
            {
                // Port 1 is where the instrument answers. Connecting also loads every parameter
                // into the tabs, so the values below are what a reset instrument reports. For
                // example, three gratings share 1152000 steps, and grating 2's zero at 384000 is a
                // third of that turn.
                h.Iswu.ConnectPort(1);
                Assert.True(h.Iswu.ConnectStatus);
                Assert.Empty(h.Prompts);
                Assert.Equal(Color.FromArgb(0, 192, 0), h.Light());
                Assert.Equal("7ISW3001", h.Iswu.SpectrometerType);
                Assert.Equal("16001", h.Text("CboSpecNo"));
                Assert.Equal(3, h.Iswu.GratingCount);
                Assert.Equal(1152000, h.Iswu.GratingTotalStep);
                Assert.Equal("384000", h.Text("CboZeroStep2"));
                Assert.Equal("3333.333", h.Text("CboEmendation2"));
                Assert.Equal("300", h.Text("CboReticleCount3"));
                Assert.Equal("0", h.Text("Txt3GratingSwitchWaveLen"));
                Assert.Equal("6", h.Text("CboFilterCount"));
                Assert.Equal("0.00", h.Text("LblCurrWaveLen"));
                Assert.Equal("No.1", h.Text("LblCurrGrating"));
                Assert.Equal(5, h.Iswu.CurrentSpeed);
                Assert.Equal(1000, h.Iswu.DoubleOut1OutStartStep);
            });
        }

        [Fact]
        public void APortWithNoInstrumentLeavesTheLightRedAndSaysSo()
        {
            Host.Run(h =>
            {
                // No instrument answers on port 2, so the connection fails with a prompt and the
                // light stays red.
                h.Iswu.ConnectPort(2);
                Assert.False(h.Iswu.ConnectStatus);
                Assert.Equal(Color.FromArgb(255, 0, 0), h.Light());
                Assert.True(h.Prompted("Spectrometer connection failed!"));
            });
        }

        [Fact]
        public void DisconnectTurnsTheLightRed()
        {
            Host.Run(h =>
            {
                h.Connect();
                h.Iswu.ClosePort();
                Assert.False(h.Iswu.ConnectStatus);
                Assert.Equal(Color.FromArgb(255, 0, 0), h.Light());
                Assert.Empty(h.Prompts);
            });
        }

        private static void MakeAndDropAnotherControl()
        {
            new _FENRIREL.ISWU();
        }

        [Fact]
        public void AnotherControlMadeAndCollectedLeavesTheConnectionAlone()
        {
            Host.Run(h =>
            {
                h.Connect();
                // Made on a thread of its own, so nothing on this thread's stack keeps it alive.
                Thread other = new Thread(MakeAndDropAnotherControl);
                other.Start();
                other.Join();
                // Collecting and waiting for finalizers runs any cleanup of the dropped control
                // before the first control moves. A move that still succeeds without prompts shows
                // the open connection was left working.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                Assert.Equal(1, h.Iswu.RunToWaveLen(300));
                Assert.Equal(300, h.Iswu.CurrentWaveLen, 1);
                Assert.Empty(h.Prompts);
            });
        }

        [Fact]
        public void DisconnectIsRefusedWhileTheInstrumentIsBusy()
        {
            Host.Run(h =>
            {
                h.Connect();
                // Speed 1 makes the move to 1000 slow enough that the disconnect 300 ms in arrives
                // mid-move. It is refused with a busy prompt, and the move still ends on 1000.
                h.Iswu.CurrentSpeed = 1;
                h.At(300, () => h.Iswu.ClosePort());
                Assert.Equal(1, h.Iswu.RunToWaveLen(1000));
                Assert.Equal(new[] { "The spectrometer is busy, please wait!" }, h.Prompts);
                Assert.True(h.Iswu.ConnectStatus);
                Assert.Equal(1000, h.Iswu.CurrentWaveLen, 1);
                Assert.Equal(Color.FromArgb(0, 192, 0), h.Light());
            });
        }
    }
}
