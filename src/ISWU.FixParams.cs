#pragma warning disable 1591

namespace _FENRIREL
{
    #region usings
    
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    #endregion

    public partial class ISWU : UserControl
    {
        #region 用户界面事件

        /// <summary>
        /// Applies the double-exit switch wavelength only when connected and idle. Every refusal
        /// returns before anything is sent to the device.
        /// </summary>
        private void BtnDoubleOutSwitchWaveLenSet_Click(object sender, EventArgs e)
        {
            int Step = 1;
            try
            {
                if (BlnConnectStatus == false)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("光谱仪未连接，请连接后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        MessageBox.Show("The spectrometer is not connected, please try again after connecting!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (BlnBusy == true)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("光谱仪忙碌中，请等待！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        MessageBox.Show("The spectrometer is busy, please wait!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // On refusal, the box is reset to the last applied wavelength, formatted with
                    // at most two decimals, so 532.5 shows as "532.5" and 600 as "600".
                    NumDoubleOutSwitchWaveLen.Text = DblDoubleOutSwitchWaveLen.ToString("0.##");
                    return;
                }
                if (IsNumber(NumDoubleOutSwitchWaveLen.Value.ToString()) == false)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("双出口切换波长为空或非数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        MessageBox.Show("Double exit switching wavelength is empty or non-numeric!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    NumDoubleOutSwitchWaveLen.Text = DblDoubleOutSwitchWaveLen.ToString("0.##");
                    NumDoubleOutSwitchWaveLen.Focus();
                    return;
                }
                Step = 2;
                SetDoubleOutSwitchWaveLen(Convert.ToDouble(NumDoubleOutSwitchWaveLen.Text));
                if (ShrLanguage == 0)
                    MessageBox.Show("双出口切换波长设置成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("Double exit switch wavelength setting successful!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // The busy flag is cleared on any exception so one failure does not lock out later
                // commands.
                BlnBusy = false;
                switch (Step)
                {
                    case 1:
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数BtnDoubleOutSwitchWaveLenSet_Click中“参数判断”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show("An error occurred in the function BtnDoubleOutSwitchWaveLenSet_Click, \"parameter checking\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case 2:
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数BtnDoubleOutSwitchWaveLenSet_Click中“设置双出口切换波长”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show("An error occurred in the function BtnDoubleOutSwitchWaveLenSet_Click, \"set double exit switching wavelength\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                }
            }
        }

        /// <summary>
        /// Validates up to three grating rows, converts them to the device's integer units, writes
        /// each grating, and then reconnects. Step records the stage so the catch can name where an
        /// exception came from.
        /// </summary>
        private void BtnGratingParaOk_Click(object sender, EventArgs e)
        {
            int Step = 1;
            short ShrCount;
            // The arrays are fixed at three entries, which is the highest grating count this
            // handler can send.
            long[] ArrayEmendationLong = new long[3];
            long[] ArrayZeroStepLong = new long[3];
            int[] ArrayReticleCountInteger = new int[3];
            int[] ArrayBlazeWaveLenInteger = new int[3];
            try
            {
                if (BlnConnectStatus == false)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("光谱仪未连接，请连接后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        MessageBox.Show("The spectrometer is not connected, please try again after connecting!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (BlnBusy == true)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("光谱仪忙碌中，请等待！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        MessageBox.Show("The spectrometer is busy, please wait!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Grating parameters can be changed only while BlnCalibration is true, and only
                // after the user confirms the overwrite. Otherwise the click does nothing.
                if (BlnCalibration == true)
                {
                    DialogResult Result;
                    if (ShrLanguage == 0)
                        Result = MessageBox.Show("重新设置光栅参数将导致光谱仪原有参数的丢失，确定要进行修改吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                    else
                        Result = MessageBox.Show("Resetting the grating  parameters will result in the loss of the original parameters of the spectrometer. Are you sure to modify it?", "Prompt", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                    if (Result == DialogResult.Yes)
                    {
                        //参数判断
                        for (ShrCount = 0; ShrCount < ShrGratingCount; ShrCount++)
                        {
                            if (IsNumber(CboZeroStep[ShrCount].Text) == false)
                            {
                                if (ShrLanguage == 0)
                                    MessageBox.Show((ShrCount + 1).ToString() + "号光栅的零级位置为空或非数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                else
                                    MessageBox.Show("The zero-order position of no." + (ShrCount + 1).ToString() + " grating is empty or non-numeric!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                CboZeroStep[ShrCount].Focus();
                                return;
                            }
                            else if (CboZeroStep[ShrCount].Text.IndexOf(".") != -1)
                            {
                                if (ShrLanguage == 0)
                                    MessageBox.Show((ShrCount + 1).ToString() + "号光栅的零级位置不能包含小数点！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                else
                                    MessageBox.Show("The zero position of grating no." + (ShrCount + 1).ToString() + " cannot contain a decimal point!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                CboZeroStep[ShrCount].Focus();
                                return;
                            }
                            if (IsNumber(CboEmendation[ShrCount].Text) == false)
                            {
                                if (ShrLanguage == 0)
                                    MessageBox.Show((ShrCount + 1).ToString() + "号光栅的校正系数为空或非数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                else
                                    MessageBox.Show("No. " + (ShrCount + 1).ToString() + " grating calibration coefficient is empty or non-numeric!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                CboEmendation[ShrCount].Focus();
                                return;
                            }
                            if (IsNumber(CboReticleCount[ShrCount].Text) == false)
                            {
                                if (ShrLanguage == 0)
                                    MessageBox.Show((ShrCount + 1).ToString() + "号光栅的刻线数为空或非数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                else
                                    MessageBox.Show("No. " + (ShrCount + 1).ToString() + " grating is empty or non-numeric!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                CboReticleCount[ShrCount].Focus();
                                return;
                            }
                            else if (CboReticleCount[ShrCount].Text.IndexOf(".") != -1)
                            {
                                if (ShrLanguage == 0)
                                    MessageBox.Show((ShrCount + 1).ToString() + "号光栅的刻线数不能包含小数点！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                else
                                    MessageBox.Show("The number of notches of no." + (ShrCount + 1).ToString() + " grating cannot contain a decimal point!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                CboReticleCount[ShrCount].Focus();
                                return;
                            }
                            if (IsNumber(CboBlazeWaveLen[ShrCount].Text) == false)
                            {
                                if (ShrLanguage == 0)
                                    MessageBox.Show((ShrCount + 1).ToString() + "号光栅的闪耀波长为空或非数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                else
                                    MessageBox.Show("No. " + (ShrCount + 1).ToString() + " grating wavelength is empty or non - numeric!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                CboBlazeWaveLen[ShrCount].Focus();
                                return;
                            }
                            else if (CboBlazeWaveLen[ShrCount].Text.IndexOf(".") != -1)
                            {
                                if (ShrLanguage == 0)
                                    MessageBox.Show((ShrCount + 1).ToString() + "号光栅的闪耀波长不能包含小数点！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                else
                                    MessageBox.Show("No. " + (ShrCount + 1).ToString() + " grating flash wavelength can contain decimal point!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                CboBlazeWaveLen[ShrCount].Focus();
                                return;
                            }
                        }
                        // Only slots below the count in CboGratingCount are filled. The arrays
                        // hold three entries, so higher slots stay 0 and are never sent. A
                        // non-numeric count throws here and is reported as the data-check stage.
                        for (ShrCount = 0; ShrCount < 3; ShrCount++)
                        {
                            if (ShrCount < Convert.ToInt16(CboGratingCount.Text))
                            {
                                // Coefficients are sent as whole numbers. Gratings with 150 or
                                // more lines per unit are scaled by 1000 and coarser ones by 100,
                                // so 1.25 becomes 1250 or 125. Convert.ToInt64 rounds to the
                                // nearest integer with ties to even, so digits past the scaled
                                // precision are lost.
                                if (Convert.ToInt64(CboReticleCount[ShrCount].Text) >= 150)
                                    ArrayEmendationLong[ShrCount] = Convert.ToInt64(1000 * Convert.ToDouble(CboEmendation[ShrCount].Text));
                                else
                                    ArrayEmendationLong[ShrCount] = Convert.ToInt64(100 * Convert.ToDouble(CboEmendation[ShrCount].Text));
                                ArrayZeroStepLong[ShrCount] = Convert.ToInt64(CboZeroStep[ShrCount].Text);
                                ArrayReticleCountInteger[ShrCount] = Convert.ToInt32(CboReticleCount[ShrCount].Text);
                                ArrayBlazeWaveLenInteger[ShrCount] = Convert.ToInt32(CboBlazeWaveLen[ShrCount].Text);
                            }
                        }

                        //设置光栅切换参数
                        Step = 2;
                        // RunningLimit(false) is paired with RunningLimit(true) on both the early
                        // return and the normal path below.
                        RunningLimit(false);
                        // Gratings are written one at a time. If one fails, the gratings before it
                        // stay written on the device and the rest are not sent.
                        for (ShrCount = 0; ShrCount < 3; ShrCount++)
                        {
                            if (ShrCount < Convert.ToInt16(CboGratingCount.Text))
                            {
                                // A failed grating has shown its own message; nothing more is sent.
                                if (SetSpecGratingFixParam(ShrCount, ArrayZeroStepLong[ShrCount], ArrayEmendationLong[ShrCount], ArrayReticleCountInteger[ShrCount], ArrayBlazeWaveLenInteger[ShrCount]) == -1)
                                {
                                    RunningLimit(true);
                                    return;
                                }
                            }
                        }
                        RunningLimit(true);
                        Step = 3;
                        // After all gratings are written, the port is closed and reopened on
                        // ShrPort. An exception here is reported as the reconnect stage.
                        ClosePort();
                        ConnectPort(ShrPort);
                        if (ShrLanguage == 0)
                            MessageBox.Show("光栅参数设置成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show("Grating parameters set successfully!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                // BlnBusy is cleared here because an exception can leave it set by the grating
                // write.
                BlnBusy = false;
                switch (Step)
                {
                    case 1:
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数BtnGratingParaOk_Click中“数据判断”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show("An error occurred in the function BtnGratingParaOk_Click, \"data check\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case 2:
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数BtnGratingParaOk_Click中“设置光栅切换参数”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show("An error occurred in the function BtnGratingParaOk_Click, \"set the grating switch parameter\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case 3:
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数BtnGratingParaOk_Click中“重新连接光谱仪”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show("An error occurred in the function BtnGratingParaOk_Click, \"reconnect the spectrometer\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                }
            }
        }
        #endregion

        #region 私有函数

        //生产环境参数设置
        private short SetSpecFixParam(string sSpecNo, int iGratingCount, long lTotalStep, string sSpecType, int iDoubleOutType)
        {
            int Step = 1;
            try
            {
                //发送开始参数设置命令
                ShrReadType = 1;
                // The receive buffer is cleared before each command so text from the previous
                // exchange is not left in it.
                StrReceiver = "";
                // Holding BlnBusy for the whole exchange makes the handlers that check it refuse
                // to start while the sequence is running.
                BlnBusy = true;
                SendCommand("S\r");
                // Every command is followed by a fixed 1500 ms wait instead of a read of the
                // reply. The whole exchange is 4 commands, then 5 per grating, then 3 more. For 3
                // gratings that is 22 commands, or about 33 s with the UI thread blocked.
                ISWDelay(1500);

                //建立新的仪器参数
                Step = 2;
                StrReceiver = "";
                SendCommand("N" + sSpecNo + "\r");
                ISWDelay(1500);

                //设置光栅数
                Step = 3;
                StrReceiver = "";
                SendCommand(iGratingCount + "\r");
                ISWDelay(1500);

                //设置总步数
                Step = 4;
                StrReceiver = "";
                SendCommand(lTotalStep + "\r");
                ISWDelay(1500);

                //新建默认的光栅参数
                Step = 5;
                // The loop runs iGratingCount times. When the count is zero or negative no grating
                // block is sent, and the division below is never reached.
                for (int ShrCount = 0; ShrCount <= (iGratingCount - 1); ShrCount++)
                {
                    StrReceiver = "";
                    SendCommand("T0" + (ShrCount + 1) + "\r");
                    ISWDelay(1500);

                    StrReceiver = "";
                    // Default zero positions spread the gratings evenly over the total travel. The
                    // multiply comes before the long division, so with 300000 steps and 3 gratings
                    // the positions are 0, 100000 and 200000. With 100000 steps and 3 gratings,
                    // 100000 * 1 / 3 truncates to 33333.
                    SendCommand(lTotalStep * ShrCount / iGratingCount + "\r");
                    ISWDelay(1500);

                    StrReceiver = "";
                    // The default coefficient doubles with each grating: 1666667, 3333333 and
                    // 6666666 for the first three, after Convert.ToInt64 rounds.
                    SendCommand(Convert.ToInt64(1666666.6 * Math.Pow(2, ShrCount)) + "\r");
                    ISWDelay(1500);

                    StrReceiver = "";
                    // The default line count halves with each grating: 1200, 600, 300. The int
                    // conversion rounds any fraction this would give.
                    SendCommand(Convert.ToInt32(1200 / Math.Pow(2, ShrCount)) + "\r");
                    ISWDelay(1500);

                    StrReceiver = "";
                    // Every default grating gets the same blaze value of 750.
                    SendCommand(750 + "\r");
                    ISWDelay(1500);
                }

                //退出参数设置
                Step = 6;
                // E01 closes parameter entry. The spectrometer type and exit type are sent after
                // it, outside that block.
                StrReceiver = "";
                SendCommand("E01\r");
                ISWDelay(1500);

                //设置光谱仪类型
                Step = 7;

                Step = 8;

                StrReceiver = "";
                SendCommand("~" + sSpecType + "\r");
                ISWDelay(1500);
                //设置出口类型
                Step = 9;
                StrReceiver = "";
                SendCommand(iDoubleOutType + "\r");
                ISWDelay(1500);

                BlnBusy = false;
              
                return 1;
            }
            catch (Exception ex)
            {
                BlnBusy = false;
                switch (Step)
                {
                    case 1:
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数SetSpecFixParam中“开始参数设置”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show("An error occurred in the function SetSpecFixParam, \"start parameter setting\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case 2:
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数SetSpecFixParam中“建立新的仪器参数”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show("An error occurred in the function SetSpecFixParam, \"create new instrument parameters\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case 3:
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数SetSpecFixParam中“设置光栅数”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show("An error occurred in the function SetSpecFixParam, \"set the number of grating\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case 4:
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数SetSpecFixParam中“设置总步数”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show("An error occurred in the function SetSpecFixParam, \"Set the total number of steps\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case 5:
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数SetSpecFixParam中“新建默认的光栅参数”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show("An error occurred in the function SetSpecFixParam, \"Create the default grating parameter\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case 6:
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数SetSpecFixParam中“退出参数设置”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show("An error occurred in the function SetSpecFixParam, \"exit parameter setting\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case 7:
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数SetSpecFixParam中“设置光谱仪类型”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show("An error occurred in the function SetSpecFixParam, \"set the spectrometer type\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case 8:
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数SetSpecFixParam中“设置出口类型”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show("An error occurred in the function SetSpecFixParam, \"set exit type\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case 9:
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数SetSpecFixParam中“读取系统类型出错”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show("An error occurred in the function SetSpecFixParam, \"error reading system type\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case 10:
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数SetSpecFixParam中“读取系统参数出错”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show("An error occurred in the function SetSpecFixParam, \"error reading system parameters\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                }
                return -1;
            }
        }

        //设置光谱仪光栅参数
        private short SetSpecGratingFixParam(short sGrating, long lZeroPos, long lEmendation, int iReticleCount, int iBlazeWaveLen)
        {
            int Step = 1;
            try
            {
                // When busy, this returns -1 without touching BlnBusy, so the caller's loop stops
                // and any operation already running keeps its lock.
                if (BlnBusy == true)
                {
                    if (ShrLanguage == 0)
                        MessageBox.Show("光谱仪忙碌中，请等待！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        MessageBox.Show("The spectrometer is busy, please wait!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return -1;
                }

                ShrReadType = 1;
                StrReceiver = "";
                BlnBusy = true;
                SendCommand("S\r");
                ISWDelay(1500);

                //设置光谱仪光栅切换参数
                Step = 2;
                StrReceiver = "";
                SendCommand("T0" + (sGrating + 1) + "\r");
                ISWDelay(1500);

                Step = 3;
                StrReceiver = "";
                SendCommand(lZeroPos + "\r");
                ISWDelay(1500);
            
                Step = 4;
                StrReceiver = "";
                SendCommand(lEmendation + "\r");
                ISWDelay(1500);
            
                Step = 5;
                StrReceiver = "";
                SendCommand(iReticleCount + "\r");
                ISWDelay(1500);
            
                Step = 6;
                StrReceiver = "";
                SendCommand(iBlazeWaveLen + "\r");
                ISWDelay(1500);
            
                Step = 7;
                StrReceiver = "";
                SendCommand("E01\r");
                ISWDelay(1500);
                // Busy is released as soon as E01 is sent, so the four refresh calls below run
                // with BlnBusy false. If a refresh throws, the catch still returns -1 even though
                // the device has already stored the new values.
                BlnBusy = false;
               
                Step = 8;
                // The read-back refreshes the displayed parameters of the grating just written.
                GetSpecGratingFixParam(sGrating);
            
                Step = 9;
                GetGratingCurrentSpeed();
            
                Step = 10;
                GetGratingCurrentGrating();

                Step = 11;
                GetGratingCurrentWaveLen();
                return 1;
            }
            catch (Exception ex)
            {
                BlnBusy = false;
                switch (Step)
                {
                    case 1:
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数SetSpecGratingFixParam中“开始参数设置”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show("An error occurred in the function SetSpecGratingFixParam, \"start parameter setting\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case 2:
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数SetSpecGratingFixParam中“建立新的光栅组参数”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show("An error occurred in the function SetSpecGratingFixParam, \"create new grating group parameters\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case 3:
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数SetSpecGratingFixParam中“设置零级位置”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show("An error occurred in the function SetSpecGratingFixParam, \"set the level zero position\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case 4:
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数SetSpecGratingFixParam中“设置校正系数”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show("An error occurred in the function SetSpecGratingFixParam, \"set correction coefficient\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case 5:
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数SetSpecGratingFixParam中“设置刻线数”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show("An error occurred in the function SetSpecGratingFixParam, \"set the number of notches\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case 6:
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数SetSpecGratingFixParam中“设置闪耀波长”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show("An error occurred in the function SetSpecGratingFixParam, \"set the flashing wavelength\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case 7:
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数SetSpecGratingFixParam中“退出参数设置”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show("An error occurred in the function SetSpecGratingFixParam, \"exit parameter setting\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case 8:
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数SetSpecGratingFixParam中“刷新光栅参数”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show("An error occurred in the function SetSpecGratingFixParam, \"refresh grating parameter\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case 9:
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数SetSpecGratingFixParam中“刷新当前速度”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show("An error occurred in the function SetSpecGratingFixParam, \"refresh current speed\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case 10:
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数SetSpecGratingFixParam中“刷新当前光栅号”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show("An error occurred in the function SetSpecGratingFixParam, \"refresh current grating\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case 11:
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数SetSpecGratingFixParam中“刷新当前波长”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show("An error occurred in the function SetSpecGratingFixParam, \"refresh current wavelength\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                }
                return -1;
            }
        }

        /// <summary>
        /// The box is highlighted while it has focus, and the window color is restored on leave.
        /// </summary>
        private void NumAddOrSubValue_Enter(object sender, EventArgs e)
        {
            NumAddOrSubValue.BackColor = Color.LightCyan;
        }

        private void NumAddOrSubValue_Leave(object sender, EventArgs e)
        {
            NumAddOrSubValue.BackColor = SystemColors.Window;
        }
        #endregion
    }
}

#pragma warning restore 1591
