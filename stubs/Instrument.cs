// Stand-in, not the real thing: a plain simulated grating monochromator behind the serial
// port stand-in (SerialPort.cs), on COM1, for machines where no instrument is present.
// One instrument per process; its state lasts until the process ends or Reset() is called.
// It answers the CR-terminated commands the control sends, each reply worked out from its
// state, on one thread of its own, after Write has returned. Moves (B, G) stream one byte per
// 1-64 steps forward (65-127: byte-64 steps back) at a rate set by the speed level, then
// "\0OK\r"; "*" stops a move where it is. Command letters the control uses only to read:
// v speed, d double exit enable and exit, c automatic switching, m mirror step,
// a (query mode) exit-1 position and the exit switch step of each fitted grating.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;

namespace _FENRIREL
{
    public static class Instrument
    {
        public const string PortName = "COM1";

        private static readonly object Sync = new object();
        private static readonly BlockingCollection<string> Incoming = new BlockingCollection<string>();
        private static readonly Queue<string> Deferred = new Queue<string>();
        private static readonly StringBuilder PartialLine = new StringBuilder();
        private static volatile SerialPort Port;
        private static Thread Worker;

        private static string TypeText, Number;
        private static int ExitType, GratingCount, StartMode, Speed, CurrGrating;
        private static long TotalStep, StartStep, CurrStep;
        private static long[] ZeroStep, Constant, SwitchStep, ExitSwitchStep;
        private static int[] ReticleCount, BlazeWaveLen;
        private static int FilterStatus, FilterCount;
        private static long FilterZeroStep, FilterTotalStep;
        private static long[] FilterStartStep;
        private static List<long>[] FilterUse;
        private static int DoubleOutEnable, CurrOut, SwitchStatus;
        private static long MirrorStep, Exit1StartStep;
        private static bool QueryMode, SettingMode;

        // A command that takes further value lines: how many are still due, and what to do with them.
        private static int ValuesDue;
        private static List<long> Values;
        private static Action<List<long>> ApplyValues;

        static Instrument()
        {
            Reset();
        }

        /// <summary>
        /// Back to the factory state: three gratings, electric double exit, a filter wheel.
        /// </summary>
        public static void Reset()
        {
            lock (Sync)
            {
                TypeText = "3001";
                Number = "16001";
                ExitType = 1;
                GratingCount = 3;
                TotalStep = 1152000;
                ZeroStep = new long[3];
                Constant = new long[3];
                ReticleCount = new int[3];
                BlazeWaveLen = new int[3];
                SwitchStep = new long[3];
                ExitSwitchStep = new long[3];
                for (int k = 0; k < 3; k++)
                {
                    ZeroStep[k] = TotalStep * k / 3;
                    Constant[k] = Convert.ToInt64(1666666.6 * Math.Pow(2, k));
                    ReticleCount[k] = Convert.ToInt32(1200 / Math.Pow(2, k));
                    BlazeWaveLen[k] = 750;
                    SwitchStep[k] = ZeroStep[k];
                    ExitSwitchStep[k] = ZeroStep[k];
                }
                StartMode = 0;
                StartStep = 0;
                CurrStep = StartStep;
                CurrGrating = 1;
                Speed = 5;
                FilterStatus = 1;
                FilterCount = 6;
                FilterZeroStep = 0;
                FilterTotalStep = 13872;
                FilterStartStep = new long[8];
                for (int i = 0; i < FilterCount; i++)
                {
                    FilterStartStep[i] = FilterTotalStep * i / FilterCount;
                }
                FilterUse = new[] { new List<long>(), new List<long>(), new List<long>() };
                DoubleOutEnable = 0;
                CurrOut = 0;
                SwitchStatus = 0;
                MirrorStep = 0;
                Exit1StartStep = 1000;
                QueryMode = false;
                SettingMode = false;
                ValuesDue = 0;
                Deferred.Clear();
            }
        }

        internal static void Connect(SerialPort port)
        {
            lock (PartialLine)
            {
                Port = port;
                if (Worker == null)
                {
                    Worker = new Thread(Run);
                    Worker.IsBackground = true;
                    Worker.Start();
                }
            }
        }

        internal static void Disconnect(SerialPort port)
        {
            if (Port == port)
            {
                Port = null;
            }
        }

        internal static void Receive(string text)
        {
            lock (PartialLine)
            {
                foreach (char ch in text)
                {
                    if (ch == '\r')
                    {
                        Incoming.Add(PartialLine.ToString());
                        PartialLine.Length = 0;
                    }
                    else
                    {
                        PartialLine.Append(ch);
                    }
                }
            }
        }

        private static void Run()
        {
            while (true)
            {
                string line = Deferred.Count > 0 ? Deferred.Dequeue() : Incoming.Take();
                lock (Sync)
                {
                    try
                    {
                        Handle(line);
                    }
                    catch (Exception)
                    {
                        ValuesDue = 0;
                        Reply("E02\r");
                    }
                }
            }
        }

