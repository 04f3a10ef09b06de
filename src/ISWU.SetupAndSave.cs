/*
 * Moves the spectrometer's setup between the device and text files, and sends single setting
 * commands over the serial link. Each device method turns the call away while BlnBusy is set, sets
 * the flag, sends text commands through SendCommand with ISWDelay waits between them, and clears
 * the flag on both the success and the catch paths. A local intStep counter records how far a
 * method got, so the catch block can show a message for that stage in Chinese when ShrLanguage is
 * 0 and in English otherwise. SaveAllParameter writes one "label:value" line per setting, and
 * LoadAllParameter reads those lines back in the same order before passing them to the setters,
 * including SetGratingSwitchParam and SetFilterStatus. SaveOldAllParameter writes a tab-separated
 * layout instead, with wavelengths already turned into step counts.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.IO.Ports;

namespace _FENRIREL
{
    public partial class ISWU : UserControl
    {

        #region SDK-IO
        /// <summary>
        /// 单出口通讯   “移动双出口到指定步数”函数
        /// </summary>       
        /// <param name="lStep">目的步数</param>        
        /// <returns>
        ///  1 - 成功
        /// -1 - 失败
        /// </returns>
        public short RunDoubleOutStep(long lStep)
        {
            // intStep is 1 while the move command is sent and 2 once the position read-back
            // starts, and the catch block picks its message from that value.
            int intStep = 1;
            try
            {
                // Refusing while the flag is set means a second command sequence from these
                // methods is turned away rather than mixed into one already running on the port.
                if (BlnBusy)
                {
                    //光谱仪忙碌中，请等待！                   
                    if (ShrLanguage == 0)
                        MessageBox.Show("光谱仪忙碌中，请等待！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("The spectrometer is busy, please wait!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return -1;
                }

                BlnBusy = true;             //设置光谱仪为忙碌状态 
                ShrReadType = 1;            //变量类型任意
                // StrReceiver is emptied before each command, so whatever arrives during the wait
                // that follows belongs to this command alone.
                StrReceiver = "";
                // The command is "W", the step count in decimal, then a carriage return; for
                // example, lStep 2500 sends "W2500\r".
                SendCommand("W" + lStep.ToString() + "\r");
                // The flag stays set for the whole of this wait, which is far longer than the 1500
                // passed after the setting commands below, and it is cleared only when the wait
                // ends.
                ISWDelay(10000000);
                BlnBusy = false;

                intStep++;
                // The read-back of the current position runs after the flag is cleared, and a
                // throw from it is reported as stage 2.
                GetDoubleOutCurrStep();
                return 1;
            }
            catch (Exception)
            {
                // Clearing the flag here keeps a failed move from leaving the control refusing
                // every later call as busy.
                BlnBusy = false;
                switch (intStep)
                {
                    case 1:
                        //函数RunDoubleOutStep中“移动双出口到指定步数”出现错误！
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数RunDoubleOutStep中“移动双出口到指定步数”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        else
                            MessageBox.Show("An error occurred in the function RunDoubleOutStep, \"move the double exit to the specified number of steps\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case 2:
                        //"函数RunDoubleOutStep中“刷新显示双出口当前位置”出现错误！
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数RunDoubleOutStep中“刷新显示双出口当前位置”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        else
                            MessageBox.Show("An error occurred in the function RunDoubleOutStep, \"displays the current position of double exits\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                }

                return -1;
            }
        }


        /// <summary>
        /// 光栅切换   光栅定位函数
        /// </summary>  
        /// <param name="sStartPosiMode">开机定位模式：0-从最小波长进入光谱仪；1-从上次关机进入光谱仪； 
        ///2-指定光栅定位模式;3-指定波长段光栅定位模式；4-指定波长光栅定位模式</param>
        /// <param name="dSwitchWaveLen">各光栅切换波长</param>
        /// <param name="sStartGratingID">开机定位模式为指定光栅定位模式时使用的光栅ID号</param>
        /// <param name="dStartWaveLen">开机定位模式为指定波长光栅定位模式时使用的光栅起始波长</param>        
        /// <returns>
        ///  1 - 成功
        /// -1 - 失败
        /// </returns>
        public short SetGratingSwitchParam(short sStartPosiMode, double[] dSwitchWaveLen, short sStartGratingID, double dStartWaveLen)
        {
            // The stages are: 1 for the mode command, 2 for the three switch positions, 3 for
            // converting the start wavelength, 4 for sending the start position and 5 for the
            // read-back.
            int intStep = 1;
            short j;
            // lStep is filled through the ref parameter of WaveLenToStep and reused for every
            // value sent. Setting it to 0 for a missing grating keeps an earlier grating's step
            // count from being sent again.
            long lStep = 0;

            try
            {
                if (BlnBusy)
                {
                    //光谱仪忙碌中，请等待！                   
                    if (ShrLanguage == 0)
                        MessageBox.Show("光谱仪忙碌中，请等待！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("The spectrometer is busy, please wait!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return -1;
                }

                BlnBusy = true; 
                ShrReadType = 1;
                StrReceiver = "";
                // The mode goes out as "l" followed by its digit, for example "l2\r" for mode 2.
                // The four bare-number commands after it carry no prefix of their own and always
                // follow it in this fixed order.
                SendCommand("l" + sStartPosiMode.ToString() + "\r");
                ISWDelay(1500);
                intStep++;
                // All three grating slots are walked whatever ShrGratingCount says. For example,
                // with gratings 1 and 3 present this sends grating 1's step count, then "0\r",
                // then grating 3's step count.
                for (j = 0; j < 3; j++)
                {
                    // WaveLenToStep takes the grating number counted from 1, hence j + 1.
                    // dSwitchWaveLen is read only for gratings that exist, at indexes 0 to 2.
                    if (BlnGratingExist[j])
                    { WaveLenToStep(Convert.ToInt16(j + 1), dSwitchWaveLen[j], ref lStep); }
                    else
                    { lStep = 0; }
                    StrReceiver = "";
                    SendCommand(lStep.ToString() + "\r");
                    ISWDelay(1500);
                }
                intStep++;
                // sStartGratingID counts from 1. A value of 0 or above 3 throws
                // IndexOutOfRangeException here, which is caught and reported as stage 3. The
                // start wavelength is converted whichever start mode was sent.
                if (BlnGratingExist[sStartGratingID - 1])
                { WaveLenToStep(sStartGratingID, dStartWaveLen, ref lStep); }
                else
                { lStep = 0; }
                intStep++;
                StrReceiver = "";
                // The start position's step count is the last value of the sequence, sent after
                // all three switch positions.
                SendCommand(lStep.ToString() + "\r");
                ISWDelay(1500);

                // The flag is lowered and a further wait passes before GetGratingSwitchParam reads
                // the stored values back, so that read-back runs with the flag already cleared.
                BlnBusy = false;
                ISWDelay(1500);
                intStep++;
                GetGratingSwitchParam();
                return 1;
            }
            catch (Exception)
            {
                // The flag is cleared on every failure stage, including a failed read-back after
                // the flag had already been lowered once.
                BlnBusy = false;
                switch (intStep)
                {
                    case 1:
                        //函数SetGratingSwitchParam中“光栅切换位置设置”出现错误
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数SetGratingSwitchParam中“光栅切换位置设置”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        else
                            MessageBox.Show("An error occurred in the function SetGratingSwitchParam, \"grating positioning position setting\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case 2:
                        //函数SetGratingSwitchParam中“各光栅转换波长转步数或设置”出现错误
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数SetGratingSwitchParam中“各光栅转换波长转步数或设置”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        else
                            MessageBox.Show("An error occurred in the function SetGratingSwitchParam, \"each grating converts the wavelength to steps or the setting\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case 3:
                        //函数SetGratingSwitchParam中“开机定位波长转步数”出现错误
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数SetGratingSwitchParam中“开机定位波长转步数”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        else
                            MessageBox.Show("An error occurred in the function SetGratingSwitchParam, \"turn on the positioning wavelength to steps\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case 4:
                        //函数SetGratingSwitchParam中“设置开机定位位置”出现错误
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数SetGratingSwitchParam中“设置开机定位位置”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        else
                            MessageBox.Show("An error occurred in the function SetGratingSwitchParam, \"set the boot location\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case 5:
                        //函数SetGratingSwitchParam中“读取光栅切换参数”出现错误
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数SetGratingSwitchParam中“读取光栅切换参数”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        else
                            MessageBox.Show("An error occurred in the function SetGratingSwitchParam, \"read the grating switch parameter\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                }
                return -1;
            }
        }


        /// <summary>
        /// 滤光片函数     滤光片启用函数
        /// </summary>  
        /// <param name="sStatus">滤光片开启状态， 0-否； 1-启用</param>     
        /// <returns>
        ///  1 - 成功
        /// -1 - 失败
        /// </returns>
        public short SetFilterStatus(short sStatus)
        {
            // The stages are: 1 for the "S" command, 2 for the "f" command and its reply check,
            // and 3 for the closing "E01" command.
            int intStep = 1;

            try
            {
                if (BlnBusy)
                {
                    //光谱仪忙碌中，请等待！   
                    if (ShrLanguage == 0)
                        MessageBox.Show("光谱仪忙碌中，请等待！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("The spectrometer is busy, please wait!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return -1;
                }
                ShrReadType = 1;
                StrReceiver = "";
                BlnBusy = true;

                // "S\r" starts the parameter-setting sequence and "E01\r" at the end leaves it, as
                // the stage messages in the catch block name them. The filter command is sent
                // between the two.
                SendCommand("S\r");
                ISWDelay(1500);
                intStep++;
                StrReceiver = "";
                // For example, sStatus 1 sends "f1\r" and sStatus 0 sends "f0\r".
                SendCommand("f" + sStatus.ToString() + "\r");
                ISWDelay(1500);
                // Only an exact "OK\r" reply, including the carriage return, counts as accepted.
                // ShrFilterStatus changes only then, so after any other reply it keeps its old
                // value.
                if (StrReceiver == "OK\r")
                {
                    ShrFilterStatus = sStatus;
                }
                else
                {
                    // The failure message names the requested state, either not using or using the
                    // filter.
                    if (sStatus == 0)
                    {
                        if (ShrLanguage == 0)
                            MessageBox.Show("不启用滤光片失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        else
                            MessageBox.Show("Failed to set without using filter!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        if (ShrLanguage == 0)
                            MessageBox.Show("启用滤光片失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        else
                            MessageBox.Show("Failed to set to use filter!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                // The exit command is sent whatever the reply to the filter command was.
                intStep++;
                StrReceiver = "";
                SendCommand("E01\r");
                ISWDelay(1500);

                BlnBusy = false;
                // The checkbox follows the requested sStatus, so any nonzero value ticks it. This
                // line and the return of 1 are reached after a refused reply as well.
                ChkFilterStatus.Checked = Convert.ToBoolean(sStatus);
                return 1;
            }
            catch (Exception)
            {
                BlnBusy = false;
                switch (intStep)
                {
                    case 1:
                        //函数SetFilterStatus中“开始参数设置”出现错误
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数SetFilterStatus中“开始参数设置”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        else
                            MessageBox.Show("An error occurred in the function SetFilterStatus, \"start parameter setting\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case 2:
                        //函数SetFilterStatus中“切换是否启用滤光片”出现错误"
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数SetFilterStatus中“切换是否启用滤光片”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        else
                            MessageBox.Show("An error occurred in the function SetFilterStatus, \"switch to enable the filter\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case 3:
                        //函数SetFilterStatus中“退出参数设置”出现错误
                        if (ShrLanguage == 0)
                            MessageBox.Show("函数SetFilterStatus中“退出参数设置”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        else
                            MessageBox.Show("An error occurred in the function SetFilterStatus, \"exit parameter setting\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                }
                return -1;
            }
        }


        /// <summary>
        /// 获取全部系统参数并写入文件中  SaveAllParameter         
        /// </summary>    
        /// <param name="sFilePath">文件路径</param>                 
        /// <returns>
        ///  1 - 成功
        /// -1 - 失败
        /// </returns>
        public short SaveAllParameter(string sFilePath)
        {
            int i, j;
            // The writer is declared outside try so the catch block can close it.
            StreamWriter sw = null;
            string[] str;
            short shrReturn;

            try
            {
                #region 文件路径为空，请检查！
                // The checks run in this order: connection, busy flag, empty path. Each shows its
                // message and returns -1 before any file is touched. A null path passes the ""
                // test, and FileInfo then throws ArgumentNullException, which the catch block
                // reports.
                if (BlnConnectStatus == false)
                {
                    //光谱仪未连接，请连接后重试！
                    if (ShrLanguage == 0)
                        MessageBox.Show("光谱仪未连接，请连接后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("The spectrometer is not connected, please try again after connecting!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    shrReturn = -1;
                    return shrReturn;
                }
                if (BlnBusy)
                {
                    //光谱仪忙碌中，请等待！
                    if (ShrLanguage == 0)
                        MessageBox.Show("光谱仪忙碌中，请等待！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("The spectrometer is busy, please wait!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    shrReturn = -1;
                    return shrReturn;
                }
                if (sFilePath == "")
                {
                    //文件路径为空，请检查！
                    if (ShrLanguage == 0)
                        MessageBox.Show("文件路径为空，请检查！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("File path is empty, please check!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    shrReturn = -1;
                    return shrReturn;
                }
                #endregion
                System.IO.FileInfo file = new System.IO.FileInfo(sFilePath);
                // CreateText creates the file, or empties an existing one, and writes UTF-8 text.
                sw = file.CreateText();
                // The array size matches the lines filled below. With 2 filters and 1 used filter,
                // positions go to 27–28, the used count to 29, one wavelength to 30, and the last
                // six lines to 31–36, so 34 + 1 + 2 = 37 slots.
                str = new string[34 + ShrFilterUseCount + ShrFilterCount];
                str[0] = "Type:" + StrSpecType;
                str[1] = "Exports Select:" + ShrDoubleOutType.ToString();
                str[2] = "Instrument N0.:" + StrSpecNo;
                str[3] = "Grating number:" + ShrGratingCount.ToString();
                str[4] = "Total steps:" + LngTotalStep.ToString();
                // Each grating takes four lines starting at 5 + 4i, so grating 3 (i = 2) fills
                // 13–16. The three slots always occupy 5–16.
                for (i = 0; i < 3; i++)
                {
                    str[5 + i * 4] = "No." + (i + 1).ToString() + " grating zero-order position:" + LngZeroStep[i].ToString();
                    str[6 + i * 4] = "No." + (i + 1).ToString() + " grating density(g/mm):" + IntReticleCount[i].ToString();
                    str[7 + i * 4] = "No." + (i + 1).ToString() + " grating correction factor:" + DblEmendation[i].ToString();
                    str[8 + i * 4] = "No." + (i + 1).ToString() + " grating Blaze(nm):" + IntBlazeWaveLen[i].ToString();
                }
                str[17] = "Begin Position:" + ShrStartPosiMode.ToString();
                str[18] = "Begin Position Grating:" + ShrStartGratingID.ToString();
                str[19] = "Begin Position Wavelength:" + DblStartWaveLen.ToString();
                str[20] = "No.1 grating Positioning wavelength:" + DblGratingSwitchWaveLen[0].ToString();
                str[21] = "No.2 grating Positioning wavelength:" + DblGratingSwitchWaveLen[1].ToString();
                str[22] = "No.3 grating Positioning wavelength:" + DblGratingSwitchWaveLen[2].ToString();
                str[23] = "Enable Filter:" + ShrFilterStatus.ToString();
                str[24] = "Filter's Counts:" + ShrFilterCount.ToString();
                str[25] = "Filter's Total number of steps:" + LngFilterTotalStep.ToString();
                str[26] = "Filter's zero position:" + IntFilterZeroStep.ToString();
                // Filter positions are numbered from 1 in the file, while LngFilterStartStep holds
                // them from index 0, as GetFilterFixParam fills it.
                for (i = 1; i <= ShrFilterCount; i++)
                {
                    str[26 + i] = "No." + i.ToString() + " filter's Locating position:" + LngFilterStartStep[i - 1].ToString();
                }
                // After the loop i equals ShrFilterCount + 1, so j points at the first slot after
                // the position lines; with no filters j is 27.
                j = 26 + i;
                str[j] = "Filter's Use Counts:" + ShrFilterUseCount.ToString();
                for (i = 1; i <= ShrFilterUseCount; i++)
                {
                    // Working wavelengths are stored from index 1. The "0" format rounds to a
                    // whole number, so 455.6 is written as "456" and reloads as 456.
                    str[j + i] = "No." + i.ToString() + " filter's Start Wavelength:" + DblFilterWorkWavelen[i].ToString("0");
                }
                // i is again one past the used count, so j lands on the slot after the last
                // wavelength line.
                j = j + i;
                str[j] = "No.1 export orientation position:" + Lng1OutStartStep.ToString();
                j++;
                str[j] = "Electric double outlet Switch Wavelength:" + DblDoubleOutSwitchWaveLen.ToString();
                j++; 
                str[j] = "Electric double outlet options:" + ShrDoubleOutEnable.ToString();
                j++; 
                str[j] = "Current outlet:" + ShrDoubleOutCurrOut.ToString();
                j++; 
                str[j] = "Electric double outlet Switch State:" + ShrDoubleOutSwitchStatus.ToString();
                j++;
                str[j] = "Speed:" + ShrCurrSpeed.ToString();
                // Every slot of the array has been assigned by this point, so each element becomes
                // exactly one line of the file.
                foreach (string s in str)
                {
                    sw.WriteLine(s);
                }
                // Closing the writer flushes the buffered text to the file.
                sw.Close();
                //系统文件保存完成！
                if (ShrLanguage == 0)
                    MessageBox.Show("系统文件保存完成！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show("System file saved!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                shrReturn = 1;
            }
            catch (Exception e)
            {
                // Closing releases the file, which CreateText has already created or emptied
                // before the error.
                if (sw != null)
                    sw.Close();
                //存储文件报错：
                if (ShrLanguage == 0)
                    MessageBox.Show("存储文件报错：" + e.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show("Storage file error:" + e.Message, "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                shrReturn = -1;
            }
            return shrReturn;
        }


        /// <summary>
        /// 获取全部系统参数并写入文件中   SaveOldAllParameter 
        /// </summary>    
        /// <param name="sFilePath">文件路径</param>             
        /// <returns>
        ///  1 - 成功
        /// -1 - 失败
        /// </returns>
        public short SaveOldAllParameter(string sFilePath)
        {
            // Gratings and filters here are indexed with short counters, and the step arrays hold
            // step counts rather than wavelengths.
            short i;
            long[] lngGratingStep = new long[3];//光栅波长换算为光栅步数
            long lngStartStep = 0;              //开始工作波长换算为步数
            System.IO.StreamWriter sw = null;

            try
            {
                #region 文件路径为空，请检查！
                if (BlnConnectStatus == false)
                {
                    //光谱仪未连接，请连接后重试！
                    if (ShrLanguage == 0)
                        MessageBox.Show("光谱仪未连接，请连接后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("The spectrometer is not connected, please try again after connecting!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return -1;
                }
                if (BlnBusy)
                {
                    //光谱仪忙碌中，请等待！
                    if (ShrLanguage == 0)
                        MessageBox.Show("光谱仪忙碌中，请等待！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("The spectrometer is busy, please wait!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return -1;
                }
                if (sFilePath == "")
                {
                    //文件路径为空，请检查！
                    if (ShrLanguage == 0)
                        MessageBox.Show("文件路径为空，请检查！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("File path is empty, please check!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return -1;
                }
                #endregion
                System.IO.FileInfo file = new System.IO.FileInfo(sFilePath);
                sw = file.CreateText();
                // The first line starts with "0", then the serial number parsed as an integer,
                // which drops leading zeros ("0123" becomes "123"). A non-numeric serial number,
                // or a type string shorter than four characters for Substring(4), throws and is
                // reported by the catch block.
                string str = "0" + "\t" + Convert.ToInt32(StrSpecNo).ToString() + "\t" + ShrGratingCount.ToString() + "\t" + LngTotalStep.ToString() + "\t" + StrSpecType.Substring(4) + "\t" + ShrDoubleOutType.ToString() + "\r\n";
                for (i = 0; i < 3; i++)
                {
                    // One line is written per grating slot, and the existence flag is written as
                    // "True" or "False".
                    str = str + BlnGratingExist[i].ToString() + "\t" + LngZeroStep[i].ToString() + "\t" + DblEmendation[i].ToString() + "\t" + IntReticleCount[i].ToString() + "\t" + IntBlazeWaveLen[i].ToString() + "\r\n";
                    // Unlike SaveAllParameter, this layout stores each switch wavelength as the
                    // step count that WaveLenToStep gives for grating i + 1.
                    WaveLenToStep(Convert.ToInt16(i + 1), DblGratingSwitchWaveLen[i], ref lngGratingStep[i]);
                }
                // The start wavelength is converted with the stored start grating number, whatever
                // the start mode is.
                WaveLenToStep(ShrStartGratingID, DblStartWaveLen, ref lngStartStep);
                str = str + ShrStartPosiMode.ToString() + "\t" + lngGratingStep[0].ToString() + "\t" + lngGratingStep[1].ToString() + "\t" + lngGratingStep[2].ToString() + "\t" + lngStartStep.ToString() + "\r\n";
                str = str + ShrFilterStatus.ToString() + "\t" + ShrFilterCount.ToString() + "\t" + IntFilterZeroStep.ToString() + "\t" + LngFilterTotalStep.ToString() + "\t" + ShrFilterUseCount.ToString() + "\t";
                // Used-filter wavelengths are read from index 1, each followed by a tab, in
                // default number format without rounding.
                for (i = 1; i <= ShrFilterUseCount; i++)
                {
                    str = str + DblFilterWorkWavelen[i].ToString() + "\t";
                }
                str = str + "\r\n";
                // The last line ends with "\n" alone, while every earlier line ends with "\r\n".
                str = str + Lng1OutStartStep.ToString() + "\t" + DblDoubleOutSwitchWaveLen.ToString() + "\n";
                // The whole text is built in memory and written with one call, so nothing reaches
                // the file until every value has been formatted.
                sw.Write(str);
                sw.Close();
                //系统文件保存完成！
                if (ShrLanguage == 0)
                    MessageBox.Show("系统文件保存完成！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show("System file saved!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return 1;
            }
            catch (Exception e)
            {
                if (sw != null)
                    sw.Close();
                //存储文件报错：
                if (ShrLanguage == 0)
                    MessageBox.Show("存储文件报错：" + e.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show("Storage file error:" + e.Message, "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return -1;
            }
        }


        /// <summary>
        /// 系统参数导入  LoadAllParameter 
        /// </summary>           
        /// <param name="sFilePath">文件路径</param>
        /// <returns>
        ///  1 - 成功
        /// -1 - 失败
        /// </returns>   
        public short LoadAllParameter(string sFilePath)
        {
            short i;
            string strTempType;

            // The reader is declared outside try so the catch block can close it.
            StreamReader inMyStream = null;

            #region 定义读取的系统参数量
            // Every value from the file is parsed into these locals before any setter runs, so a
            // malformed file throws while the device is still unchanged.
            short shrDoubleOutType;            //单双出口选择，0-单出口；1-双出口
            string strSpecNo;                   //光谱仪出厂序列号
            short shrGratingCount;           //光栅数量
            long lngTotalStep;               //光栅转轮总步数
            long[] lngGratingZeroStep = new long[3];              //光栅零位
            int[] intGratingDensity = new int[3];           //光栅密度
            // This holds the correction factor scaled to a whole number for
            // SetSpecGratingFixParam, and the double array keeps the value as read.
            long lngGratingEmendation;          //光栅校正系数
            double[] dblGratingEmendation = new double[3];          //光栅校正系数
            int[] intGratingBlaze = new int[3];           //光栅闪耀波长
            short shrStartPosiMode;          //开机定位模式
            double dbStartWaveLen;          //开机定位模式为波长时的开机定位波长
            short shrStartGratingID;         //开机定位模式为固定光栅位置时定位的光栅号
            double[] dblGratingSwitchWaveLen = new double[3]; //各光栅定位波长
            short shrCurrSpeed;              //电机运行速度
            short shrFilterStatus;           //是否启用滤光片  0：否，1：启用
            short shrFilterCount;            //滤光片数量
            short shrFilterUseCount;         //启用滤光片数量
            long lngFilterTotalStep;         //滤光片转轮总步数
            int intFilterZeroStep;           //滤光片零点转步数
            // Filter positions use indexes 0–7, so a file listing more than 8 filters throws while
            // reading them.
            long[] lngFilterStartStep = new long[8];       //各滤光片开始工作位置
            double[] dblFilterWorkWaveLen = new double[8];   //各滤光片开始工作波长
            long lng1OutStartStep;           //1出口开始工作位置
            double dblDoubleOutSwitchWaveLen;             //双出口切换波长
            short shrDoubleOutEnable;        //强制指定为某出口
            short shrDoubleOutCurrOut;         //当前出口
            short shrDoubleOutSwitchStatus;   //切换状态
            #endregion
            try
            {
                // The method never sets BlnBusy itself, so the setters it calls below can pass
                // their own busy checks.
                if (BlnBusy == true)
                {
                    //光谱仪忙碌中，请等待！                   
                    if (ShrLanguage == 0)
                        MessageBox.Show("光谱仪忙碌中，请等待！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("The spectrometer is busy, please wait!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return -1;
                }

                // The port is opened if needed, and BlnConnectStatus is set only when it is open
                // afterwards. A failing Open throws into the catch block.
                if (ISWPort.IsOpen == false)
                { ISWPort.Open(); }
                if (ISWPort.IsOpen == true) { BlnConnectStatus = true; }
                // OpenText throws FileNotFoundException for a missing file, and that is reported
                // through the catch block.
                inMyStream = File.OpenText(sFilePath);
                // A new wait window is created only when frmWaitShow is false; otherwise the
                // existing frmWait is reused.
                if (frmWaitShow == false) { frmWait = new FrmWait(this); }
                if (ShrLanguage == 0)
                    frmWait.LblInfo.Text = "系统参数正在读取和设置，请稍等......";
                else
                    frmWait.LblInfo.Text = "System parameters are being read and set, please wait a moment...";
                frmWait.Show();
                // Each value is the text after the first colon of its line, read in the order
                // SaveAllParameter writes them. A line with no colon passes its whole text to the
                // conversion. Running past the end of the file makes ReadLine return null, which
                // throws on IndexOf.
                string str = inMyStream.ReadLine();
                // The type is kept as text here, and its first four characters are cut off when it
                // is passed on.
                strTempType = str.Substring(str.IndexOf(":") + 1);
                str = inMyStream.ReadLine();
                shrDoubleOutType = Convert.ToInt16(str.Substring(str.IndexOf(":") + 1));
                str = inMyStream.ReadLine();
                strSpecNo = str.Substring(str.IndexOf(":") + 1);
                str = inMyStream.ReadLine();
                shrGratingCount = Convert.ToInt16(str.Substring(str.IndexOf(":") + 1));
                str = inMyStream.ReadLine();
                lngTotalStep = Convert.ToInt64(str.Substring(str.IndexOf(":") + 1));
                // Three four-line grating groups are always read, matching the fixed block that
                // SaveAllParameter writes.
                for (i = 0; i < 3; i++)
                {
                    str = inMyStream.ReadLine();
                    lngGratingZeroStep[i] = Convert.ToInt64(str.Substring(str.IndexOf(":") + 1));
                    str = inMyStream.ReadLine();
                    intGratingDensity[i] = Convert.ToInt32(str.Substring(str.IndexOf(":") + 1));
                    str = inMyStream.ReadLine();
                    dblGratingEmendation[i] = Convert.ToDouble(str.Substring(str.IndexOf(":") + 1));
                    str = inMyStream.ReadLine();
                    intGratingBlaze[i] = Convert.ToInt32(str.Substring(str.IndexOf(":") + 1));
                }
                str = inMyStream.ReadLine();
                shrStartPosiMode = Convert.ToInt16(str.Substring(str.IndexOf(":") + 1));
                str = inMyStream.ReadLine();
                shrStartGratingID = Convert.ToInt16(str.Substring(str.IndexOf(":") + 1));
                str = inMyStream.ReadLine();
                dbStartWaveLen = Convert.ToDouble(str.Substring(str.IndexOf(":") + 1));
                str = inMyStream.ReadLine();
                dblGratingSwitchWaveLen[0] = Convert.ToDouble(str.Substring(str.IndexOf(":") + 1));
                str = inMyStream.ReadLine();
                dblGratingSwitchWaveLen[1] = Convert.ToDouble(str.Substring(str.IndexOf(":") + 1));
                str = inMyStream.ReadLine();
                dblGratingSwitchWaveLen[2] = Convert.ToDouble(str.Substring(str.IndexOf(":") + 1));
                str = inMyStream.ReadLine();
                shrFilterStatus = Convert.ToInt16(str.Substring(str.IndexOf(":") + 1));
                str = inMyStream.ReadLine();
                shrFilterCount = Convert.ToInt16(str.Substring(str.IndexOf(":") + 1));
                str = inMyStream.ReadLine();
                lngFilterTotalStep = Convert.ToInt64(str.Substring(str.IndexOf(":") + 1));
                str = inMyStream.ReadLine();
                intFilterZeroStep = Convert.ToInt32(str.Substring(str.IndexOf(":") + 1));
                // The number of position lines read depends on the filter count read just above,
                // mirroring SaveAllParameter; they go to lngFilterStartStep from index 0, the order
                // SetFilterFixParam sends them in.
                for (i = 1; i <= shrFilterCount; i++)
                {
                    str = inMyStream.ReadLine();
                    lngFilterStartStep[i - 1] = Convert.ToInt64(str.Substring(str.IndexOf(":") + 1));
                }
                str = inMyStream.ReadLine();
                shrFilterUseCount = Convert.ToInt16(str.Substring(str.IndexOf(":") + 1));
                // dblFilterWorkWaveLen also has 8 slots used from index 1, so more than 7 used filters
                // throws here.
                for (i = 1; i <= shrFilterUseCount; i++)
                {
                    str = inMyStream.ReadLine();
                    dblFilterWorkWaveLen[i] = Convert.ToDouble(str.Substring(str.IndexOf(":") + 1));
                }
                str = inMyStream.ReadLine();
                lng1OutStartStep = Convert.ToInt64(str.Substring(str.IndexOf(":") + 1));
                str = inMyStream.ReadLine();
                dblDoubleOutSwitchWaveLen = Convert.ToDouble(str.Substring(str.IndexOf(":") + 1));
                str = inMyStream.ReadLine();
                shrDoubleOutEnable = Convert.ToInt16(str.Substring(str.IndexOf(":") + 1));
                str = inMyStream.ReadLine();
                shrDoubleOutCurrOut = Convert.ToInt16(str.Substring(str.IndexOf(":") + 1));
                str = inMyStream.ReadLine();
                shrDoubleOutSwitchStatus = Convert.ToInt16(str.Substring(str.IndexOf(":") + 1));
                str = inMyStream.ReadLine();
                shrCurrSpeed = Convert.ToInt16(str.Substring(str.IndexOf(":") + 1));
                // The file is closed before any device update, so it is not held open while the
                // setters run.
                inMyStream.Close();
                // The fixed spectrometer parameters go first and are read back through GetSpecType
                // and GetSpecFixParam before the grating parameters are sent.
                SetSpecFixParam(strSpecNo, shrGratingCount, lngTotalStep, strTempType.Substring(4), shrDoubleOutType);
                GetSpecType();
                GetSpecFixParam();
                for (i = 0; i < 3; i++)
                {
                    // Only the first shrGratingCount slots are sent to the device. The others are
                    // marked absent and their boxes show "0".
                    if (i < shrGratingCount)
                    {
                        // The factor is scaled by 1000 for densities of 150 g/mm and above and by
                        // 100 below that. For example, 0.998 at 1200 g/mm becomes 998, and 0.95 at
                        // 100 g/mm becomes 95; Convert.ToInt64 rounds the product to the nearest
                        // whole number.
                        if (intGratingDensity[i] >= 150)
                        {
                            lngGratingEmendation = Convert.ToInt64(dblGratingEmendation[i] * 1000);
                        }
                        else
                        {
                            lngGratingEmendation = Convert.ToInt64(dblGratingEmendation[i] * 100);
                        }
                        // The grating index is passed here counted from 0, whereas WaveLenToStep
                        // takes it counted from 1.
                        SetSpecGratingFixParam(i, lngGratingZeroStep[i], lngGratingEmendation, intGratingDensity[i], intGratingBlaze[i]);
                    }
                    else
                    {
                        BlnGratingExist[i] = false;
                        CboZeroStep[i].Text = "0";
                        CboReticleCount[i].Text = "0";
                        CboEmendation[i].Text = "0";
                        CboBlazeWaveLen[i].Text = "0";
                    }
                }
                // This uses the values read from the file. Its result is not checked, so a -1 here
                // does not stop the import, unlike the filter calls below.
                SetGratingSwitchParam(shrStartPosiMode, dblGratingSwitchWaveLen, shrStartGratingID, dbStartWaveLen);
                // The start-grating list is rebuilt to hold only gratings that exist, labelled
                // from 1.
                CboStartGratingID.Items.Clear();
                for (i = 0; i < 3; i++)
                {
                    if (BlnGratingExist[i])
                    {
                        RadGrating[i].Enabled = true;
                        CboStartGratingID.Items.Add((i + 1).ToString());
                        // A present grating's parameter group is editable only while
                        // BlnCalibration is true, and a missing grating's group is always
                        // disabled.
                        if (BlnCalibration)
                        {
                            GrpGratingParam[i].Enabled = true;
                        }
                        else
                        {
                            GrpGratingParam[i].Enabled = false;
                        }
                        TxtGratingSwitchWaveLen[i].Enabled = true;
                    }
                    else
                    {
                        RadGrating[i].Enabled = false;
                        GrpGratingParam[i].Enabled = false;
                        TxtGratingSwitchWaveLen[i].Enabled = false;
                    }
                }
                // The list's text is set from the class field ShrStartGratingID, not from the
                // local value read from the file.
                CboStartGratingID.Text = ShrStartGratingID.ToString();
                // A filter status of 2 skips the whole filter setup, and any other value sends the
                // positions, working wavelengths and status in that order.
                if (shrFilterStatus != 2)
                {
                    // A failed step has shown its own message; the import stops there.
                    if (SetFilterFixParam(shrFilterCount, lngFilterTotalStep, intFilterZeroStep, lngFilterStartStep) == -1 || SetFilterWorkParam(shrFilterUseCount, dblFilterWorkWaveLen) == -1 || SetFilterStatus(shrFilterStatus) == -1)
                    {
                        frmWait.Close();
                        return -1;
                    }
                }
                // The double-outlet settings and the speed are sent in this fixed order, and none
                // of their results is checked.
                SetDoubleOut1OutStartStep(lng1OutStartStep);
                SetDoubleOutCurrentOut(shrDoubleOutCurrOut);
                SetDoubleOutEnable(shrDoubleOutEnable);
                SetDoubleOutSwitchStatus(shrDoubleOutSwitchStatus);
                SetDoubleOutSwitchWaveLen(dblDoubleOutSwitchWaveLen);
                SetGratingCurrentSpeed(shrCurrSpeed);
                // The wait window is closed before the completion message is shown.
                frmWait.Close();
                //光谱仪系统参数导入完成
                if (ShrLanguage == 0)
                    MessageBox.Show("系统参数导入完成！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show("System parameter import completed!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return 1;
            }
            catch (Exception e)
            {
                // The busy flag is cleared here so a failure part-way through the import does not
                // block later calls, and the file is closed so it is not left locked.
                BlnBusy = false;
                if (inMyStream != null)
                    inMyStream.Close();
                //光谱仪系统参数导入报错：
                if (ShrLanguage == 0)
                    MessageBox.Show("系统参数导入报错：" + e.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show("Error reporting system parameter import:" + e.Message, "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // A failure can happen before any wait window has been created, hence the null
                // check before closing it.
                if (frmWait != null)
                {
                    frmWait.Close();
                }
                return -1;
            }
        }
        #endregion
    }
}
