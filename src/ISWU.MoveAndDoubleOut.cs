/*
 * Moves a grating spectrometer and controls its double exit from a WinForms control. WaveLenToStep
 * turns a wavelength into a motor step count, and the other public methods send short
 * carriage-return-terminated commands through SendCommand, then refresh cached state with the Get
 * methods. Most command methods follow one sequence: check BlnConnectStatus and BlnBusy, set
 * BlnBusy, reset the read type and a receive string, send the command, wait with ISWDelay, then
 * clear BlnBusy. Several methods advance a local NextOpr counter before each stage, so their catch
 * block can name the stage that failed. ShrLanguage 0 selects the Chinese message text, and any
 * other value selects the English text.
 */
using System;
using System.Windows.Forms;

namespace _FENRIREL
{
    public partial class ISWU : UserControl
    {
        /// <summary>
        /// 函数目的：通过光栅号和波长获得步数
        /// 接口参数：
        ///       (1)sGrating:         光栅号
        ///       (2)dWaveLen:         波长
        ///       (3)lStep:            步数
        /// 返回值：1（成功），-1（失败）
        /// 操作：
        ///       (1)设置校准参数：
        ///          参数一：用正弦公式计算需要输入光栅零点波长、光栅总步数、光栅各区零点
        ///          参数二：用二次方程计算需要输入光栅零点、光栅修正系数
        ///       (2)自动判断：程序将根据读出的光谱仪参数自动判断采用哪种计算公式
        /// </summary>
        public short WaveLenToStep(short sGrating, double dWaveLen, ref Int64 lStep)
        {
            // The result is the arcsine of the wavelength over the grating's DblEmendation
            // coefficient, taken as a fraction of a full turn of LngTotalStep steps and offset by
            // that grating's zero step. Grating numbers are 1-based, so every array here is read
            // at sGrating - 1. Any exception is shown in a message box and returned as -1, so
            // callers get the same -1 for a bad grating number and for a failure.
            try
            {
                // An out-of-range grating returns -1 without a message and before any array is
                // read, so grating 0 never reaches index -1.
                if (sGrating < 1 || sGrating > ShrGratingCount)
                    return -1;

                //计算不能超出SinMaxAngle(所在光栅系数*0.848048096156426)                
                if (Math.Abs(dWaveLen) > DblEmendation[sGrating - 1] * SinMaxAngle)
                {
                    // Clamping the wavelength to plus or minus the coefficient times SinMaxAngle
                    // keeps the square root argument positive, so the arctangent never sees a
                    // zero or NaN denominator.
                    if (dWaveLen > DblEmendation[sGrating - 1] * SinMaxAngle)
                        dWaveLen = DblEmendation[sGrating - 1] * SinMaxAngle;
                    // Example with a bound of 800 (coefficient times SinMaxAngle): 900 becomes
                    // 800, -900 becomes -800, and 500 passes through unchanged.
                    if (dWaveLen < -DblEmendation[sGrating - 1] * SinMaxAngle)
                        dWaveLen = -DblEmendation[sGrating - 1] * SinMaxAngle;
                }

                //先求出将要走到这个波长时光栅所要转过的弧度
                double dts = Math.Atan(dWaveLen / Math.Sqrt(DblEmendation[sGrating - 1] * DblEmendation[sGrating - 1] - dWaveLen * dWaveLen));

                //根据需要转过弧度对应的步数加上所在光栅的步数记数差得到总步数
                if (dts < 0)
                {
                    // A negative angle is shifted by one full turn: 2*T plus (steps for the angle
                    // + zero step - T) equals T + angle steps + zero step. The check below brings the
                    // result back into range when it exceeds T.
                    lStep = 2 * LngTotalStep + Convert.ToInt64(Math.Round(dts * 0.5 * LngTotalStep / PI + LngZeroStep[sGrating - 1] - LngTotalStep,
                        MidpointRounding.AwayFromZero));
                }
                else
                {
                    // Steps are dts / (2π) * LngTotalStep plus the zero step, rounded half away
                    // from zero. Example with LngTotalStep 1000 and zero step 100: dts = π/2 gives
                    // 250 + 100 = 350. For dts = -π/2 the branch above gives 2000 + (-250 + 100 -
                    // 1000) = 850, which is -150 moved up by one turn.
                    lStep = Convert.ToInt64(Math.Round(dts * 0.5 * LngTotalStep / PI + LngZeroStep[sGrating - 1],
                        MidpointRounding.AwayFromZero));
                }

                // Only a count strictly above LngTotalStep is reduced, and only by one turn.
                // Example with zero step 900 and dts = π/2: 250 + 900 = 1150 becomes 150, while a
                // count of exactly 1000 stays 1000.
                if (lStep > LngTotalStep)                       
                    lStep = lStep - LngTotalStep;

                // No command is sent here; RunToWaveLen and SetDoubleOutSwitchWaveLen send the
                // count themselves after this returns 1.
                return 1;
            }
            catch (Exception ex)
            {
                if (ShrLanguage == 0)
                    MessageBox.Show("函数WaveLenToStep中报错：" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show("Error in the function WaveLenToStep:" + ex.Message, "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                // lStep is assigned only once the conversion has produced a value, so on each -1
                // path the caller's variable keeps what it held before.
                return -1;
            }
        }

        /// <summary>
        /// 函数目的：获得滤光片的工作波长
        /// 接口参数：
        ///       (1)iIndex:                                   滤光片号
        ///       (2)dWorkWavelen:                             工作波长
        /// 返回值：1（成功），-1（失败）
        /// 操作：
        ///       (1)读写：以上操作设置的数据都可在运行“P7ISWSetup.exe”小灯亮后读出或保存
        ///       (2)工具条：设置>>滤光片控制，单击“ 设置工作波长 ”
        /// </summary>
        public short GetFilterWorkWavelen(short iIndex, ref double dWorkWavelen)
        {
            // Only a cached value is read and nothing goes to the instrument, yet the method still
            // refuses with a message while BlnConnectStatus is false.
            if (!BlnConnectStatus)
            {
                if (ShrLanguage == 0)
                    MessageBox.Show("光谱仪未连接，请连接后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show("The spectrometer is not connected, please try again after connecting!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return -1;
            }
            // Valid filter numbers run from 1 to ShrFilterUseCount inclusive; anything else shows
            // the allowed range and leaves dWorkWavelen unchanged.
            if (iIndex < 1 || iIndex > ShrFilterUseCount)
            {
                if (ShrLanguage == 0)
                    MessageBox.Show("滤光片号错误，正确范围是（1~" + ShrFilterUseCount.ToString() + "）！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show("The filter number is wrong, the correct range is (1`" + ShrFilterUseCount.ToString() + ").", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return -1;
            }

            dWorkWavelen = DblFilterWorkWavelen[iIndex];
            return 1;
        }

        /// <summary>
        /// 函数目的：获得指定光栅的最大有效波长
        /// 接口参数：
        ///       (1)sGrating:                                光栅号
        ///       (2)dMaxEffiWaveLen:                          波长
        /// 返回值：1（成功），-1（失败）
        /// 操作：
        ///       (1)设置校准参数：
        ///          参数一：用正弦公式计算需要输入光栅零点波长、光栅总步数、光栅各区零点
        ///          参数二：用二次方程计算需要输入光栅零点、光栅修正系数
        ///       (2)自动判断：程序将根据读出的光谱仪参数自动判断采用哪种计算公式
        /// </summary>
        public short GetMaxEffiWaveLen(short sGrating, ref double dMaxEffiWaveLen)
        {
            // Like the filter getter, this returns a cached per-grating value after the connection
            // check, without talking to the device.
            if (!BlnConnectStatus)
            {
                if (ShrLanguage == 0)
                    MessageBox.Show("光谱仪未连接，请连接后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show("The spectrometer is not connected, please try again after connecting!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return -1;
            }
            if (sGrating < 1 || sGrating > ShrGratingCount)
            {
                if (ShrLanguage == 0)
                    MessageBox.Show("光栅号错误，正确范围是（1~" + ShrGratingCount.ToString() + "）！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show("Grating number error, the correct range is (1`" + ShrGratingCount.ToString() + ").", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return -1;
            }

            // Grating numbers are 1-based here, as in WaveLenToStep, so grating 1 reads
            // DblMaxEffiWaveLen[0].
            dMaxEffiWaveLen = DblMaxEffiWaveLen[sGrating - 1];
            return 1;
        }

        /// <summary>
        /// 函数目的：光谱仪到到指定波长
        /// 接口参数：
        ///       (1)dWaveLen:         波长
        /// 返回值：1（成功），-1（失败）
        /// </summary>
        public short RunToWaveLen(double dWaveLen)
        {
            // NextOpr is 1 until the step count is known, 2 during the move command, and 3 to 5
            // for the three refreshes. The catch picks its message from this value.
            int NextOpr = 1;

            try
            {
                long lStep = 0;

                if (!BlnConnectStatus)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("光谱仪未连接，请连接后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("The spectrometer is not connected, please try again after connecting!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return -1;
                }
                // Unlike RunToZero, a busy spectrometer makes this return -1 without a message.
                // The check comes before RunningLimit(false), so the controls are not touched.
                if (BlnBusy == true)
                    return -1;

                // RunningLimit is switched off for the duration of the move and switched back on
                // once all refreshes have completed, or in the catch block.
                RunningLimit(false);

                //▲计算波长所对应的脉冲数
                if (WaveLenToStep(ShrCurrGrating, dWaveLen, ref lStep) == -1)
                {
                    // WaveLenToStep catches its own exceptions and returns -1, so a conversion
                    // failure arrives here rather than in the catch. The controls must be
                    // re-enabled here because RunningLimit(false) has already run.
                    RunningLimit(true);
                    return -1;
                }

                //▲运动到指定位置
                NextOpr = NextOpr + 1;
                // The move uses read type 2 and the StrReceiverBigData buffer, while the other
                // commands in this file use read type 1 and StrReceiver. Both are reset before the
                // command goes out.
                ShrReadType = 2;
                StrReceiverBigData = "";
                BlnBusy = true;
                // Example: a count of 350, computed for ShrCurrGrating, goes out as B350 followed
                // by a carriage return.
                SendCommand("B" + lStep.ToString() + "\r");
                // This wait uses a far larger argument than the 1500 used after the setting
                // commands, and BlnBusy stays true for its whole length.
                ISWDelay(100000000);
                BlnBusy = false;

                //▲刷新光栅当前光栅
                NextOpr = NextOpr + 1;
                // The refreshes run in a fixed order, grating before wavelength. Each is preceded
                // by its own NextOpr increment, so a failure in either one is named separately.
                GetGratingCurrentGrating();

                //▲刷新光栅当前波长 
                NextOpr = NextOpr + 1;
                GetGratingCurrentWaveLen();

                //▲刷新双出口电动转换器的当前位置
                NextOpr = NextOpr + 1;
                // The double-exit state is read only when the enable checkbox is ticked and
                // ShrDoubleOutType is 1. Otherwise NextOpr still reaches 5 but nothing is read.
                if (ChkDoubleOutEnable.Checked == true && ShrDoubleOutType ==1)
                {
                    GetDoubleOutStatus();
                }

                // Controls are unlocked only after all the refreshes. RunToZero instead unlocks
                // them before its refreshes.
                RunningLimit(true);

                return 1;
            }
            catch (Exception ex)
            {
                // The catch clears BlnBusy and unlocks the controls, so a failure does not leave
                // every later command refused as busy.
                this.BlnBusy = false;
                RunningLimit(true);

                // Because WaveLenToStep reports its own exceptions, stage 1 here covers only
                // failures around that call, such as in RunningLimit or the connection message.
                if (NextOpr == 1)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("函数RunToWaveLen中“波长转步数”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("An error occurred in the function RunToWaveLen, \"wavelength to steps\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (NextOpr == 2)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("函数RunToWaveLen中“移动到指定位置”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("An error occurred in the function RunToWaveLen, \"move to the specified location\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (NextOpr == 3)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("函数RunToWaveLen中“刷新当前光栅号”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("An error occurred in the function RunToWaveLen, \"refresh current grating\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (NextOpr == 4)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("函数RunToWaveLen中“刷新当前波长”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("An error occurred in the function RunToWaveLen, \"refresh current wavelength\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (NextOpr == 5)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("函数RunToWaveLen中“刷新双出口状态”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("An error occurred in the function RunToWaveLen, \"refresh double exit state\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                return -1;
            }
        }

        /// <summary>
        /// 函数目的：光谱仪到零级
        /// 接口参数：无
        /// 返回值：1（执行成功），-1（执行失败）
        /// </summary>
        public short RunToZero()
        {
            // Stage 1 covers the home command and everything before it, stage 2 the grating
            // refresh, and stage 3 the wavelength refresh.
            int NextOpr = 1;

            try
            {
                if (!BlnConnectStatus)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("光谱仪未连接，请连接后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("The spectrometer is not connected, please try again after connecting!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return -1;
                }
                // A busy spectrometer is reported with a message here, unlike in RunToWaveLen.
                if(this.BlnBusy)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("光谱仪忙碌中，请等待！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("The spectrometer is busy, please wait!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return -1;
                }

                RunningLimit(false);
                // The labels are blanked and set to Waiting... before the long wait, so the old
                // grating and wavelength are not shown while the H command runs.
                this.LblCurrGrating.Text = "";
                this.LblCurrWaveLen.Text = "Waiting...";

                //光谱仪重新定位指令
                this.BlnCanntStopRun = true;    //不允许执行停止命令
                // BlnCanntStopRun is raised just before BlnBusy, so StopRun, which needs BlnBusy,
                // finds the no-stop flag already set. Both flags are cleared on the normal path
                // and in the catch.
                this.BlnBusy = true;
                this.ShrReadType = 1;
                this.StrReceiver = "";
                // StrReceiver is emptied and read type 1 is set before the H command, the same
                // preparation used for the short commands in this file.
                SendCommand("H\r");
                ISWDelay(100000000);
                this.BlnBusy = false;

                this.BlnCanntStopRun = false;    //允许执行停止命令
                // Controls are unlocked here, before the refreshes, so a refresh failure finds
                // them already enabled when the catch runs.
                RunningLimit(true);

                //刷新光栅当前光栅
                NextOpr = NextOpr + 1;
                GetGratingCurrentGrating();

                //刷新光栅当前波长 
                NextOpr = NextOpr + 1;
                GetGratingCurrentWaveLen();

                return 1;
            }
            catch (Exception)
            {
                // The catch clears BlnCanntStopRun as well, so a failed homing does not leave
                // later stop commands refused.
                this.BlnBusy = false;
                this.BlnCanntStopRun = false;
                RunningLimit(true);

                if (NextOpr == 1)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("函数RunToZero中“光谱仪重新定位”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("An error occurred in the function RunToZero, \"spectrometer repositioning\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (NextOpr == 2)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("函数RunToZero中“刷新当前光栅号”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("An error occurred in the function RunToZero, \"refresh current grating\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (NextOpr == 3)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("函数RunToZero中“刷新当前波长”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("An error occurred in the function RunToZero, \"refresh current wavelength\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                return -1;
            }
        }

        /// <summary>
        /// 函数目的：停止光栅移动
        /// 接口参数：无
        /// 返回值：1（发送成功），-1（发送失败）
        /// </summary>
        public short StopRun()
        {
            try
            {
                if (!BlnConnectStatus)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("光谱仪未连接，请连接后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("The spectrometer is not connected, please try again after connecting!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return -1;
                }
                // With BlnBusy false there is no running command to stop, so this returns -1
                // without a message. A stop is sent only while another command holds the busy
                // flag.
                if (!BlnBusy)
                    return -1;

                // RunToZero sets BlnCanntStopRun for the length of its H command, so a stop during
                // repositioning is refused with a message.
                if (BlnCanntStopRun)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("在光谱仪重新定位以及切换光栅的过程中，不允许执行停止命令！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("The stop command is not allowed when the spectrometer is repositioned and the grating is switched!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return -1;
                }

                //光谱仪停止命令
                this.BlnBusy = true;
                this.ShrReadType = 1;
                this.StrReceiver = "";
                // The stop command is an asterisk and a carriage return, followed by a 1500 wait.
                // BlnBusy is cleared afterwards, so it is false when StopRun returns even though
                // it was true on entry.
                SendCommand("*\r");
                ISWDelay(1500);
                this.BlnBusy = false;
                // BlnStopCommand is set only on this success path, after the command has been
                // sent. The catch leaves it as it was.
                this.BlnStopCommand = true;   //停止命令

                return 1;

            }
            catch (Exception)
            {
                // BlnBusy also ends false on this path, although it was true on entry.
                this.BlnBusy = false;

                if (ShrLanguage == 0)
                    MessageBox.Show("函数StopRun中“停止光栅移动”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show("An error occurred in the function StopRun, \"stop grating movement\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return -1;
            }
        }

        /// <summary>
        /// 函数目的：设置是否启用电动双出口，XY4光谱仪无此功能
        /// 接口参数：
        ///       (1)iEnable:                              是否启用，其值为“true”（启用），“false”（不启用）
        /// 返回值：1（成功），-1（失败）
        /// 操作：
        ///       (1)软件界面特点：
        ///          ①设置完此函数后，双出口的转换命令会交由P7ISWSetup.exe和本控件的SetDoubleOutSwitchStatus函数一起控制
        ///          ②设置> >电动双出口进行界面设置
        ///       (2)注意：SetDoubleOutSwitchStatus函数的详细用法请参见其操作
        /// </summary>
        public short SetDoubleOutEnable(short iEnable)
        {
            int NextOpr = 1;

            try
            {
                // The double-exit type is checked first, so on other instrument types this returns
                // -1 without a message, even when disconnected or busy.
                if (this.ShrDoubleOutType != 1)
                    return -1;

                if (!BlnConnectStatus)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("光谱仪未连接，请连接后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("The spectrometer is not connected, please try again after connecting!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return -1;
                }
                if(this.BlnBusy)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("光谱仪忙碌中，请等待！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("The spectrometer is busy, please wait!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return -1;
                }

                this.BlnBusy = true;
                this.ShrReadType = 1;
                this.StrReceiver = "";
                // The short is appended as decimal text: iEnable 1 sends D1 and 0 sends D0, each
                // followed by a carriage return.
                SendCommand("D" + iEnable + "\r");
                ISWDelay(1500);
                this.BlnBusy = false;

                NextOpr = NextOpr + 1;
                // After the enable command the exit status is read again. This method never locks
                // the controls with RunningLimit.
                GetDoubleOutStatus();
                return 1;

            }
            catch (Exception)
            {
                this.BlnBusy = false;

                // Stage 1 is the enable command and stage 2 the status refresh.
                if (NextOpr == 1)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("函数SetDoubleOutEnable中“设置是否启用电动双出口”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("An error occurred in the function SetDoubleOutEnable, \"set whether to enable electric double exit\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (NextOpr == 2)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("函数SetDoubleOutEnable中“刷新是否启用电动双出口”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("An error occurred in the function SetDoubleOutEnable, \"refresh whether to enable electric dual outlet\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                return -1;
            }
        }

        /// <summary>
        /// 函数目的：设置当前出口，如果不启用双出口，将无此功能
        /// 接口参数：
        ///       (1)iOut:                                 出口号，其值为1（出口1），2（出口2），3（出口3）
        /// 返回值：1（成功），-1（失败）
        /// 操作：软件界面特点：
        ///       ①设置工具条：工具>>电动双出口>>控制>>当前出口
        ///          ★设置>>电动双出口>>相对位置是设置双出口的当前出口所对应的相对位置
        ///       ②如果出口3的波长不在出口1和2的波长之间，则不用设置
        ///       ③状态中的双出口状态、当前出口、当前位置变化情况
        /// </summary>
        public short SetDoubleOutCurrentOut(short iOut)
        {
            int NextOpr = 1;

            try
            {
                if (!BlnConnectStatus)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("光谱仪未连接，请连接后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("The spectrometer is not connected, please try again after connecting!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return -1;
                }
                if (BlnBusy)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("光谱仪忙碌中，请等待！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("The spectrometer is busy, please wait!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return -1;
                }
                // Here the type check comes after the connection and busy checks, so a
                // disconnected or busy instrument is reported with a message before the type is
                // looked at.
                if (this.ShrDoubleOutType != 1)
                    return -1;

                RunningLimit(false);
                // A new FrmWait is created only when frmWaitShow is false. Otherwise the existing
                // frmWait instance is reused for the text and the Show call below.
                if (!frmWaitShow)
                    frmWait = new FrmWait(this);

                //"双出口正在切换出口，请稍等......"
                if (ShrLanguage == 0)
                    frmWait.LblInfo.Text = "双出口正在切换出口，请稍等......";
                else
                    frmWait.LblInfo.Text = "The double exit is switching the exit, please wait a moment...";

                frmWait.Show();

                //设置输出开关
                NextOpr = NextOpr + 1;
                this.BlnBusy = true;
                this.ShrReadType = 1;
                this.StrReceiver = "";
                // Example: iOut 2 sends w2 and a carriage return. The wait form stays up for the
                // whole ISWDelay and is closed before the controls are unlocked.
                SendCommand("w" + iOut + "\r");
                ISWDelay(10000000);
                this.BlnBusy = false;
                frmWait.Close();

                RunningLimit(true);

                //获得双出口步数 
                NextOpr = NextOpr + 1;
                // GetDoubleOutSwitchStatus, GetDoubleOutStatus and GetDoubleOutCurrStep run in
                // this order after the controls are unlocked, each with its own stage number for
                // the catch.
                GetDoubleOutSwitchStatus(); //获得双出口步数 

                //获得双出口出口状态
                NextOpr = NextOpr + 1;
                GetDoubleOutStatus();   //获得双出口出口状态

                //刷新双出口电动转换器当前位置
                NextOpr = NextOpr + 1;
                GetDoubleOutCurrStep();

                return 1;

            }
            catch (Exception)
            {
                this.BlnBusy = false;
                // In the catch, the wait form is closed only when frmWaitShow is set. The controls
                // are unlocked either way.
                if (frmWaitShow)
                    frmWait.Close();
                RunningLimit(true);

                if (NextOpr == 1)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("函数SetDoubleOutCurrentOut中“设置当前出口”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("An error occurred in the function SetDoubleOutCurrentOut, \"setting the current exit\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }                    
                else if (NextOpr == 2)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("函数SetDoubleOutCurrentOut中“刷新双出口切换状态”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("An error occurred in the function SetDoubleOutCurrentOut, \"refresh double exit switch state\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (NextOpr == 3)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("函数SetDoubleOutCurrentOut中“刷新双出口状态”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("An error occurred in the function SetDoubleOutCurrentOut, \"refresh double exit state\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (NextOpr == 4)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("函数SetDoubleOutCurrentOut中“刷新双出口当前位置”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("An error occurred in the function SetDoubleOutCurrentOut, \"refresh double exit current position\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                return -1;
            }
        }

        /// <summary>
        /// 函数目的：设置参数是否可用，如果可用则“设置功能”可以操作，否则值可以看不能做任何修改
        /// 接口参数：
        ///       (1)iEnabled:                           是否可用，其值为“true”（可用），“false”（不可用）
        /// 返回值：无
        /// 操作：
        ///       (1)校准可用：可以对“光谱仪参数”设置
        ///       (2)使用者参数：可以对“波长范围”、“二次方程”、“扫描速度”设置
        /// </summary>
        public void SetParaEnable(bool iEnabled)
        {
            int i;

            // BlnCalibration stores the flag. The rest of the method only sets Enabled on controls
            // and sends nothing to the instrument.
            this.BlnCalibration = iEnabled;

            //光谱仪参数
            GrpSpecParam0.Enabled = iEnabled;

            //光栅参数
            for (i = 0; i < ShrGratingCount; i++)
            {
                // Gratings that exist follow the flag. Absent ones stay disabled.
                if (BlnGratingExist[i] == true)
                    GrpGratingParam[i].Enabled = iEnabled;
                else
                    GrpGratingParam[i].Enabled = false;
            }
            // The grating OK button follows the flag even when no grating exists.
            BtnGratingParaOk.Enabled = iEnabled;

            //滤光片位置参数
            GrpFilterPosiPara.Enabled = iEnabled;
            // The filter OK button stays enabled while either filter group is enabled.
            // GrpFilterWorkWavelen is not changed here, so its current state decides the button
            // when the flag is false.
            if (GrpFilterPosiPara.Enabled == true || GrpFilterWorkWavelen.Enabled == true)
                BtnFilterOk.Enabled = true;
            else
                BtnFilterOk.Enabled = false;
            // Of the eight start-step boxes, only the first CboFilterCount.Text of them follow the
            // flag. Example: with the combo showing 3, boxes 0 to 2 follow it and 3 to 7 are
            // disabled. Text that is not a number makes Convert.ToInt16 throw, and this method has
            // no catch.
            for (i = 0; i < 8; i++)
            {
                if (i < Convert.ToInt16(CboFilterCount.Text))
                    TxtFilterStartStep[i].Enabled = iEnabled;
                else
                    TxtFilterStartStep[i].Enabled = false;
            }

            //电动双出口参数
            if (ShrDoubleOutType == 1)
            {
                // The double-exit groups follow the flag only for ShrDoubleOutType 1. On any other
                // type both stay disabled whatever the flag is.
                GrpDoubleOutPara1.Enabled = iEnabled;
                GrpDoubleOutPara2.Enabled = iEnabled;
            }
            else
            {
                GrpDoubleOutPara1.Enabled = false;
                GrpDoubleOutPara2.Enabled = false;
            }
        }

        /// <summary>
        /// 函数目的：设置出口自动转换状态（仅用于带双出口功能的光谱仪主机），XY-4及以前的光谱仪主机无此功能
        /// 接口参数：
        ///       (1)sStatus:                                   状态，其值为0（关闭），1（开启）
        /// 返回值：1（成功），-1（失败）
        /// 操作：设置>>电动双出口>>出口自动转换波长>>出口自动转换”
        /// </summary>
        public short SetDoubleOutSwitchStatus(short sStatus)
        {
            try
            {
                // There is no connection check in this method; it requires only a free busy flag
                // and ShrDoubleOutType 1.
                if (this.BlnBusy)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("光谱仪忙碌中，请等待！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("The spectrometer is busy, please wait!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return -1;
                }
                if (this.ShrDoubleOutType != 1)
                    return -1;

                this.ShrReadType = 1;
                this.StrReceiver = "";
                this.BlnBusy = true;
                // Example: sStatus 1 sends C1 and a carriage return, and 0 sends C0.
                SendCommand("C" + sStatus + "\r");
                ISWDelay(1500);
                this.BlnBusy = false;

                // Only an exact reply of OK followed by a carriage return updates the checkbox and
                // ShrDoubleOutSwitchStatus. Convert.ToBoolean maps any nonzero sStatus to true.
                // The method returns 1 whether or not the reply matched.
                if (this.StrReceiver == "OK\r")
                {
                    // BlnNotUse is raised only around the checkbox and status assignments and is
                    // lowered again before the block ends.
                    this.BlnNotUse = true;
                    this.ChkDoubleOutSwitchStatus.Checked = Convert.ToBoolean(sStatus);
                    this.ShrDoubleOutSwitchStatus = sStatus;
                    this.BlnNotUse = false;
                }

                return 1;

            }
            catch (Exception)
            {
                this.BlnBusy = false;

                if (ShrLanguage == 0)
                    MessageBox.Show("函数SetDoubleOutSwitchStatus中“设置出口自动转换状态”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show("An error occurred in the function BtnDoubleOutSwitchWaveLenSet_Click, \"set the exit to automatically transition state\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return -1;
            }
        }

        /// <summary>
        /// 函数目的：设置双出口自动切换波长，如果出口3的波长不在出口1和2的波长之间或全部不启用出口3自动切换，则此函数无效
        /// 接口参数：
        ///       (1)dWaveLen:                              自动切换波长
        /// 返回值：1（成功），-1（失败）
        /// 操作：
        ///        (1)设置工具条：设置>>电动双出口>>出口自动转换波长
        /// </summary>
        public short SetDoubleOutSwitchWaveLen(double dWaveLen)
        {
            // Stage 1 is the S command, stage 2 the per-grating step lines, stage 3 the E01 end
            // command, and stage 4 the parameter refresh.
            int NextOpr = 1;
            string s;
            Int64 lStep=0;

            try
            {
                // Neither the connection nor the double-exit type is checked here; the busy flag
                // is the only gate.
                if (this.BlnBusy)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("光谱仪忙碌中，请等待！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("The spectrometer is busy, please wait!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return -1;
                }

                this.ShrReadType = 1;
                this.StrReceiver = "";
                // BlnBusy stays set from S through E01, so the methods that refuse when busy
                // cannot start between the opening and closing commands.
                this.BlnBusy = true;

                //E2:开始设置双出口参数
                SendCommand("S\r");
                ISWDelay(1500);

                //E3:设置双出口自动切换波长
                NextOpr = NextOpr + 1;
                s = "A";    
                // Gratings 1 to 3 are tried whatever ShrGratingCount is. Each existing grating
                // gets the step count for the same wavelength on that grating.
                for (short i = 1; i < 4; i++)
                {
                    if (BlnGratingExist[i - 1] == true)
                    {
                        // A -1 from WaveLenToStep, which may already have shown its own message,
                        // is turned into an exception so the catch reports stage 2.
                        if (WaveLenToStep(i, dWaveLen, ref lStep) == -1)
                            throw new Exception();
                        // The A prefix goes only on the first line sent, because s is emptied
                        // after each send. Example: steps 350 and 812 for gratings 1 and 2 send
                        // A350 and then 812, each with a carriage return. If grating 1 is absent,
                        // grating 2's line carries the A.
                        s = s + lStep + "\r";
                        this.StrReceiver = "";
                        SendCommand(s);
                        ISWDelay(1500);
                        s = "";
                    }
                }

                //E4:结束设置
                NextOpr = NextOpr + 1;
                this.StrReceiver = "";
                // E01 closes the sequence that S opened, and BlnBusy is cleared only after it.
                SendCommand("E01\r");
                ISWDelay(1500);
                this.BlnBusy = false; 

                //E5:刷新双出口参数
                NextOpr = NextOpr + 1;
                // The double-exit parameters are read again once BlnBusy has been cleared.
                GetDoubleOutPara();

                return 1;

            }
            catch (Exception)
            {
                // When a stage throws, BlnBusy is cleared and the remaining commands, including
                // E01, are not sent.
                this.BlnBusy = false;

                if (NextOpr == 1)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("函数SetDoubleOutSwitchWaveLen中“开始参数设置”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("An error occurred in the function SetDoubleOutSwitchWaveLen, \"start parameter setting\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (NextOpr == 2)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("函数SetDoubleOutSwitchWaveLen中“设置双出口自动切换波长”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("An error occurred in the function SetDoubleOutSwitchWaveLen, \"set double exit to automatically switch wavelength\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (NextOpr == 3)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("函数SetDoubleOutSwitchWaveLen中“结束设置”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("An error occurred in the function SetDoubleOutSwitchWaveLen, \"end set\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (NextOpr == 4)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("函数SetDoubleOutSwitchWaveLen中“刷新双出口参数”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("An error occurred in the function SetDoubleOutSwitchWaveLen, \"refresh double exit parameter\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                return -1;
            }
        }
    }
}
