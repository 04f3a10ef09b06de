/*
 * Reads the spectrometer's settings and state over the serial link and shows them in the control's
 * widgets. QueryLines sends one command, waits through ISWDelay and splits whatever StrReceiver
 * then holds at carriage returns. ReadStatus wraps it for single-command reads and hands the lines
 * to a lambda that stores fields and updates controls while BlnNotUse is true, so change handlers
 * such as ChkDoubleOutEnable_CheckedChanged ignore those programmatic changes. BlnBusy is the
 * shared lock: a query refuses to start while it is set, and each catch here clears it. ReadParam
 * runs the reads in a fixed order after connection.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace _FENRIREL
{
    public partial class ISWU : UserControl
    {
        #region 数据判断
        /// <summary>
        /// 整个字符串是否为数值（允许正负号和小数点），空串或其他文字为false
        /// </summary>
        private bool IsNumber(string sText)
        {
            // Both signs, one optional decimal point and surrounding white space are accepted: "
            // -3.5 ", "+.5" and "12." match, while "", ".", "1e3" and "1,000" do not; null gives
            // false before the regex is called, since Regex.IsMatch throws on a null input.
            return sText != null && Regex.IsMatch(sText, @"^\s*[+-]?(\d+\.?\d*|\.\d+)\s*$");
        }
        #endregion

        #region 读取参数
        /// <summary>
        /// 联络上光谱仪后读取全部参数：系统参数、各光栅参数、光栅定位参数、滤光片参数、速度、当前光栅和波长，电动双出口的参数。
        /// 每个读取函数自己提示它的错误；其余异常交给ConnectPort，按连接失败处理
        /// </summary>
        private short ReadParam()
        {
            GetSpecFixParam();
            // Only the first ShrGratingCount slots are read; with ShrGratingCount 2, slots 0 and 1
            // go to GetSpecGratingFixParam and slot 2 is marked absent, which GetDoubleOutPara
            // relies on when it looks for the first grating present, so this loop must stay ahead
            // of the double-exit reads.
            for (short i = 0; i < 3; i++)
            {
                if (i < ShrGratingCount)
                {
                    GetSpecGratingFixParam(i);
                }
                else
                {
                    BlnGratingExist[i] = false;
                }
            }
            GetGratingSwitchParam();
            GetFilterFixParam();
            GetFilterUseParam();
            GetGratingCurrentSpeed();
            GetGratingCurrentGrating();
            GetGratingCurrentWaveLen();
            // The four double-exit reads run only when ShrDoubleOutType is 1; for any other value
            // their fields and controls keep whatever they held before.
            if (ShrDoubleOutType == 1)
            {
                GetDoubleOutStatus();
                GetDoubleOutSwitchStatus();
                GetDoubleOutCurrStep();
                GetDoubleOutPara();
            }
            // The readers' own results are discarded, so ReadParam returns 1 unless an exception
            // escapes one of them, and that exception then reaches the caller.
            return 1;
        }
        #endregion

        #region 状态查询
        /// <summary>
        /// 发送一条查询命令，等待以"OK\r"结束的回答，返回按回车分开的各行；忙碌或没有回答时返回null
        /// </summary>
        private string[] QueryLines(string sCommand)
        {
            // A second query while one is waiting is refused with a message rather than queued,
            // and the caller gets null just as for a missing reply.
            if (BlnBusy)
            {
                if (ShrLanguage == 0)
                    MessageBox.Show("光谱仪忙碌中，请等待！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show("The spectrometer is busy, please wait!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }
            BlnBusy = true;
            ShrReadType = 1;
            // Cleared before sending so that, after the wait, an empty StrReceiver means nothing
            // arrived for this command.
            StrReceiver = "";
            SendCommand(sCommand + "\r");
            // No check for the closing OK line is made here; the reply is whatever StrReceiver
            // holds when ISWDelay(1500) returns.
            ISWDelay(1500);
            // If SendCommand or ISWDelay throws, this line is skipped and BlnBusy stays true,
            // which is why the catch blocks of ReadStatus and GetDoubleOutPara clear it.
            BlnBusy = false;
            if (StrReceiver == "")
            {
                return null;
            }
            // For a reply of 5, CR, OK, CR this gives the three entries "5", "OK" and "", so the
            // value sits at index 0 with the OK and an empty entry after it.
            return StrReceiver.Split('\r');
        }

        /// <summary>
        /// 状态查询：发送命令，把回答交给apply赋值（赋值期间BlnNotUse为true，控件的事件不回发命令）
        /// </summary>
        private short ReadStatus(string sCommand, string sFunction, string sQueryCn, string sQueryEn, Action<string[]> apply)
        {
            // Step is 1 while the query runs and 2 once apply starts, so the catch can name the
            // phase that failed.
            int Step = 1;
            try
            {
                string[] StrLines = QueryLines(sCommand);
                if (StrLines == null)
                {
                    // No message is shown here: QueryLines has already reported a busy instrument,
                    // and a reply that never came is reported only through the -1.
                    return -1;
                }
                Step++;
                // Setting Checked or Text inside apply raises the controls' change events; with
                // BlnNotUse true, handlers such as ChkDoubleOutEnable_CheckedChanged return at
                // once instead of sending a command back to the instrument.
                BlnNotUse = true;
                apply(StrLines);
                BlnNotUse = false;
                return 1;
            }
            catch (Exception)
            {
                // Both flags are cleared so that a throw from QueryLines or apply leaves no later
                // query refused as busy and no later user change ignored.
                BlnBusy = false;
                BlnNotUse = false;
                if (Step == 1)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("函数" + sFunction + "中“" + sQueryCn + "”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("An error occurred in the function " + sFunction + ", \"" + sQueryEn + "\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("函数" + sFunction + "中“参数赋值”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("An error occurred in the function " + sFunction + ", \"parameter assignment\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                return -1;
            }
        }

        /// <summary>
        /// 查询当前速度等级（v），显示在CboSpeed
        /// </summary>
        private short GetGratingCurrentSpeed()
        {
            return ReadStatus("v", "GetGratingCurrentSpeed", "查询当前速度", "query the current speed", StrLines =>
            {
                // Conversion.Val takes the leading number of the line and gives 0 when there is
                // none, so a reply of "5" shows speed 5 and an unreadable line shows 0 instead of
                // throwing.
                ShrCurrSpeed = Convert.ToInt16(Conversion.Val(StrLines[0]));
                CboSpeed.Text = ShrCurrSpeed.ToString();
            });
        }

        /// <summary>
        /// 查询电动双出口是否启用和当前出口（d），手动、自动模式只在启用时可用
        /// </summary>
        private short GetDoubleOutStatus()
        {
            return ReadStatus("d", "GetDoubleOutStatus", "查询双出口状态", "query the double exit state", StrLines =>
            {
                // Reply lines are the enable flag, then the current exit; for 1 and 0 the box is
                // ticked and RadDoubleOutCurrOut[0] selected. A non-numeric line or an exit number
                // outside the radio array throws and is reported as a parameter-assignment error.
                ShrDoubleOutEnable = Convert.ToInt16(StrLines[0]);
                ShrDoubleOutCurrOut = Convert.ToInt16(StrLines[1]);
                ChkDoubleOutEnable.Checked = Convert.ToBoolean(ShrDoubleOutEnable);
                RadDoubleOutCurrOut[ShrDoubleOutCurrOut].Checked = true;
                // The manual and automatic groups and the switching box follow the ticked state
                // just set, so a disabled exit greys them out.
                GrpDoubleOutHand.Enabled = ChkDoubleOutEnable.Checked;
                GrpDoubleOutAuto.Enabled = ChkDoubleOutEnable.Checked;
                ChkDoubleOutSwitchStatus.Enabled = ChkDoubleOutEnable.Checked;
            });
        }

        /// <summary>
        /// 查询出口自动转换状态（c），切换波长只在自动转换时可设置
        /// </summary>
        private short GetDoubleOutSwitchStatus()
        {
            return ReadStatus("c", "GetDoubleOutSwitchStatus", "查询出口自动转换状态", "query the exit automatic switching state", StrLines =>
            {
                ShrDoubleOutSwitchStatus = Convert.ToInt16(StrLines[0]);
                ChkDoubleOutSwitchStatus.Checked = Convert.ToBoolean(ShrDoubleOutSwitchStatus);
                // The switching wavelength and its Set button are usable only while automatic
                // switching is on; a reply of 0 disables both.
                NumDoubleOutSwitchWaveLen.Enabled = ChkDoubleOutSwitchStatus.Checked;
                BtnDoubleOutSwitchWaveLenSet.Enabled = ChkDoubleOutSwitchStatus.Checked;
            });
        }

        /// <summary>
        /// 查询双出口反射镜的当前步数（m）
        /// </summary>
        private short GetDoubleOutCurrStep()
        {
            return ReadStatus("m", "GetDoubleOutCurrStep", "查询双出口当前位置", "query the double exit current position", StrLines =>
            {
                LngDoubleOutCurrStep = Convert.ToInt64(StrLines[0]);
                TxtDoubleOutCurrStep.Text = LngDoubleOutCurrStep.ToString();
            });
        }

        /// <summary>
        /// 查询双出口参数（Q、a、E）：1出口定位位置，各光栅的出口切换步数；切换波长由第一个安装的光栅换算
        /// </summary>
        private short GetDoubleOutPara()
        {
            // Step marks the phase for the error text: 1 during Q, 2 during the a query, 3 during
            // assignment, 4 during the closing E.
            int Step = 1;
            try
            {
                // Q starts and E ends the parameter query, as the error texts name them; if Q gets
                // no reply the method returns -1 without sending E.
                if (QueryLines("Q") == null)
                {
                    return -1;
                }
                Step++;
                string[] StrLines = QueryLines("a");
                Step++;
                // A missing reply to a is not treated as an error: the fields and controls keep
                // their old values and E is still sent.
                if (StrLines != null)
                {
                    Lng1OutStartStep = Convert.ToInt64(StrLines[0]);
                    TxtDoubleOut1OutStartStep.Text = Lng1OutStartStep.ToString();
                    short i = 0;
                    // Finds the first slot flagged present; with slot 0 absent and slot 1 present,
                    // i becomes 1 and grating number 2 is passed to StepToWaveLength together with
                    // the second reply line.
                    while (i < 3 && !BlnGratingExist[i])
                    {
                        i++;
                    }
                    // When no slot is flagged present, the second reply line is ignored and
                    // DblDoubleOutSwitchWaveLen keeps its previous value.
                    if (i < 3)
                    {
                        StepToWaveLength((short)(i + 1), Convert.ToInt64(StrLines[1]), ref DblDoubleOutSwitchWaveLen);
                        // NumericUpDown.Value throws when the wavelength lies outside the
                        // control's Minimum and Maximum; that is caught and reported as the
                        // assignment phase.
                        NumDoubleOutSwitchWaveLen.Value = Convert.ToDecimal(DblDoubleOutSwitchWaveLen);
                    }
                }
                Step++;
                // The reply to E is not checked; only an exception here counts as a failure.
                QueryLines("E");
                return 1;
            }
            catch (Exception)
            {
                // E is sent straight through SendCommand, bypassing QueryLines and its busy check,
                // so the query is ended whichever phase failed; BlnBusy is cleared first so later
                // queries are not refused.
                BlnBusy = false;
                ShrReadType = 1;
                StrReceiver = "";
                SendCommand("E\r");
                ISWDelay(1500);
                switch (Step)
                {
                    case 1:
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数GetDoubleOutPara中“开始参数查询”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        else
                            MessageBox.Show("An error occurred in the function GetDoubleOutPara, \"start parameter query\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case 2:
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数GetDoubleOutPara中“双出口参数查询”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        else
                            MessageBox.Show("An error occurred in the function GetDoubleOutPara, \"double exit parameter query\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case 3:
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数GetDoubleOutPara中“双出口参数赋值”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        else
                            MessageBox.Show("An error occurred in the function GetDoubleOutPara, \"double exit parameter assignment\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case 4:
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数GetDoubleOutPara中“结束查询”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        else
                            MessageBox.Show("An error occurred in the function GetDoubleOutPara, \"the end of the query\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                }
                return -1;
            }
        }
        #endregion

        #region 启用电动双出口
        private void ChkDoubleOutEnable_CheckedChanged(object sender, EventArgs e)
        {
            int intStep = 1;
            try
            {
                // Changes made by the status reads or by the revert below arrive with BlnNotUse
                // set and are ignored here.
                if (BlnNotUse == true)
                {
                    return;
                }
                if (!BlnConnectStatus)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("光谱仪未连接，请连接后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        MessageBox.Show("The spectrometer is not connected, please try again after connecting!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (BlnBusy)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("光谱仪忙碌中，请等待！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        MessageBox.Show("The spectrometer is busy, please wait!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The box is put back to the last value read from the instrument,
                    // ShrDoubleOutEnable; BlnNotUse keeps this change from re-entering the
                    // handler.
                    BlnNotUse = true;
                    ChkDoubleOutEnable.Checked = Convert.ToBoolean(ShrDoubleOutEnable);
                    BlnNotUse = false;
                    return;
                }
                // From here intStep is 2, so a throw from RunningLimit or SetDoubleOutEnable is
                // reported as the enable-setting step; a ticked box is sent as 1 and a cleared one
                // as 0.
                intStep = intStep + 1;
                RunningLimit(false);
                SetDoubleOutEnable(Convert.ToInt16(ChkDoubleOutEnable.Checked));
                RunningLimit(true);
            }
            catch (Exception)
            {
                BlnBusy = false;
                if (intStep == 1)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("函数ChkDoubleOutEnable_CheckedChanged中“判断或赋值”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        MessageBox.Show("An error occurred in the function ChkDoubleOutEnable_CheckedChanged, \"check or assign\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("函数ChkDoubleOutEnable_CheckedChanged中“设置是否启用电动双出口”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        MessageBox.Show("An error occurred in the function ChkDoubleOutEnable_CheckedChanged, \"set whether to enable electric double exit\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        #endregion
    }
}
