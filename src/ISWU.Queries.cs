/*
 * Reads the spectrometer's fixed settings, grating settings, filter wheel settings, filter work
 * settings and model over the serial command link, and copies each reply into fields and form
 * controls. Each query refuses to run while BlnBusy is set, then sets it and clears StrReceiver
 * before every command. It reads StrReceiver only after a fixed ISWDelay, so a reply must arrive
 * within that wait. Most queries open with "Q\r" and close with "E\r", and the catch block also
 * sends "E\r" and uses a Step counter to name the failed stage. The two SelectedIndexChanged
 * handlers rebuild dependent lists, and they return early while BlnNotUse is set during
 * programmatic updates.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace _FENRIREL
{
    public partial class ISWU : UserControl
    {
        #region 基础查询功能
        //滤光片轮基本参数查询（包括：零级波长、滤光片数目、周期，切换周期，总周期等）
        private short GetFilterFixParam()
        {
            // Step records how far the method has got, so the catch block can name the stage that
            // threw: 1 is the "Q" command, 2 the "F" query, 3 parsing and control updates, 4 the
            // closing "E".
            int Step = 1;
            try
            {
                // StrReceiver is shared by every query, so a second query while one is running
                // would mix replies. The method refuses with a message and returns -1 without
                // sending anything to the device.
                if (BlnBusy == true)
                {
                    if (ShrLanguage == 0)
                    {
                        MessageBox.Show("光谱仪忙碌中，请等待！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show("The spectrometer is busy, please wait!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    }
                    return -1;
                }
                BlnBusy = true;
                ShrReadType = 1;
                StrReceiver = "";
                // "Q" opens the query session that every path below closes with "E", including the
                // catch block.
                SendCommand("Q\r");
                // The wait is fixed rather than waiting for a reply, so any answer that arrives
                // after 1500 ms is missed or spills into the next command's buffer.
                ISWDelay(1500);
                Step++;

                // StrReceiver is cleared before "F" so that the answer to "Q" is not parsed as
                // filter data.
                StrReceiver = "";
                SendCommand("F\r");
                ISWDelay(1500);

                // BlnBusy is cleared before parsing, so the control updates below run with the
                // busy flag already off.
                BlnBusy = false;
                // An empty buffer means nothing answered within the wait. The session is still
                // closed with "E" and the method returns -1.
                if (StrReceiver == "")
                {
                    SendCommand("E\r");
                    ISWDelay(1500);
                    return -1;
                }

                string[] FilterPara;
                // The reply is split on carriage returns. Field 0 is the status value, 1 is the
                // filter count, 2 is the zero step, 3 is the total step, and each field from 4 on
                // is one filter's start step.
                FilterPara = StrReceiver.Split('\r');
                Step++;
                // If field 0 is one of the status tokens "OK" or "E01" to "E08", nothing is
                // parsed. The method still sends "E" and returns 1.
                if (FilterPara[0] != "OK" && FilterPara[0] != "E01" && FilterPara[0] != "E02" && FilterPara[0] != "E03" && FilterPara[0] != "E04" && FilterPara[0] != "E05" && FilterPara[0] != "E06" && FilterPara[0] != "E07" && FilterPara[0] != "E08")
                {
                    // A value above 1 only stores 2 in ShrFilterStatus and leaves every control
                    // unchanged. A value of 0 or 1 is stored and shown on ChkFilterStatus, where 0
                    // gives unchecked and 1 gives checked. A non-numeric field throws, and the
                    // catch reports Step 3.
                    if (Convert.ToInt32(FilterPara[0]) > 1)
                    {
                        ShrFilterStatus = 2;
                    }
                    else
                    {
                        ChkFilterStatus.Enabled = true;
                        ShrFilterStatus = Convert.ToInt16(FilterPara[0]);
                        // BlnNotUse is raised around programmatic changes so that handlers which
                        // test it, such as CboFilterCount_SelectedIndexChanged, return at once
                        // instead of rebuilding the lists again.
                        BlnNotUse = true;
                        ChkFilterStatus.Checked = Convert.ToBoolean(ShrFilterStatus);
                        BlnNotUse = false;

                        GrpFilterWorkWavelen.Enabled = true;
                        BtnFilterOk.Enabled = true;
                        ShrFilterCount = Convert.ToInt16(FilterPara[1]);
                        IntFilterZeroStep = Convert.ToInt32(FilterPara[2]);
                        LngFilterTotalStep = Convert.ToInt64(FilterPara[3]);
                        int PriCount;
                        // The user's current use count is saved before the list is cleared so it
                        // can be restored. Empty text makes Convert.ToInt16 throw, and the catch
                        // reports Step 3.
                        PriCount = Convert.ToInt16(CboFilterUseCount.Text);
                        CboFilterUseCount.Items.Clear();
                        int i;
                        // Each filter's start step comes from field i+4, and the use-count list
                        // gets "1" up to count-1. For example, a count of 4 reads fields 4 to 7
                        // and lists "1", "2" and "3". A reply with too few fields throws inside
                        // the try.
                        for (i = 0; i < ShrFilterCount; i++)
                        {
                            LngFilterStartStep[i] = Convert.ToInt64(FilterPara[i + 4]);
                            if (i > 0)
                            {
                                CboFilterUseCount.Items.Add(i.ToString());
                            }
                        }
                        // The previous choice is kept only while it is still below the filter
                        // count; otherwise the top allowed value is used. For example, a saved 5
                        // with a count of 4 becomes "3".
                        if (PriCount < ShrFilterCount)
                        {
                            CboFilterUseCount.Text = PriCount.ToString();
                        }
                        else
                        {
                            CboFilterUseCount.Text = (ShrFilterCount - 1).ToString();
                        }

                        BlnNotUse = true;
                        CboFilterCount.Text = ShrFilterCount.ToString();
                        CboFilterTotalStep.Text = LngFilterTotalStep.ToString();
                        BlnNotUse = false;
                        TxtFilterZeroStep.Text = IntFilterZeroStep.ToString();

                        // There are eight start-step boxes. The first ShrFilterCount boxes are
                        // enabled and filled, and the others are disabled but keep their old text.
                        for (i = 0; i < 8; i++)
                        {
                            if (i < ShrFilterCount)
                            {
                                TxtFilterStartStep[i].Enabled = true;
                                TxtFilterStartStep[i].Text = LngFilterStartStep[i].ToString();
                            }
                            else
                            {
                                TxtFilterStartStep[i].Enabled = false;
                            }
                        }
                    }
                }

                // Stage 4 closes the session with "E", which is sent whether or not field 0 was
                // parsed.
                Step++;
                StrReceiver = "";
                SendCommand("E\r");
                ISWDelay(1500);

                BlnBusy = false;
                return 1;
            }
            catch (Exception)
            {
                // Whatever stage failed, the catch sends "E" to end the device session and clears
                // BlnBusy, so later queries are not blocked. It then shows the stage message in
                // the language chosen by ShrLanguage.
                ShrReadType = 1;
                StrReceiver = "";
                SendCommand("E\r");
                ISWDelay(1500);

                BlnBusy = false;
                switch (Step)
                {
                    case 1:
                        if (ShrLanguage == 0)
                        {
                            MessageBox.Show("函数GetFilterFixParam中“开始参数查询”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("An error occurred in the function GetFilterFixParam, \"start parameter query\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        break;
                    case 2:
                        if (ShrLanguage == 0)
                        {
                            MessageBox.Show("函数GetFilterFixParam中“滤光片组查询”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("An error occurred in the function GetFilterFixParam, \"filter group query\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        break;
                    case 3:
                        if (ShrLanguage == 0)
                        {
                            MessageBox.Show("函数GetFilterFixParam中“滤光片组参数赋值”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("An error occurred in the function GetFilterFixParam, \"filter group parameter assignment\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        break;
                    case 4:
                        if (ShrLanguage == 0)
                        {
                            MessageBox.Show("函数GetFilterFixParam中“结束查询”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("An error occurred in the function GetFilterFixParam, \"the end of the query\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        break;
                }
                return -1;
            }
        }

        //光谱仪各光栅基本参数（包括：零级波长、光栅数目、周期，切换周期，总周期等）
        private short GetSpecGratingFixParam(short grating)
        {
            // Step stages: 1 is "Q", 2 is the "T" query, 3 is parsing and control updates, 4 is
            // the closing "E".
            int Step = 1;
            try
            {
                if (BlnBusy == true)
                {
                    if (ShrLanguage == 0)
                    {
                        MessageBox.Show("光谱仪忙碌中，请等待！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show("The spectrometer is busy, please wait!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    }
                    return -1;
                }
                BlnBusy = true;
                StrReceiver = "";
                SendCommand("Q\r");
                ISWDelay(1500);
                Step++;

                StrReceiver = "";
                // The grating index is zero-based, but the command number is one-based. For
                // example, grating 0 sends "T01\r" and grating 2 sends "T03\r".
                SendCommand("T0" + (grating + 1).ToString() + "\r");
                ISWDelay(1500);
                Step++;

                string[] GraPara;
                // A reply of exactly "N\r" marks the grating absent. Its arrays and controls keep
                // their earlier values.
                if (StrReceiver == "N\r")
                {
                    BlnGratingExist[grating] = false;
                }
                else
                {
                    // Reply fields: 0 is the zero step, 1 is the raw correction value, 2 is the
                    // reticle count, 3 is the blaze wavelength. An empty reply splits into a
                    // single empty field, so Convert.ToInt64 throws and the catch reports Step 3.
                    GraPara = StrReceiver.Split('\r');
                    LngZeroStep[grating] = Convert.ToInt64(GraPara[0]);
                    IntReticleCount[grating] = Convert.ToInt32(GraPara[2]);
                    // The raw correction value is scaled according to the reticle count. For
                    // example, a raw 1234 with a count of 1200 becomes 1.234, and with a count of
                    // 100 it becomes 12.34.
                    if (IntReticleCount[grating] >= 150)
                    {
                        DblEmendation[grating] = Convert.ToDouble(GraPara[1]) / 1000;
                    }
                    else
                    {
                        DblEmendation[grating] = Convert.ToDouble(GraPara[1]) / 100;
                    }
                    IntBlazeWaveLen[grating] = Convert.ToInt32(GraPara[3]);
                    // A blaze wavelength of 0 also marks the grating absent. Unlike the "N" case,
                    // its parsed values are still written to the controls below.
                    if (IntBlazeWaveLen[grating] == 0)
                    {
                        BlnGratingExist[grating] = false;
                    }
                    else
                    {
                        BlnGratingExist[grating] = true;
                    }
                    CboZeroStep[grating].Text = LngZeroStep[grating].ToString();
                    CboEmendation[grating].Text = DblEmendation[grating].ToString();
                    CboReticleCount[grating].Text = IntReticleCount[grating].ToString();
                    CboBlazeWaveLen[grating].Text = IntBlazeWaveLen[grating].ToString();
                }

                Step++;
                StrReceiver = "";
                SendCommand("E\r");
                ISWDelay(1500);

                BlnBusy = false;
                return 1;

            }
            catch (Exception)
            {
                ShrReadType = 1;
                StrReceiver = "";
                SendCommand("E\r");
                ISWDelay(1500);

                BlnBusy = false;
                // Stage messages mirror the Step values set above. The busy flag and "E" were
                // already handled before the message is shown.
                switch (Step)
                {
                    case 1:
                        if (ShrLanguage == 0)
                        {
                            MessageBox.Show("函数GetSpecGratingFixParam中“开始参数查询”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("An error occurred in the function GetSpecGratingFixParam, \"start parameter query\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        break;
                    case 2:
                        if (ShrLanguage == 0)
                        {
                            MessageBox.Show("函数GetSpecGratingFixParam中“光栅组参数查询”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("An error occurred in the function GetSpecGratingFixParam, \"grating group parameter query\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        break;
                    case 3:
                        if (ShrLanguage == 0)
                        {
                            MessageBox.Show("函数GetSpecGratingFixParam中“参数赋值”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("An error occurred in the function GetSpecGratingFixParam, \"parameter assignment\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        break;
                    case 4:
                        if (ShrLanguage == 0)
                        {
                            MessageBox.Show("函数GetSpecGratingFixParam中“结束查询”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("An error occurred in the function GetSpecGratingFixParam, \"the end of the query\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        break;
                }
                return -1;
            }
        }

        //光谱仪基本参数（包括：光谱仪编号、光栅数目，总周期等）
        private short GetSpecFixParam()
        {
            int Step = 1;
            try
            {
                if (BlnBusy == true)
                {
                    if (ShrLanguage == 0)
                    {
                        MessageBox.Show("光谱仪忙碌中，请等待！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show("The spectrometer is busy, please wait!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    }
                    return -1;
                }
                // Step stages here: 1 is "Q", 2 to 4 are the extra "S", "f0", "E01" sequence, 5 is
                // the "L" query, 6 is parsing and the closing "E".
                ShrReadType = 1;
                StrReceiver = "";
                BlnBusy = true;
                SendCommand("Q\r");
                ISWDelay(1500);
                // An "E03" reply to "Q" ends the method at once with a "not found" message. No "E"
                // is sent on this path.
                if (StrReceiver == "E03\r")
                {
                    BlnBusy = false;
                    if (ShrLanguage == 0)
                    {
                        MessageBox.Show("参数未找到！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show("Parameter not found!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    return -1;
                }
                // An "E06" reply to "Q" triggers a fixed sequence of "S", "f0" and "E01", each
                // followed by the same 1500 ms wait, before the "L" query. Step advances before
                // each command so the catch can name it.
                if (StrReceiver == "E06\r")
                {
                    Step++;
                    StrReceiver = "";
                    SendCommand("S\r");
                    ISWDelay(1500);

                    Step++;
                    StrReceiver = "";
                    SendCommand("f0\r");
                    ISWDelay(1500);
                    Step++;

                    StrReceiver = "";
                    SendCommand("E01\r");
                    ISWDelay(1500);
                }

                // Step is set directly to 5 so both paths, with or without the "E06" sequence,
                // report the "L" query under the same stage.
                Step = 5;
                StrReceiver = "";
                SendCommand("L\r");
                ISWDelay(1500);

                // With no reply to "L", the session is closed and the method fails. Here BlnBusy
                // is cleared after the wait, not before it.
                if (StrReceiver == "")
                {
                    SendCommand("E\r");
                    ISWDelay(1500);
                    BlnBusy = false;
                    return -1;
                }
                Step++;
                string[] SpecPara;
                // Reply fields: 0 is the spectrometer number, shown as text unchanged, 1 is the
                // grating count, 2 is the total step.
                SpecPara = StrReceiver.Split('\r');
                StrSpecNo = SpecPara[0];
                CboSpecNo.Text = StrSpecNo;
                ShrGratingCount = Convert.ToInt16(SpecPara[1]);
                BlnNotUse = true;
                // The list index is the grating count minus 2, so this assumes the list starts at
                // a count of 2. For example, 3 gratings select index 1. BlnNotUse keeps
                // CboGratingCount_SelectedIndexChanged from running here. An index past the end
                // throws, and the catch reports Step 6.
                CboGratingCount.SelectedIndex = ShrGratingCount - 2;
                BlnNotUse = false;
                LngTotalStep = Convert.ToInt32(SpecPara[2]);
                CboTotalStep.Text = LngTotalStep.ToString();

                Step++;
                StrReceiver = "";
                SendCommand("E\r");
                ISWDelay(1500);

                BlnBusy = false;
                return 1;

            }
            catch (Exception)
            {
                ShrReadType = 1;
                StrReceiver = "";
                SendCommand("E\r");
                ISWDelay(1500);

                BlnBusy = false;
                // Messages 2 to 4 cover the commands of the "E06" sequence, and 5 and 6 cover "L"
                // and its parsing or closing.
                switch (Step)
                {
                    case 1:
                        if (ShrLanguage == 0)
                        {
                            MessageBox.Show("函数GetSpecFixParam中“开始参数查询”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("An error occurred in the function GetSpecFixParam, \"start parameter query\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        break;
                    case 2:
                        if (ShrLanguage == 0)
                        {
                            MessageBox.Show("函数GetSpecFixParam中“开始参数设置”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("An error occurred in the function GetSpecFixParam, \"start parameter setting\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        break;
                    case 3:
                        if (ShrLanguage == 0)
                        {
                            MessageBox.Show("函数GetSpecFixParam中“关闭滤光片切换”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("An error occurred in the function GetSpecFixParam, \"turn off the filter switch\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        break;
                    case 4:
                        if (ShrLanguage == 0)
                        {
                            MessageBox.Show("函数GetSpecFixParam中“设置完成”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("An error occurred in the function GetSpecFixParam, \"set to complete\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        break;
                    case 5:
                        if (ShrLanguage == 0)
                        {
                            MessageBox.Show("函数GetSpecFixParam中“系统参数查询”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("An error occurred in the function GetSpecFixParam, \"system parameter query\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        break;
                    case 6:
                        if (ShrLanguage == 0)
                        {
                            MessageBox.Show("函数GetSpecFixParam中“结束查询”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("An error occurred in the function GetSpecFixParam, \"the end of the query\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        break;
                }
                return -1;
            }
        }

        /// <summary>
        /// Rebuilds the use-count list and the start-step box states when the user changes the
        /// filter count.
        /// </summary>
        private void CboFilterCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            short i;
            // -1 marks "no previous selection" when the use-count box is empty, so the restore
            // test below falls through to the last item.
            short PriCount = -1;
            // Programmatic updates in GetFilterFixParam set BlnNotUse and fill the lists
            // themselves, so the handler does nothing then.
            if (BlnNotUse == true)
            {
                return;
            }
            if (CboFilterUseCount.Text != "")
            {
                PriCount = Convert.ToInt16(CboFilterUseCount.Text);
            }
            CboFilterUseCount.Items.Clear();
            // The list holds "1" to count-1, so a count of 1 leaves it empty. CboFilterCount.Text
            // is parsed again on each pass and must be numeric.
            for (i = 1; i < Convert.ToInt16(CboFilterCount.Text); i++)
            {
                CboFilterUseCount.Items.Add(i.ToString());
            }
            // The old choice is kept only while it is below the new count; otherwise the last item
            // is selected. For example, a saved 5 with a new count of 3 lists "1" and "2" and
            // selects "2". An empty list gives SelectedIndex -1, which clears the selection.
            if (PriCount < Convert.ToInt16(CboFilterCount.Text) && PriCount != -1)
            {
                CboFilterUseCount.Text = PriCount.ToString();
            }
            else
            {
                CboFilterUseCount.SelectedIndex = CboFilterUseCount.Items.Count - 1;
            }

            // The loop starts at 1, so start-step box 0 is never enabled or disabled by this
            // handler.
            for (i = 1; i < 8; i++)
            {
                if (i < Convert.ToInt32(CboFilterCount.Text))
                {
                    TxtFilterStartStep[i].Enabled = true;
                }
                else
                {
                    TxtFilterStartStep[i].Enabled = false;
                }
            }
        }

        /// <summary>
        /// Adjusts the three grating slots and the start-grating list when the grating count
        /// changes, unless BlnNotUse is set.
        /// </summary>
        private void CboGratingCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i;
            int ID;
            if (BlnNotUse == true)
            {
                return;
            }
            // The current start grating is saved before the list is cleared. There is no try block
            // here, so empty or non-numeric text throws out of the handler.
            ID = Convert.ToInt16(CboStartGratingID.Text);
            CboStartGratingID.Items.Clear();

            // There are three grating slots. Slots below the count are enabled and listed as IDs
            // "1" to "n". Their parameter groups are editable only while BlnCalibration is true.
            // Unused slots are disabled and their four parameter boxes are reset to "0".
            for (i = 0; i < 3; i++)
            {
                if (i < Convert.ToInt16(CboGratingCount.Text))
                {
                    RadGrating[i].Enabled = true;
                    CboStartGratingID.Items.Add((i + 1).ToString());
                    if (BlnCalibration == true)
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
                    CboZeroStep[i].Text = "0";
                    CboReticleCount[i].Text = "0";
                    CboEmendation[i].Text = "0";
                    CboBlazeWaveLen[i].Text = "0";
                    TxtGratingSwitchWaveLen[i].Enabled = false;
                }
            }

            // Items are "1" to "n", so an ID below n is restored as typed, and an ID of n or more
            // selects the last item. For example, with n = 2, an ID of 1 is kept and an ID of 3
            // becomes "2".
            if (ID < CboStartGratingID.Items.Count)
            {
                CboStartGratingID.Text = ID.ToString();
            }
            else
            {
                CboStartGratingID.SelectedIndex = CboStartGratingID.Items.Count - 1;
            }
        }

        //滤光片轮工作参数查询（包括：起始位置，工作范围，对应的切换波长等）
        private short GetFilterUseParam()
        {
            // Step stages: 1 is "Q", 2 is the "p" query, 3 is parsing and wavelength updates, 4 is
            // the closing "E".
            int Step = 1;
            try
            {
                if (BlnBusy == true)
                {
                    if (ShrLanguage == 0)
                    {
                        MessageBox.Show("光谱仪忙碌中，请等待！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show("The spectrometer is busy, please wait!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    }
                    return -1;
                }
                BlnBusy = true;
                ShrReadType = 1;
                StrReceiver = "";
                SendCommand("Q\r");
                ISWDelay(1500);
                Step++;

                ShrReadType = 1;
                StrReceiver = "";
                BlnBusy = true;
                // The command embeds the current grating count. For example, ShrGratingCount 3
                // sends "p38\r". ShrGratingCount must already have been read by GetSpecFixParam.
                SendCommand("p" + ShrGratingCount.ToString() + "8\r");
                ISWDelay(1500);

                // As in GetFilterFixParam, the busy flag drops before parsing, and an empty reply
                // closes the session and returns -1.
                BlnBusy = false;
                if (StrReceiver == "")
                {
                    SendCommand("E\r");
                    ISWDelay(1500);
                    return -1;
                }

                string[] FilterInfo;
                FilterInfo = StrReceiver.Split('\r');
                Step++;
                // Besides the "OK" and "E01" to "E08" status tokens, a "/" in field 0 also means
                // there is nothing to parse. The method still closes with "E" and returns 1.
                if (FilterInfo[0] != "/" && FilterInfo[0] != "OK" && FilterInfo[0] != "E01" && FilterInfo[0] != "E02" && FilterInfo[0] != "E03" && FilterInfo[0] != "E04" && FilterInfo[0] != "E05" && FilterInfo[0] != "E06" && FilterInfo[0] != "E07" && FilterInfo[0] != "E08")
                {
                    // Field 0 is one more than the use count. For example, "3" gives a use count
                    // of 2, and that count is also written back to CboFilterUseCount.
                    ShrFilterUseCount = Convert.ToInt16(Convert.ToInt16(FilterInfo[0]) - 1);
                    CboFilterUseCount.Text = ShrFilterUseCount.ToString();

                    int i;
                    // After the count come pairs of (step, filter slot): [i] is the work step and
                    // [i+1] is the slot it belongs to. A use count of 2 reads fields 1 to 4.
                    for (i = 1; i <= 2 * ShrFilterUseCount; i += 2)
                    {
                        // The slot number from the reply is used directly as the array index. A
                        // slot outside LngFilterWorkStep's bounds throws, and the catch reports
                        // Step 3.
                        LngFilterWorkStep[Convert.ToInt32(FilterInfo[i + 1])] = Convert.ToInt32(FilterInfo[i]);
                    }

                    // For boxes 1 to 7, each used slot's work step is converted by
                    // StepToWaveLength, with the grating count as the first argument. The
                    // wavelength comes back by ref and is shown with no decimals. Boxes past the
                    // use count are disabled and keep their old text.
                    for (i = 1; i < 8; i++)
                    {
                        if (i <= ShrFilterUseCount)
                        {
                            StepToWaveLength(ShrGratingCount, LngFilterWorkStep[i], ref DblFilterWorkWavelen[i]);
                            TxtFilterWorkWaveLen[i].Text = DblFilterWorkWavelen[i].ToString("0");
                            TxtFilterWorkWaveLen[i].Enabled = true;
                        }
                        else
                        {
                            TxtFilterWorkWaveLen[i].Enabled = false;
                        }
                    }
                }

                Step++;
                StrReceiver = "";
                SendCommand("E\r");
                ISWDelay(1500);

                BlnBusy = false;
                return 1;
            }
            catch (Exception)
            {
                ShrReadType = 1;
                StrReceiver = "";
                SendCommand("E\r");
                ISWDelay(1500);

                BlnBusy = false;
                // Same recovery as the other queries: "E" is sent, BlnBusy is cleared, and the
                // stage message matches Step.
                switch (Step)
                {
                    case 1:
                        if (ShrLanguage == 0)
                        {
                            MessageBox.Show("函数GetFilterUseParam中“开始参数查询”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("An error occurred in the function GetFilterUseParam, \"start parameter query\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        break;
                    case 2:
                        if (ShrLanguage == 0)
                        {
                            MessageBox.Show("函数GetFilterUseParam中“滤光片工作范围查询”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("An error occurred in the function GetFilterUseParam, \"filter operating range query\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        break;
                    case 3:
                        if (ShrLanguage == 0)
                        {
                            MessageBox.Show("函数GetFilterUseParam中“滤光片工作范围参数赋值”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("An error occurred in the function GetFilterUseParam, \"set the operating range of the filter\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        break;
                    case 4:
                        if (ShrLanguage == 0)
                        {
                            MessageBox.Show("函数GetFilterUseParam中“结束查询”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("An error occurred in the function GetFilterUseParam, \"the end of the query\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        break;
                }
                return -1;
            }
        }
        //查询光谱仪型号
        private short GetSpecType()
        {
            // Step stages: 1 is the "?" exchange, 2 is the "OK" check, 3 is model parsing, 4 is
            // the double-out setup.
            int Step = 1;
            try
            {
                if (BlnBusy == true)
                {
                    if (ShrLanguage == 0)
                    {
                        MessageBox.Show("光谱仪忙碌中，请等待！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show("The spectrometer is busy, please wait!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    }
                    return -1;
                }
                ShrReadType = 1;
                StrReceiver = "";
                BlnBusy = true;
                // The "?" query gets a longer 5000 ms wait. It is sent without "Q", so no "E" is
                // sent on any success or failure path of this method.
                SendCommand("?\r");
                ISWDelay(5000);
                BlnBusy = false;

                Step++;

                string[] ConnectInfo;
                // A reply of 5 characters or fewer counts as no connection. BlnConnectStatus
                // becomes false and -1 is returned with no message and no change to the status
                // picture.
                if (StrReceiver.Length > 5)
                {
                    ConnectInfo = StrReceiver.Split('\r');
                    // Field 2 of the reply must be exactly "OK"; otherwise the connection is
                    // marked failed and a message is shown.
                    if (ConnectInfo[2] != "OK")
                    {
                        BlnBusy = false;
                        BlnConnectStatus = false;
                        if (ShrLanguage == 0)
                        {
                            MessageBox.Show("光谱仪连接失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("Spectrometer connection failed!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        return -1;
                    }

                    Step++;
                    BlnConnectStatus = true;
                    PicConnStatus.Image = Properties.Resources.Green;
                    // The model text is the first 4 characters of field 0 plus its last 3 or last
                    // 4 characters, depending on whether the fourth character from the end is "0".
                    // For example, "WXYZ0750" gives "WXYZ750" and "WXYZ1750" gives "WXYZ1750". A
                    // field shorter than 4 characters throws, and the catch reports Step 3.
                    if (ConnectInfo[0].Substring(ConnectInfo[0].Length - 4).Substring(0, 1) == "0")
                    {
                        StrSpecType = ConnectInfo[0].Substring(0, 4) + ConnectInfo[0].Substring(ConnectInfo[0].Length - 3);
                    }
                    else
                    {
                        StrSpecType = ConnectInfo[0].Substring(0, 4) + ConnectInfo[0].Substring(ConnectInfo[0].Length - 4);
                    }
                    CboSpecType.Text = StrSpecType;
                    // Conversion.Val reads the leading number of field 1 and gives 0 when there is
                    // none. That value is both the list index of CboDoubleOutType and
                    // ShrDoubleOutType. An index past the list throws, and the catch reports Step
                    // 3.
                    CboDoubleOutType.SelectedIndex = Convert.ToInt32(Microsoft.VisualBasic.Conversion.Val(ConnectInfo[1]));
                    ShrDoubleOutType = Convert.ToInt16(Microsoft.VisualBasic.Conversion.Val(ConnectInfo[1]));

                    Step++;
                    // Only type 1 enables ChkDoubleOutEnable. Any other type disables the
                    // checkbox, the switch status box and both double-out groups. For type 1, only
                    // the enable checkbox is changed here.
                    if (ShrDoubleOutType != 1)
                    {
                        ChkDoubleOutEnable.Enabled = false;
                        ChkDoubleOutSwitchStatus.Enabled = false;
                        GrpDoubleOutHand.Enabled = false;
                        GrpDoubleOutAuto.Enabled = false;
                    }
                    else
                    {
                        ChkDoubleOutEnable.Enabled = true;
                    }

                    return 1;
                }

                BlnBusy = false;

                BlnConnectStatus = false;

                return -1;
            }
            catch (Exception)
            {
                BlnBusy = false;
                BlnConnectStatus = false;
                PicConnStatus.Image = Properties.Resources.Red;
                // Any exception here marks the device disconnected, shows the red status picture
                // and closes ISWPort. The port must be reopened before any later query can reach
                // the device.
                ISWPort.Close();

                switch (Step)
                {
                    case 1:
                        if (ShrLanguage == 0)
                        {
                            MessageBox.Show("函数GetSpecType中“联络光谱仪”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("An error occurred in the function GetSpecType, \"connection spectrometer\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        break;
                    case 2:
                        if (ShrLanguage == 0)
                        {
                            MessageBox.Show("函数GetSpecType中“联络信息分析”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("An error occurred in the function GetSpecType, \"contact information analysis\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        break;
                    case 3:
                        if (ShrLanguage == 0)
                        {
                            MessageBox.Show("函数GetSpecType中“设置系统参数”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("An error occurred in the function GetSpecType, \"set system parameters\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        break;
                    case 4:
                        if (ShrLanguage == 0)
                        {
                            MessageBox.Show("函数GetSpecType中“设置双出口参数”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("An error occurred in the function GetSpecType, \"set the double exit parameters\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        break;
                }
                return -1;


            }
        }
        #endregion

    }
}