        // The bytes take about a millisecond each on the line at 9600 baud.
        private static void Reply(string text)
        {
            Thread.Sleep(1 + Math.Min(text.Length, 20));
            Send(text);
        }

        private static void Send(string text)
        {
            SerialPort port = Port;
            if (port != null)
            {
                port.Deliver(text);
            }
        }

        private static void Expect(int count, Action<List<long>> apply)
        {
            Values = new List<long>();
            ValuesDue = count;
            ApplyValues = apply;
            if (count == 0)
            {
                apply(Values);
            }
        }

        private static bool Fitted(int k)
        {
            return k < GratingCount && BlazeWaveLen[k] != 0;
        }

        private static void Handle(string line)
        {
            long value;
            if (ValuesDue > 0 && long.TryParse(line, out value))
            {
                Values.Add(value);
                if (--ValuesDue == 0)
                {
                    ApplyValues(Values);
                }
                Reply("OK\r");
                return;
            }
            ValuesDue = 0;

            string cmd = line.Length > 0 ? line.Substring(0, 1) : "";
            string arg = line.Length > 1 ? line.Substring(1) : "";
            StringBuilder r = new StringBuilder();

            if (line == "?")
            {
                r.Append("7ISW" + TypeText + "\r" + ExitType + "\r");
            }
            else if (line == "Q")
            {
                QueryMode = true;
            }
            else if (line == "E")
            {
                QueryMode = false;
            }
            else if (line == "S")
            {
                SettingMode = true;
            }
            else if (line == "E01")
            {
                SettingMode = false;
            }
            else if (SettingMode && cmd == "N")
            {
                Number = arg;
                Expect(2, v => { GratingCount = (int)v[0]; TotalStep = v[1]; });
            }
            else if (SettingMode && line.StartsWith("T0"))
            {
                int k = int.Parse(line.Substring(2)) - 1;
                Expect(4, v => { ZeroStep[k] = v[0]; Constant[k] = v[1]; ReticleCount[k] = (int)v[2]; BlazeWaveLen[k] = (int)v[3]; });
            }
            else if (SettingMode && line.StartsWith("Z0"))
            {
                int k = int.Parse(line.Substring(2)) - 1;
                Expect(1, v => ZeroStep[k] = v[0]);
            }
            else if (SettingMode && line.StartsWith("C0") && line.Length == 3)
            {
                int k = int.Parse(line.Substring(2)) - 1;
                Expect(1, v => Constant[k] = v[0]);
            }
            else if (SettingMode && cmd == "f")
            {
                FilterStatus = int.Parse(arg);
            }
            else if (SettingMode && cmd == "F")
            {
                int count = int.Parse(arg);
                Expect(2 + count, v =>
                {
                    FilterCount = count;
                    FilterZeroStep = v[0];
                    FilterTotalStep = v[1];
                    for (int i = 0; i < count; i++)
                    {
                        FilterStartStep[i] = v[2 + i];
                    }
                });
            }
            else if (SettingMode && cmd == "p")
            {
                int g = int.Parse(arg.Substring(0, 1)) - 1;
                Expect(2 * int.Parse(arg.Substring(1)), v => FilterUse[g] = new List<long>(v));
            }
            else if (SettingMode && cmd == "A")
            {
                List<int> fitted = new List<int>();
                for (int k = 0; k < 3; k++)
                {
                    if (Fitted(k))
                    {
                        fitted.Add(k);
                    }
                }
                long first = long.Parse(arg);
                Expect(fitted.Count - 1, v =>
                {
                    v.Insert(0, first);
                    for (int i = 0; i < fitted.Count; i++)
                    {
                        ExitSwitchStep[fitted[i]] = v[i];
                    }
                });
            }
            else if (SettingMode && cmd == "W")
            {
                Exit1StartStep = long.Parse(arg);
            }
            else if (cmd == "L")
            {
                r.Append(Number + "\r" + GratingCount + "\r" + TotalStep + "\r");
            }
            else if (line.StartsWith("T0"))
            {
                int k = int.Parse(line.Substring(2)) - 1;
                if (k >= GratingCount)
                {
                    Reply("N\r");
                    return;
                }
                r.Append(ZeroStep[k] + "\r" + Constant[k] + "\r" + ReticleCount[k] + "\r" + BlazeWaveLen[k] + "\r");
            }
            else if (line == "P")
            {
                r.Append(StartMode + "\r" + SwitchStep[0] + "\r" + SwitchStep[1] + "\r" + SwitchStep[2] + "\r" + StartStep + "\r");
            }
            else if (line == "F")
            {
                r.Append(FilterStatus + "\r" + FilterCount + "\r" + FilterZeroStep + "\r" + FilterTotalStep + "\r");
                for (int i = 0; i < FilterCount; i++)
                {
                    r.Append(FilterStartStep[i] + "\r");
                }
            }
            else if (cmd == "p")
            {
                List<long> use = FilterUse[int.Parse(arg.Substring(0, 1)) - 1];
                if (use.Count > 0)
                {
                    r.Append(use.Count / 2 + "\r");
                    foreach (long v in use)
                    {
                        r.Append(v + "\r");
                    }
                }
            }
            else if (line == "a")
            {
                r.Append(Exit1StartStep + "\r");
                for (int k = 0; k < 3; k++)
                {
                    if (Fitted(k))
                    {
                        r.Append(ExitSwitchStep[k] + "\r");
                    }
                }
            }
            else if (cmd == "l")
            {
                StartMode = int.Parse(arg);
                Expect(4, v => { SwitchStep[0] = v[0]; SwitchStep[1] = v[1]; SwitchStep[2] = v[2]; StartStep = v[3]; });
            }
            else if (cmd == "~")
            {
                TypeText = arg;
                Expect(1, v => ExitType = (int)v[0]);
            }
            else if (line == "g")
            {
                r.Append(CurrGrating + "\r");
            }
            else if (line == "b")
            {
                r.Append("b" + CurrStep + "\r");
            }
            else if (line == "v")
            {
                r.Append(Speed + "\r");
            }
            else if (line == "d")
            {
                r.Append(DoubleOutEnable + "\r" + CurrOut + "\r");
            }
            else if (line == "c")
            {
                r.Append(SwitchStatus + "\r");
            }
            else if (line == "m")
            {
                r.Append(MirrorStep + "\r");
            }
            else if (cmd == "V")
            {
                Speed = int.Parse(arg);
            }
            else if (cmd == "D")
            {
                DoubleOutEnable = int.Parse(arg);
            }
            else if (cmd == "C")
            {
                SwitchStatus = int.Parse(arg);
            }
            else if (cmd == "w")
            {
                CurrOut = int.Parse(arg);
                MoveMirror(CurrOut == 1 ? Exit1StartStep : 0);
            }
            else if (cmd == "W")
            {
                MoveMirror(long.Parse(arg));
            }
            else if (cmd == "B")
            {
                Stream(long.Parse(arg), 0);
                return;
            }
            else if (cmd == "G")
            {
                int n = int.Parse(arg);
                Stream(SwitchStep[n - 1], n);
                return;
            }
            else if (line == "H")
            {
                long distance = Math.Abs(Shortest(StartStep - CurrStep));
                Thread.Sleep((int)(1000.0 * distance / StepsPerSecond()));
                CurrStep = StartStep;
                AfterMove(0);
            }
            r.Append("OK\r");
            Reply(r.ToString());
        }

