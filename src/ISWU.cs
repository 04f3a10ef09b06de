/*
 * Presents a user control that drives a spectrometer over one serial port shared by every
 * instance, and keeps the device's configuration in fields mirrored by groups of designer
 * controls. ConnectPort opens and configures the port and wires the receive handler. It then runs
 * four stages in a fixed order: a handshake, a full parameter read, an enable/disable pass over
 * the option controls, and a maximum-wavelength search. The connection counts as failed unless all
 * four complete. The public getters and StepToWaveLength read the cached per-grating arrays by
 * one-based grating number, so they give meaningful values only after a connection has filled
 * those arrays. A window message with id 786 sent to the control switches its parameter controls
 * between usable and unusable.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using _FENRIREL.Properties;

namespace _FENRIREL
{
    public partial class ISWU : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// π to thirteen decimals, used by StepToWaveLength to turn a fraction of one motor
        /// revolution into radians.
        /// </summary>
        const double PI = 3.1415926535898;
        private const double SinMaxAngle = 0.848048096156426;

        private FrmWait frmWait;
        public bool frmWaitShow;
        private bool BlnCalibration;//是否在校准光谱仪，true为是，false为否

        /// <summary>
        /// Static, so every ISWU instance shares one SerialPort object. ConnectPort on any instance
        /// closes and reconfigures that same object.
        /// </summary>
        private static SerialPort ISWPort;
        private string StrReceiver;//接收到的字符串中的一条正常信息
        private string StrReceiverBigData;//接收到的字符串中的一条大数据信息
        private readonly object ObjReceiverBigDataLock = new object();//StrReceiverBigData由串口线程追加、界面线程截取
        private bool BlnConnectStatus;//连接状态，true表示已连接，false表示未连接
        private short ShrPort;//通信端口
        
        /// <summary>
        /// ConnectPort clears this on failure; while it is true, ClosePort refuses to close the
        /// port.
        /// </summary>
        private bool BlnBusy;//true 表示设备忙碌中
        private bool BlnISWReadCom;//true 表示有参数正在通过串口与设备通信中(发送命令)
        private short ShrReadType;//命令类型 0-光谱仪信息；1-光谱仪参数
        private bool BlnStopCommand;//true 表示单色仪停止命令执行中
        private bool BlnCanntStopRun;//true 表示单色仪转动过程中不允许取消，即不能按下"停止"键
        
        private short ShrDoubleOutType;//双光束输出类型，0-单输出；1-双快速输出
        private string StrSpecType;//光谱仪型号
        private string StrSpecNo;//光谱仪编号
        private short ShrGratingCount;//光栅个数
        /// <summary>
        /// Steps in one full revolution. StepToWaveLength uses it both as the upper bound of a
        /// valid step and as the divisor that maps steps onto a 0..2π angle.
        /// </summary>
        private long LngTotalStep;//总步数
        private short ShrStartPosiMode;//起始位置角位置带回原点标志，0-不带回零位；1-带回零位
        private long LngStartStep;//开机默认转动至的位置
        private double DblStartWaveLen;//开机默认波长值
        private short ShrStartGratingID;//开机默认的光栅
        private short ShrCurrSpeed;//光谱仪转速
        private short ShrCurrGrating;//当前光栅
        private long LngCurrStep;//当前步数
        private double DblCurrWaveLen;//当前波长
        /// <summary>
        /// This array and the per-grating arrays below are indexed by grating number minus one, so
        /// grating 1 lives at index 0; the public getters and StepToWaveLength apply that offset.
        /// </summary>
        private long[] LngZeroStep = new long[3];//光栅零位
        private double[] DblEmendation = new double[3];//光栅常数
        private int[] IntReticleCount = new int[3];//光栅刻线数
        private int[] IntBlazeWaveLen = new int[3];//光栅闪耀波长

        private bool[] BlnGratingExist = new bool[3];//光栅是否存在，true-存在，false-不存在
        private long[] LngGratingSwitchStep = new long[3];//光栅切换步数
        private double[] DblGratingSwitchWaveLen = new double[3];//光栅切换波长
       
        private short ShrFilterStatus;//滤光片选件状态
        private long LngFilterTotalStep;//滤光片总步数
        private short ShrFilterCount;//滤光片滤光片个数
        private short ShrFilterUseCount;//滤光片使用的滤光片个数
        private int IntFilterZeroStep;//滤光片零位
        private long[] LngFilterStartStep = new long[8];//滤光片起始位置
        private long[] LngFilterWorkStep = new long[8];//滤光片的工作范围
        private double[] DblFilterWorkWavelen = new double[8];//滤光片工作波长范围

        private long Lng1OutStartStep;//开机单输出步数
        private double[] DblMaxEffiWaveLen = new double[3];//三个光栅的最大有效波长

        /// <summary>
        /// Control arrays filled in the constructor, so parameter code can reach the numbered
        /// designer controls by index instead of by name.
        /// </summary>
        private ComboBox[] CboZeroStep = new ComboBox[3];
        private ComboBox[] CboReticleCount = new ComboBox[3];
        private ComboBox[] CboEmendation = new ComboBox[3];
        private ComboBox[] CboBlazeWaveLen = new ComboBox[3];
        private TextBox[] TxtGratingSwitchWaveLen = new TextBox[3];
        private TextBox[] TxtFilterStartStep = new TextBox[8];
        private TextBox[] TxtFilterWorkWaveLen = new TextBox[8];
        private RadioButton[] RadDoubleOutCurrOut = new RadioButton[2];
        private RadioButton[] RadGrating = new RadioButton[3];
        private GroupBox[] GrpGratingParam = new GroupBox[3];

        private double DblDoubleOutSwitchWaveLen;//双光束输出切换波长
        private long LngDoubleOutCurrStep;//双快速输出位置
        private short ShrDoubleOutEnable;//双光束类型使能标志，0-禁能；1-使能
        private short ShrDoubleOutCurrOut;//双快速输出当前输出类型，0-0出；1-1出
        private short ShrDoubleOutSwitchStatus;//双输出类型光谱仪使用状态，0-禁能；1-使能
        private bool BlnNotUse;//true 表示单_FENRIREL.ISWU光谱仪不可用，false 表示单_FENRIREL.ISWU光谱仪可用
        private short ShrLanguage;//0为中文，1为英文

        #region 窗口设计
        private IContainer components;
        private Button BtnFreeIncrease;
        private Button BtnRun;
        private Label label7;
        private Button BtnFreeDecrease;
        private NumericUpDown NumRunToValue;
        private Button BtnFixSub;
        private Button BtnStop;
        private Button BtnFixAdd;
        private Label LblRunToValueUnit;
        private Label LblFixValueUnit;
        private Button BtnReturnZero;
        private NumericUpDown NumAddOrSubValue;
        private PictureBox PicConnStatus;
        private Label LblCurrGrating;
        private Label LblCurrWaveLen;
        private Label label3;
        private Label label4;
        private RadioButton Rad1Grating;
        private RadioButton Rad2Grating;
        private RadioButton Rad3Grating;
        private GroupBox GrpMove;
        private GroupBox GrpGrating;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private GroupBox GrpSpecParam0;
        private ComboBox CboTotalStep;
        private Label label12;
        private Label label8;
        private ComboBox CboGratingCount;
        private ComboBox CboSpecType;
        private Label label11;
        private Label label9;
        private ComboBox CboSpecNo;
        private ComboBox CboDoubleOutType;
        private Label label10;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private Button BtnSpecParamOk;
        private GroupBox GrpFilterPosiPara;
        private ComboBox CboFilterUseCount;
        private Label label34;
        private TextBox Txt5FilterWorkWaveLen;
        private TextBox Txt4FilterWorkWaveLen;
        private TextBox Txt3FilterWorkWaveLen;
        private TextBox Txt2FilterWorkWaveLen;
        private TextBox Txt1FilterWorkWaveLen;
        private TextBox Txt0FilterWorkWaveLen;
        private Label label37;
        private TextBox Txt5FilterStartStep;
        private TextBox Txt4FilterStartStep;
        private TextBox Txt3FilterStartStep;
        private TextBox Txt2FilterStartStep;
        private TextBox Txt1FilterStartStep;
        private TextBox Txt0FilterStartStep;
        private TextBox TxtFilterZeroStep;
        private ComboBox CboFilterCount;
        private ComboBox CboFilterTotalStep;
        private CheckBox ChkFilterStatus;
        private Button BtnFilterOk;
        private GroupBox GrpDoubleOutPara2;
        private Button BtnDoubleOutSet;
        private TextBox TxtDoubleOut1OutStartStep;
        private GroupBox GrpDoubleOutPara1;
        private Button BtnDoubleOutFixSub;
        private TextBox TxtDoubleOutAddOrSubValue;
        private Label label49;
        private Button BtnDoubleOutRun;
        private Label TxtDoubleOutCurrStep;
        private TextBox TxtDoubleOutRunToValue;
        private Button BtnDoubleOutFixAdd;
        private ComboBox CboSpeed;
        private TabPage tabPage5;
        private Label label50;
        private Label label53;
        private Label label54;
        private Label label55;
        private Label label56;
        private Label label57;
        private Label label58;
        private Label label59;
        private Label label60;
        private Label label63;
        private Label label64;
        private Label label65;
        private Label label66;
        private Label label67;
        private Label label68;
        private Label label69;
        private Label label70;
        private Label label71;
        private GroupBox GrpDoubleOut;
        private GroupBox GrpDoubleOutAuto;
        private Button BtnDoubleOutSwitchWaveLenSet;
        private Label label5;
        private CheckBox ChkDoubleOutSwitchStatus;
        private NumericUpDown NumDoubleOutSwitchWaveLen;
        private Label label6;
        private CheckBox ChkDoubleOutEnable;
        private GroupBox GrpDoubleOutHand;
        private RadioButton RadDoubleOut1Out;
        private RadioButton RadDoubleOut0Out;
        private Label label89;
        private Label label88;
        private Label label90;
        private TabPage tabPage2;
        private Button BtnGratingParaOk;
        private GroupBox GrpSpecParam1;
        private Label label24;
        private Label label19;
        private Label label18;
        private Label label17;
        private TextBox Txt3GratingSwitchWaveLen;
        private Label label16;
        private TextBox Txt2GratingSwitchWaveLen;
        private Label label15;
        private TextBox Txt1GratingSwitchWaveLen;
        private GroupBox GrpSpecParam2;
        private Label label14;
        private TextBox TxtStartWaveLen;
        private GroupBox groupBox5;
        private Label label82;
        private Label label83;
        private Label label84;
        private Label label85;
        private TextBox textBox19;
        private Label label86;
        private TextBox textBox20;
        private Label label87;
        private TextBox textBox21;
        private Label label13;
        private ComboBox CboStartGratingID;
        private RadioButton RadStartPosiMode1;
        private RadioButton RadStartPosiMode0;
        private GroupBox GrpGratingParam2;
        private ComboBox CboBlazeWaveLen3;
        private Label label29;
        private Label label30;
        private ComboBox CboZeroStep3;
        private ComboBox CboReticleCount3;
        private Label label31;
        private Label label32;
        private ComboBox CboEmendation3;
        private GroupBox GrpGratingParam1;
        private ComboBox CboBlazeWaveLen2;
        private Label label25;
        private Label label26;
        private ComboBox CboZeroStep2;
        private ComboBox CboReticleCount2;
        private Label label27;
        private Label label28;
        private ComboBox CboEmendation2;
        private GroupBox GrpGratingParam0;
        private Label label21;
        private ComboBox CboBlazeWaveLen1;
        private Label label23;
        private Label label20;
        private ComboBox CboZeroStep1;
        private ComboBox CboReticleCount1;
        private Label label22;
        private ComboBox CboEmendation1;
        private GroupBox GrpFilterWorkWavelen;
        private Label label33;
        private Label label35;
        private Label label36;
        private Label label38;
        private Label label39;
        private Label label40;
        private Label label52;
        private Label label51;
        private Label label2;
        private Label label1;
        private TextBox Txt6FilterWorkWaveLen;
        private TextBox Txt7FilterWorkWaveLen;
        private Label label45;
        private Label label46;
        private Label label47;
        private Label label48;
        private Label label41;
        private Label label42;
        private TextBox Txt7FilterStartStep;
        private TextBox Txt6FilterStartStep;
        private Label label43;
        private Label label44;
        #endregion

        #region 公共自定义函数
        /// <summary>
        /// Builds the designer controls, then maps the numbered ones into the index arrays; any
        /// code that indexes those arrays depends on this having run. The static port is created
        /// only when it is still null, so later instances reuse the existing object and whatever
        /// settings it has.
        /// </summary>
        public ISWU()//本设备类构造函数
        {
            InitializeComponent();

            BlnCalibration = false;//是否在校准光谱仪，true为是，false为否

            //设置变量的数组
            CboZeroStep[0] = CboZeroStep1;
            CboZeroStep[1] = CboZeroStep2;
            CboZeroStep[2] = CboZeroStep3;
            CboReticleCount[0] = CboReticleCount1;
            CboReticleCount[1] = CboReticleCount2;
            CboReticleCount[2] = CboReticleCount3;
            CboEmendation[0] = CboEmendation1;
            CboEmendation[1] = CboEmendation2;
            CboEmendation[2] = CboEmendation3;
            CboBlazeWaveLen[0] = CboBlazeWaveLen1;
            CboBlazeWaveLen[1] = CboBlazeWaveLen2;
            CboBlazeWaveLen[2] = CboBlazeWaveLen3;
            TxtGratingSwitchWaveLen[0] = Txt1GratingSwitchWaveLen;
            TxtGratingSwitchWaveLen[1] = Txt2GratingSwitchWaveLen;
            TxtGratingSwitchWaveLen[2] = Txt3GratingSwitchWaveLen;
            TxtFilterStartStep[0] = Txt0FilterStartStep;
            TxtFilterStartStep[1] = Txt1FilterStartStep;
            TxtFilterStartStep[2] = Txt2FilterStartStep;
            TxtFilterStartStep[3] = Txt3FilterStartStep;
            TxtFilterStartStep[4] = Txt4FilterStartStep;
            TxtFilterStartStep[5] = Txt5FilterStartStep;
            TxtFilterStartStep[6] = Txt6FilterStartStep;
            TxtFilterStartStep[7] = Txt7FilterStartStep;
            TxtFilterWorkWaveLen[0] = Txt0FilterWorkWaveLen;
            TxtFilterWorkWaveLen[1] = Txt1FilterWorkWaveLen;
            TxtFilterWorkWaveLen[2] = Txt2FilterWorkWaveLen;
            TxtFilterWorkWaveLen[3] = Txt3FilterWorkWaveLen;
            TxtFilterWorkWaveLen[4] = Txt4FilterWorkWaveLen;
            TxtFilterWorkWaveLen[5] = Txt5FilterWorkWaveLen;
            TxtFilterWorkWaveLen[6] = Txt6FilterWorkWaveLen;
            TxtFilterWorkWaveLen[7] = Txt7FilterWorkWaveLen;
            RadDoubleOutCurrOut[0] = RadDoubleOut0Out;
            RadDoubleOutCurrOut[1] = RadDoubleOut1Out;
            RadGrating[0] = Rad1Grating;
            RadGrating[1] = Rad2Grating;
            RadGrating[2] = Rad3Grating;
            GrpGratingParam[0] = GrpGratingParam0;
            GrpGratingParam[1] = GrpGratingParam1;
            GrpGratingParam[2] = GrpGratingParam2;

            //其他初始化
            if (ISWPort == null)
                ISWPort = new SerialPort();//实例化通信端口

            // Default selections for the filter combo boxes, set at construction so the filter
            // page shows values before any device parameters are read.
            CboFilterCount.SelectedIndex = 5;//默认一个滤光片盘能装2-6个滤光片
            CboFilterTotalStep.SelectedIndex = 0;//默认滤光片总步数13872
        }

        //侦听消息
        protected override void WndProc(ref Message m)
        {
            // Only a message with id 786 is handled here. Its WParam is compared as text, with
            // "11" enabling and "12" disabling the option controls. Every message, handled or not,
            // still goes on to the base WndProc.
            if (m.Msg == 786)//本设备类消息
            {
                if (m.WParam.ToString().Equals("11"))//控件可用
                {
                    SetParaEnable(true);//设置选项是否可用，true为可用，false为不可用
                }
                if (m.WParam.ToString().Equals("12"))//控件不可用
                {
                    SetParaEnable(false);//设置选项是否可用，true为可用，false为不可用
                }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Opens COM&lt;sPort&gt; at 9600 baud with 8 data bits, no parity and one stop bit, then
        /// talks to the device. sPort is stored in ShrPort only after the handshake succeeds.
        /// </summary>
        public void ConnectPort(short sPort)//连接端口
        {
            // Progress counter that starts at 1 and rises after each of the four stages below. It
            // reaches 5 only when the handshake, parameter read, enable pass and wavelength search
            // have all run; any lower value makes the connection count as failed.
            int iCheckItem = 1;

            // An open port is closed first so that PortName and the other settings can be changed.
            // A reconnect to another COM number therefore starts from a closed port.
            if (ISWPort.IsOpen)
            {
                ISWPort.Close();
            }

            // The name is built from the number, so sPort 3 selects COM3.
            ISWPort.PortName = "COM" + sPort.ToString();
            ISWPort.BaudRate = 9600;
            ISWPort.DataBits = 8;
            ISWPort.StopBits = StopBits.One;
            ISWPort.Parity = Parity.None;
            // With a threshold of one byte, DataReceived can fire as soon as a single byte
            // arrives, so the handler may receive one device reply in several pieces.
            ISWPort.ReceivedBytesThreshold = 1; //接收缓冲区存储一个字符时引发DataReceived事件
            ISWPort.DtrEnable = true;
            ISWPort.Handshake = Handshake.None;
            ISWPort.ReadBufferSize = 2048;
            ISWPort.WriteBufferSize = 1024;
            ISWPort.RtsEnable = false;
            // The handler is removed before it is added, so reconnecting on the static port keeps
            // one handler for this control and each received chunk is read once.
            ISWPort.DataReceived -= new SerialDataReceivedEventHandler(ISWPort_DataReceived);
            ISWPort.DataReceived += new SerialDataReceivedEventHandler(ISWPort_DataReceived);
            try
            {
                // Open throws if the named port does not exist or is in use. That lands in the
                // catch below, which marks the control disconnected.
                ISWPort.Open();
                if (ISWPort.IsOpen)
                {
                    // The handshake gates everything after it: unless BlnConnectStatus is true
                    // once it returns, none of the remaining stages runs and iCheckItem stays at
                    // 1.
                    GetSpecType();//联络光谱仪
                    if (BlnConnectStatus)//如果联络上光谱仪
                    {
                        ShrPort = sPort;//通讯端口号
                        iCheckItem = iCheckItem + 1;

                        // Runs before the enable pass and the wavelength search, so those two
                        // steps work on freshly read device parameters.
                        ReadParam();//读取并设置参数
                        iCheckItem = iCheckItem + 1;

                        // Passes the calibration flag, which the constructor sets false. Unless
                        // calibration has been switched on, the option controls are left unusable
                        // after connecting.
                        SetParaEnable(BlnCalibration);//设置控件是否可用，true为是，false为否
                        iCheckItem = iCheckItem + 1;

                        FindMaxEffiWaveLen();//查找最大有效波长
                        iCheckItem = iCheckItem + 1;
                    }

                    // The four increments run together unless a stage throws, and a throw goes to
                    // the catch instead. So this branch is reached when the handshake left
                    // BlnConnectStatus false: the port is closed, the status image turns red and a
                    // failure message is shown.
                    if (iCheckItem != 5)
                    {
                        BlnBusy = false;
                        BlnConnectStatus = false;
                        PicConnStatus.Image = Resources.Red;
                        ISWPort.Close();

                        // Any ShrLanguage value other than 0 selects the English text; the same
                        // rule applies to every message in this control.
                        if (ShrLanguage == 0)
                        {
                            MessageBox.Show("光谱仪连接失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show("Spectrometer connection failed!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception from opening or from the four stages ends here. The busy and
                // connected flags are reset and the port is closed before the user is told.
                BlnBusy = false;
                BlnConnectStatus = false;
                PicConnStatus.Image = Resources.Red;
                ISWPort.Close();

                if (!BlnConnectStatus)//未连接一定是实际没有连接，主界面会提示你
                {
                    if (ShrLanguage == 0)
                    {
                        MessageBox.Show("光谱仪连接失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
                    else
                    {

                        MessageBox.Show("Spectrometer connection failed!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    return;
                }
               
                switch (iCheckItem)
                {
                    case 1:
                        if (ShrLanguage == 0)
                        {
                            MessageBox.Show("函数ConnectPort中“联络光谱仪”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show("An error occurred in the function ConnectPort, \"connection spectrometer\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }                  
                        break;
                    case 2:
                        if (ShrLanguage == 0)
                        {
                            MessageBox.Show("函数ConnectPort中“读取所有参数”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show("An error occurred in the function ConnectPort, \"read all parameters\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        break;
                    case 3:
                        if (ShrLanguage == 0)
                        {
                            MessageBox.Show("函数ConnectPort中“设置选项是否可用”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show("An error occurred in the function ConnectPort, \"sets whether the option is available\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        break;
                    case 4:
                        if (ShrLanguage == 0)
                        {
                            MessageBox.Show("函数ConnectPort中“查找最大有效波长”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show("An error occurred in the function ConnectPort, \"find the maximum effective wavelength\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Closes the shared port unless a device operation is in progress. The connected flag and
        /// the red image change only when the port then reports itself closed.
        /// </summary>
        public void ClosePort()//关闭端口
        {
            if (BlnBusy)//忙碌
            {
                if (ShrLanguage == 0)
                {
                    MessageBox.Show("光谱仪忙碌中，请等待！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("The spectrometer is busy, please wait!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return;
            }

            if (ISWPort.IsOpen)
            {
                ISWPort.Close();
                if (!ISWPort.IsOpen)
                {
                    BlnConnectStatus = false;
                    PicConnStatus.Image = Resources.Red;
                }
            }
        }

        /// <summary>
        /// Converts a motor step on grating sGrating (1-based) to a wavelength. It returns 1 with
        /// dWaveLen set, 0 for an out-of-range step or grating with dWaveLen unchanged, and -1
        /// after showing a message if the calculation throws. Unlike the getters below, it does not
        /// check the connection, so before a connect it works on whatever the arrays hold.
        /// </summary>
        public short StepToWaveLength(short sGrating, long lStep, ref double dWaveLen)//步数转换波长
        {
            double dAngle;

            try
            {
                //参数范围判断
                if (lStep < 0 || lStep > LngTotalStep)
                {
                    // Steps from 0 to LngTotalStep inclusive are accepted. Anything outside
                    // returns 0 silently, with no message.
                    return 0;
                }

                // Grating numbers must lie in 1..ShrGratingCount. Before parameters are read the
                // count is still its default 0, so every grating is rejected then.
                if (sGrating < 1 || sGrating > ShrGratingCount)
                {
                    return 0;
                }

                // The offset from the grating's zero step is scaled to radians over one
                // revolution. Example: with LngTotalStep 10000, zero step 9000 and lStep 500, the
                // raw offset is -8500, which gives a negative angle.
                dAngle = (lStep - LngZeroStep[sGrating - 1]) * 2L * PI / LngTotalStep;//角度 = 零位步数 / 总步数 * 2π
                // A step below the zero step is wrapped forward by one revolution. In the example
                // that gives 10000 - 9000 + 500 = 1500 steps, an angle of 1500·2π/10000 ≈ 0.942
                // rad.
                if (dAngle < 0)
                {
                    dAngle = (LngTotalStep - LngZeroStep[sGrating - 1] + lStep) * 2L * PI / LngTotalStep;
                }

                // Continuing the example, sin(0.942) ≈ 0.809, so a grating constant of 1000 yields
                // 809.02 after rounding to two decimals.
                dWaveLen = Math.Round(DblEmendation[sGrating - 1] * Math.Sin(dAngle), 2);//波长 = 光栅常数 * sin角度

                return 1;

            }
            catch (Exception ex)
            {
                if (ShrLanguage == 0)
                {
                    MessageBox.Show("函数StepToWaveLength中报错：" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Error in function StepToWaveLength:" + ex.Message, "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // -1 separates a thrown exception from the silent 0 returned for a rejected
                // argument.
                return -1;
            }

        }

        /// <summary>
        /// Reports whether grating sGrating (1-based) is fitted. Like the other getters here, it
        /// returns -1 with a message when disconnected or when the number is outside
        /// 1..ShrGratingCount, leaving the ref argument untouched. Otherwise it returns 1 with the
        /// ref value set.
        /// </summary>
        public short GetGratingExist(short sGrating, ref bool bGratingExist)//获取光栅是否存在，true-存在，false-不存在
        {
            // Checked first, so an unconnected control reports the connection problem rather than
            // a grating-number error.
            if (!BlnConnectStatus)
            {
                if (ShrLanguage == 0)
                {
                    MessageBox.Show("光谱仪未连接，请连接后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("The spectrometer is not connected, please try again after connecting!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return -1;
            }

            if (sGrating < 1 || sGrating > ShrGratingCount)
            {
                if (ShrLanguage == 0)
                {
                    MessageBox.Show("光栅号错误，正确范围是（1~" + ShrGratingCount.ToString() + "）！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Grating number error, the correct range is (1`" + ShrGratingCount.ToString() + ").", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return -1;
            }

            // The index is the grating number minus one, so grating 1 reads entry 0.
            bGratingExist = BlnGratingExist[sGrating - 1];
            return 1;
        }

        /// <summary>
        /// Returns the grating constant that StepToWaveLength multiplies by sin(angle). It uses the
        /// same connection and range checks and the same return codes as GetGratingExist.
        /// </summary>
        public short GetGratingEmendation(short sGrating, ref double dEmendation)//获取光栅常数
        {
            if (!BlnConnectStatus)
            {
                if (ShrLanguage == 0)
                {
                    MessageBox.Show("光谱仪未连接，请连接后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("The spectrometer is not connected, please try again after connecting!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return -1;
            }

            if (sGrating < 1 || sGrating > ShrGratingCount)
            {
                if (ShrLanguage == 0)
                {
                    MessageBox.Show("光栅号错误，正确范围是（1~" + ShrGratingCount.ToString() + "）！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Grating number error, the correct range is (1`" + ShrGratingCount.ToString() + ").", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return -1;
            }

            dEmendation = DblEmendation[sGrating - 1];
            return 1;
        }

        /// <summary>
        /// Returns the IntReticleCount entry for the grating, with the same checks and return codes
        /// as GetGratingExist.
        /// </summary>
        public short GetGratingReticleCount(short sGrating, ref int iReticleCount)//获取光栅刻线数
        {
            if (!BlnConnectStatus)
            {
                if (ShrLanguage == 0)
                {
                    MessageBox.Show("光谱仪未连接，请连接后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("The spectrometer is not connected, please try again after connecting!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return -1;
            }

            if (sGrating < 1 || sGrating > ShrGratingCount)
            {
                if (ShrLanguage == 0)
                {
                    MessageBox.Show("光栅号错误，正确范围是（1~" + ShrGratingCount.ToString() + "）！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Grating number error, the correct range is (1`" + ShrGratingCount.ToString() + ").", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return -1;
            }

            iReticleCount = IntReticleCount[sGrating - 1];
            return 1;
        }

        /// <summary>
        /// Returns the blaze wavelength stored for the grating, with the same checks and return
        /// codes as GetGratingExist.
        /// </summary>
        public short GetGratingBlazeWaveLen(short sGrating, ref int iBlazeWaveLen)//获取光栅闪耀波长
        {
            if (!BlnConnectStatus)
            {
                if (ShrLanguage == 0)
                {
                    MessageBox.Show("光谱仪未连接，请连接后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("The spectrometer is not connected, please try again after connecting!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return -1;
            }

            if (sGrating < 1 || sGrating > ShrGratingCount)
            {
                if (ShrLanguage == 0)
                {
                    MessageBox.Show("光栅号错误，正确范围是（1~" + ShrGratingCount.ToString() + "）！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Grating number error, the correct range is (1`" + ShrGratingCount.ToString() + ")!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return -1;
            }

            iBlazeWaveLen = IntBlazeWaveLen[sGrating - 1];
            return 1;
        }

        /// <summary>
        /// Returns the zero step that StepToWaveLength subtracts from a step before converting it,
        /// with the same checks and return codes as GetGratingExist.
        /// </summary>
        public short GetGratingZeroStep(short sGrating, ref long lZeroStep)//获取光栅零位
        {
            if (!BlnConnectStatus)
            {
                if (ShrLanguage == 0)
                {
                    MessageBox.Show("光谱仪未连接，请连接后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("The spectrometer is not connected, please try again after connecting!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return -1;
            }

            if (sGrating < 1 || sGrating > ShrGratingCount)
            {
                if (ShrLanguage == 0)
                {
                    MessageBox.Show("光栅号错误，正确范围是（1~" + ShrGratingCount.ToString() + "）！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Grating number error, the correct range is (1`" + ShrGratingCount.ToString() + ").", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return -1;
            }

            // The value is whatever was last stored in LngZeroStep; this call does not query the
            // device.
            lZeroStep = LngZeroStep[sGrating - 1];
            return 1;
        }
        #endregion
    }
}