        private static double StepsPerSecond()
        {
            return 50000.0 * (Speed + 1);
        }

        private static long Shortest(long delta)
        {
            if (delta > TotalStep / 2)
            {
                delta -= TotalStep;
            }
            if (delta < -TotalStep / 2)
            {
                delta += TotalStep;
            }
            return delta;
        }

        private static void MoveMirror(long step)
        {
            Thread.Sleep((int)Math.Min(500, Math.Abs(step - MirrorStep) / 20 + 50));
            MirrorStep = step;
        }

        // Streams a move of the grating turret to the target step; a "*" on the line stops it.
        private static void Stream(long target, int grating)
        {
            long delta = Shortest(target - CurrStep);
            int dir = delta < 0 ? -1 : 1;
            long total = Math.Abs(delta);
            long done = 0;
            Stopwatch clock = Stopwatch.StartNew();
            while (done < total)
            {
                string next;
                if (Incoming.TryTake(out next, 20))
                {
                    if (next == "*")
                    {
                        AfterMove(grating);
                        Reply("OK\r");
                        return;
                    }
                    Deferred.Enqueue(next);
                }
                long due = Math.Min(total, (long)(StepsPerSecond() * clock.Elapsed.TotalSeconds));
                StringBuilder bytes = new StringBuilder();
                while (done < due)
                {
                    int n = (int)Math.Min(dir > 0 ? 64 : 63, due - done);
                    bytes.Append((char)(dir > 0 ? n : 64 + n));
                    done += n;
                    CurrStep = ((CurrStep + dir * n) % TotalStep + TotalStep) % TotalStep;
                }
                if (bytes.Length > 0)
                {
                    Send(bytes.ToString());
                }
            }
            AfterMove(grating);
            Reply("\0OK\r");
        }

        // The grating facing the beam is the fitted one whose zero lies nearest the turret's step;
        // with automatic switching on, the exit follows the switch step of that grating.
        private static void AfterMove(int grating)
        {
            if (grating == 0)
            {
                long best = long.MaxValue;
                for (int k = 0; k < 3; k++)
                {
                    long distance = Math.Abs(Shortest(CurrStep - ZeroStep[k]));
                    if (Fitted(k) && distance < best)
                    {
                        best = distance;
                        grating = k + 1;
                    }
                }
            }
            CurrGrating = grating;
            if (SwitchStatus == 1)
            {
                CurrOut = CurrStep >= ExitSwitchStep[grating - 1] ? 1 : 0;
                MirrorStep = CurrOut == 1 ? Exit1StartStep : 0;
            }
        }
    }
}
