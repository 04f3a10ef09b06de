/*
 * Highlights each parameter input on this control in LightCyan while it has focus, and puts back
 * the system window color when focus leaves. It also drives a spectrometer over a text command
 * link to write filter-wheel and exit-1 positions and to read grating switch positions. Commands
 * go out through SendCommand, each ending in a carriage return and followed by a 1500 ms ISWDelay,
 * and the one reply parsed here is read from StrReceiver, which is emptied before each command.
 * Setting sessions open with S and close with E01, and the query opens with Q and closes with E.
 * BlnBusy keeps two exchanges from overlapping, and ShrLanguage picks Chinese (0) or English for
 * every message box.
 */
using System;
using Microsoft.VisualBasic;
using System.IO.Ports;
using System.Windows.Forms;

using System.Drawing;

namespace _FENRIREL
{
	public partial class ISWU : UserControl
    {
        /// <summary>
        /// Leave handlers restore SystemColors.Window rather than a fixed white, so the box follows
        /// the current system colors once focus moves on. Each control given a Leave handler here
        /// also has an Enter handler here that sets LightCyan. Both halves are needed, or a box
        /// stays highlighted or never lights up.
        /// </summary>
        private void NumRunToValue_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            NumRunToValue.BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// This is the Enter counterpart: LightCyan marks the one parameter input that has focus,
        /// and only the matching Leave handler clears it again.
        /// </summary>
        private void NumRunToValue_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            NumRunToValue.BackColor = System.Drawing.Color.LightCyan;
        }

        private void CboSpeed_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboSpeed.BackColor = System.Drawing.SystemColors.Window;
        }

        private void CboSpeed_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboSpeed.BackColor = System.Drawing.Color.LightCyan;
        }

        private void NumDoubleOutSwitchWaveLen_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            NumDoubleOutSwitchWaveLen.BackColor = System.Drawing.SystemColors.Window;
        }

        private void NumDoubleOutSwitchWaveLen_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            NumDoubleOutSwitchWaveLen.BackColor = System.Drawing.Color.LightCyan;
        }

        private void Txt1GratingSwitchWaveLen_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            Txt1GratingSwitchWaveLen.BackColor = System.Drawing.SystemColors.Window;
        }

        private void Txt2GratingSwitchWaveLen_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            Txt2GratingSwitchWaveLen.BackColor = System.Drawing.SystemColors.Window;
        }

        private void Txt3GratingSwitchWaveLen_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            Txt3GratingSwitchWaveLen.BackColor = System.Drawing.SystemColors.Window;
        }

        private void TxtStartWaveLen_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            TxtStartWaveLen.BackColor = System.Drawing.SystemColors.Window;
        }

        private void CboSpecType_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboSpecType.BackColor = System.Drawing.SystemColors.Window;
        }

        private void CboDoubleOutType_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboDoubleOutType.BackColor = System.Drawing.SystemColors.Window;
        }

        private void CboSpecNo_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboSpecNo.BackColor = System.Drawing.SystemColors.Window;
        }

        private void CboGratingCount_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboGratingCount.BackColor = System.Drawing.SystemColors.Window;
        }

        private void CboTotalStep_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboTotalStep.BackColor = System.Drawing.SystemColors.Window;
        }

        private void CboZeroStep1_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboZeroStep1.BackColor = System.Drawing.SystemColors.Window;
        }

        private void CboEmendation1_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboEmendation1.BackColor = System.Drawing.SystemColors.Window;
        }

        private void CboZeroStep2_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboZeroStep2.BackColor = System.Drawing.SystemColors.Window;
        }

        private void CboEmendation2_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboEmendation2.BackColor = System.Drawing.SystemColors.Window;
        }

        private void CboZeroStep3_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboZeroStep3.BackColor = System.Drawing.SystemColors.Window;
        }

        private void CboEmendation3_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboEmendation3.BackColor = System.Drawing.SystemColors.Window;
        }

        private void CboReticleCount1_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboReticleCount1.BackColor = System.Drawing.SystemColors.Window;
        }

        private void CboBlazeWaveLen1_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboBlazeWaveLen1.BackColor = System.Drawing.SystemColors.Window;
        }

        private void CboReticleCount2_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboReticleCount2.BackColor = System.Drawing.SystemColors.Window;
        }

        private void CboBlazeWaveLen2_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboBlazeWaveLen2.BackColor = System.Drawing.SystemColors.Window;
        }

        private void CboReticleCount3_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboReticleCount3.BackColor = System.Drawing.SystemColors.Window;
        }

        private void CboBlazeWaveLen3_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboBlazeWaveLen3.BackColor = System.Drawing.SystemColors.Window;
        }

        private void CboFilterCount_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboFilterCount.BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// Leaving the total-step box only recolors it. The filter start steps are recomputed in
        /// CboFilterTotalStep_TextChanged on each text change, not on leave.
        /// </summary>
        private void CboFilterTotalStep_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboFilterTotalStep.BackColor = System.Drawing.SystemColors.Window;
        }

        private void TxtFilterZeroStep_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            TxtFilterZeroStep.BackColor = System.Drawing.SystemColors.Window;
        }

        private void CboFilterUseCount_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboFilterUseCount.BackColor = System.Drawing.SystemColors.Window;
        }

        private void Txt1FilterStartStep_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            Txt1FilterStartStep.BackColor = System.Drawing.SystemColors.Window;
        }

        private void Txt2FilterStartStep_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            Txt2FilterStartStep.BackColor = System.Drawing.SystemColors.Window;
        }

        private void Txt3FilterStartStep_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            Txt3FilterStartStep.BackColor = System.Drawing.SystemColors.Window;
        }

        private void Txt4FilterStartStep_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            Txt4FilterStartStep.BackColor = System.Drawing.SystemColors.Window;
        }

        private void Txt5FilterStartStep_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            Txt5FilterStartStep.BackColor = System.Drawing.SystemColors.Window;
        }

        private void Txt1FilterWorkWaveLen_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            Txt1FilterWorkWaveLen.BackColor = System.Drawing.SystemColors.Window;
        }

        private void Txt2FilterWorkWaveLen_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            Txt2FilterWorkWaveLen.BackColor = System.Drawing.SystemColors.Window;
        }

        private void Txt3FilterWorkWaveLen_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            Txt3FilterWorkWaveLen.BackColor = System.Drawing.SystemColors.Window;
        }

        private void Txt4FilterWorkWaveLen_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            Txt4FilterWorkWaveLen.BackColor = System.Drawing.SystemColors.Window;
        }

        private void Txt5FilterWorkWaveLen_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            Txt5FilterWorkWaveLen.BackColor = System.Drawing.SystemColors.Window;
        }

        private void TxtDoubleOutAddOrSubValue_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            TxtDoubleOutAddOrSubValue.BackColor = System.Drawing.SystemColors.Window;
        }

        private void TxtDoubleOutRunToValue_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            TxtDoubleOutRunToValue.BackColor = System.Drawing.SystemColors.Window;
        }

        private void TxtDoubleOut1OutStartStep_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            TxtDoubleOut1OutStartStep.BackColor = System.Drawing.SystemColors.Window;
        }

        private void TxtDoubleOut1OutStartStep_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            TxtDoubleOut1OutStartStep.BackColor = System.Drawing.Color.LightCyan;
        }

        private void TxtDoubleOutRunToValue_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            TxtDoubleOutRunToValue.BackColor = System.Drawing.Color.LightCyan;
        }

        private void TxtDoubleOutAddOrSubValue_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            TxtDoubleOutAddOrSubValue.BackColor = System.Drawing.Color.LightCyan;
        }

        /// <summary>
        /// Focus changes on the filter inputs only recolor them. No value is checked or sent here.
        /// </summary>
        private void CboFilterCount_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboFilterCount.BackColor = System.Drawing.Color.LightCyan;
        }

        private void CboFilterTotalStep_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboFilterTotalStep.BackColor = System.Drawing.Color.LightCyan;
        }

        private void TxtFilterZeroStep_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            TxtFilterZeroStep.BackColor = System.Drawing.Color.LightCyan;
        }

        private void CboFilterUseCount_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboFilterUseCount.BackColor = System.Drawing.Color.LightCyan;
        }

        private void Txt1FilterStartStep_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            Txt1FilterStartStep.BackColor = System.Drawing.Color.LightCyan;
        }

        private void Txt2FilterStartStep_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            Txt2FilterStartStep.BackColor = System.Drawing.Color.LightCyan;
        }

        private void Txt3FilterStartStep_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            Txt3FilterStartStep.BackColor = System.Drawing.Color.LightCyan;
        }

        private void Txt4FilterStartStep_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            Txt4FilterStartStep.BackColor = System.Drawing.Color.LightCyan;
        }

        private void Txt5FilterStartStep_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            Txt5FilterStartStep.BackColor = System.Drawing.Color.LightCyan;
        }

        private void Txt1FilterWorkWaveLen_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            Txt1FilterWorkWaveLen.BackColor = System.Drawing.Color.LightCyan;
        }

        private void Txt2FilterWorkWaveLen_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            Txt2FilterWorkWaveLen.BackColor = System.Drawing.Color.LightCyan;
        }

        private void Txt3FilterWorkWaveLen_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            Txt3FilterWorkWaveLen.BackColor = System.Drawing.Color.LightCyan;
        }

        private void Txt4FilterWorkWaveLen_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            Txt4FilterWorkWaveLen.BackColor = System.Drawing.Color.LightCyan;
        }

        private void Txt5FilterWorkWaveLen_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            Txt5FilterWorkWaveLen.BackColor = System.Drawing.Color.LightCyan;
        }

        private void CboZeroStep1_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboZeroStep1.BackColor = System.Drawing.Color.LightCyan;
        }

        private void CboEmendation1_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboEmendation1.BackColor = System.Drawing.Color.LightCyan;
        }

        private void CboZeroStep2_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboZeroStep2.BackColor = System.Drawing.Color.LightCyan;
        }

        private void CboEmendation2_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboEmendation2.BackColor = System.Drawing.Color.LightCyan;
        }

        private void CboZeroStep3_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboZeroStep3.BackColor = System.Drawing.Color.LightCyan;
        }

        private void CboEmendation3_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboEmendation3.BackColor = System.Drawing.Color.LightCyan;
        }

        private void CboReticleCount1_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboReticleCount1.BackColor = System.Drawing.Color.LightCyan;
        }

        private void CboBlazeWaveLen1_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboBlazeWaveLen1.BackColor = System.Drawing.Color.LightCyan;
        }

        private void CboReticleCount2_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboReticleCount2.BackColor = System.Drawing.Color.LightCyan;
        }

        private void CboBlazeWaveLen2_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboBlazeWaveLen2.BackColor = System.Drawing.Color.LightCyan;
        }

        private void CboReticleCount3_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboReticleCount3.BackColor = System.Drawing.Color.LightCyan;
        }

        private void CboBlazeWaveLen3_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboBlazeWaveLen3.BackColor = System.Drawing.Color.LightCyan;
        }

        /// <summary>
        /// The start wavelength box is also written by GetGratingSwitchParam. Entering it only
        /// changes its color and triggers no conversion.
        /// </summary>
        private void TxtStartWaveLen_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            TxtStartWaveLen.BackColor = System.Drawing.Color.LightCyan;
        }

        /// <summary>
        /// CboStartGratingID is filled from CalcGratingID's result in GetGratingSwitchParam. Like
        /// the others, its Leave handler only resets the color.
        /// </summary>
        private void CboStartGratingID_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboStartGratingID.BackColor = System.Drawing.SystemColors.Window;
        }

        private void CboStartGratingID_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboStartGratingID.BackColor = System.Drawing.Color.LightCyan;
        }

        private void Txt3GratingSwitchWaveLen_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            Txt3GratingSwitchWaveLen.BackColor = System.Drawing.Color.LightCyan;
        }

        private void Txt2GratingSwitchWaveLen_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            Txt2GratingSwitchWaveLen.BackColor = System.Drawing.Color.LightCyan;
        }

        private void Txt1GratingSwitchWaveLen_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            Txt1GratingSwitchWaveLen.BackColor = System.Drawing.Color.LightCyan;
        }

        private void CboSpecType_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboSpecType.BackColor = System.Drawing.Color.LightCyan;
        }

        private void CboDoubleOutType_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboDoubleOutType.BackColor = System.Drawing.Color.LightCyan;
        }

        private void CboSpecNo_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboSpecNo.BackColor = System.Drawing.Color.LightCyan;
        }

        private void CboGratingCount_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboGratingCount.BackColor = System.Drawing.Color.LightCyan;
        }

        private void CboTotalStep_Enter(System.Object eventSender, System.EventArgs eventArgs)
        {
            CboTotalStep.BackColor = System.Drawing.Color.LightCyan;
        }

        /// <summary>
        /// Spreads the filter wheel's total steps evenly over the filters and writes each filter's
        /// start step into the TxtFilterStartStep boxes, with the first always at 0. Because
        /// TextChanged fires on every edit, each keystroke recomputes from the partly typed value.
        /// </summary>
        private void CboFilterTotalStep_TextChanged(System.Object eventSender, System.EventArgs eventArgs)
        {
            try
            {
                // While BlnNotUse is true the handler returns at once, so text set in that state
                // leaves the start-step boxes as they are.
                if (BlnNotUse)
                    return;

                // Integer division truncates: a total of 1000 with 3 filters gives 333, so the
                // boxes read 0, 333 and 666. A count of 0 throws DivideByZeroException, and empty
                // or non-numeric text throws FormatException. Both land in the catch and show a
                // message.
                var lFilterStartStep = Convert.ToInt64(CboFilterTotalStep.Text) / Convert.ToInt16(CboFilterCount.Text);

                // The count text is parsed again on each pass, and only the first CboFilterCount
                // boxes are written, so boxes beyond that count keep their earlier values. If the
                // count exceeds the array length, IndexOutOfRangeException reaches the catch after
                // the earlier boxes were already updated.
                for (int i = 0;i <= Convert.ToInt16(CboFilterCount.Text) - 1; i++)
                    TxtFilterStartStep[i].Text = (i * lFilterStartStep).ToString();
            }
            catch (Exception e)
            {
                // ShrLanguage 0 picks the Chinese message and any other value picks English. The
                // exception text is appended in both.
                if (ShrLanguage == 0)
                {
                    MessageBox.Show("函数CboFilterTotalStep_TextChanged中报错：" + e.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show("An error occurred in the function CboFilterTotalStep_TextChanged: " + e.Message, "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Writes the filter-wheel setup in one setting session, then reads it back through
        /// GetFilterFixParam, whose result isn't checked. Returns 1 when every command went out
        /// without an exception, and -1 when busy or on any exception. lFilterStartStep must hold
        /// at least sFilterCount entries. With 5 filters the session sends 10 commands, each
        /// followed by a 1500 ms wait, plus one extra wait: about 16.5 seconds before the read-back
        /// starts.
        /// </summary>
        private short SetFilterFixParam(short sFilterCount, long lFilterTotalStep, int iFilterZeroStep, long[] lFilterStartStep)
        {
            // iErrCode records how far the sequence got. It starts at 1 and is raised after each
            // stage, so the catch can name the failing one. For example, an exception while
            // sending the F command leaves it at 2 and shows the "basic parameters of the filter"
            // message.
            int iErrCode = 1;

            try
            {
                // The busy check runs before anything is sent, so an exchange already in progress
                // is never interleaved with this one.
                if (BlnBusy)
                {
                    if (ShrLanguage == 0)
                    {
                        MessageBox.Show("光谱仪忙碌中，请等待！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show("The spectrometer is busy, please wait!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    // Busy returns the same -1 as a failed exchange, so a caller can't tell the
                    // two apart from the result.
                    return -1;
                }

                ShrReadType = 1;
                // Emptying StrReceiver before each command keeps text from earlier commands out of
                // what is read after the wait. This method reads no reply, but
                // GetGratingSwitchParam depends on the same step.
                StrReceiver = "";
                // BlnBusy is raised before the first command and lowered on both the success and
                // exception paths.
                BlnBusy = true;

                // After S, the values go out in a fixed order: filter count with F, zero step,
                // total step, then one start step per filter. This order differs from the
                // parameter order of the method's signature.
                SendCommand("S\r");
                ISWDelay(1500);
                iErrCode += 1;

                StrReceiver = "";
                // The count is sent as F followed by its decimal digits, so 5 filters sends
                // "F5\r".
                SendCommand("F" + sFilterCount + "\r");
                ISWDelay(1500);
                iErrCode += 1;

                StrReceiver = "";
                // The zero step is sent as a bare number, before the total step, even though the
                // method takes the total step first.
                SendCommand(iFilterZeroStep + "\r");
                ISWDelay(1500);
                iErrCode += 1;

                StrReceiver = "";
                // The total step is also a bare decimal number; a total of 4000 sends "4000\r".
                SendCommand(lFilterTotalStep + "\r");
                ISWDelay(1500);
                iErrCode += 1;

                int i;
                // Sends one line per filter, from index 0 up to sFilterCount - 1. iErrCode stays
                // at 5 for the whole loop, so a failure on any filter gives the same "location of
                // the filter" message.
                for (i = 0; i <= sFilterCount - 1; i++)
                {
                    StrReceiver = "";
                    SendCommand(lFilterStartStep[i] + "\r");
                    ISWDelay(1500);
                }
                iErrCode += 1;

                StrReceiver = "";
                // E01 closes the setting session. iErrCode is 6 here, so a failure in this command
                // or in either of the waits after it shows the "exit parameter setting" message.
                SendCommand("E01\r");
                ISWDelay(1500);

                // A second 1500 ms wait follows the closing command before BlnBusy is lowered,
                // giving 3000 ms after E01 in total.
                ISWDelay(1500);
                // BlnBusy is cleared before the read-back. A method using the busy guard seen in
                // this file would otherwise show the busy message and return -1.
                BlnBusy = false;

                iErrCode += 1;
                // An exception from the read-back reaches the catch with iErrCode at 7 and shows
                // the "display filter basic parameters" message. By then every setting command has
                // already been sent.
                GetFilterFixParam();

                return 1;
            }
            catch (Exception)
            {
                // Clearing BlnBusy first stops one failed exchange from blocking every later call
                // with the busy message.
                BlnBusy = false;
                // iErrCode can only be 1 to 7 at this point, and each value has its own message.
                switch (iErrCode)
                {
                    case 1:
                        {
                            if (ShrLanguage == 0)
                            {
                                MessageBox.Show("函数SetFilterFixParam中“开始参数设置”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                MessageBox.Show("An error occurred in the function SetFilterParam, \"start parameter setting\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            break;
                        }

                    case 2:
                        {
                            if (ShrLanguage == 0)
                            {
                                MessageBox.Show("函数SetFilterFixParam中“建立滤光片组”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                MessageBox.Show("An error occurred in the function SetFilterParam, \"set the basic parameters of the filter\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            break;
                        }

                    case 3:
                        {
                            if (ShrLanguage == 0)
                            {
                                MessageBox.Show("函数SetFilterFixParam中“设置滤光片轮零位位置”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                MessageBox.Show("An error occurred in the function SetFilterParam, \"set the zero position of the filter wheel\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            break;
                        }

                    case 4:
                        {
                            if (ShrLanguage == 0)
                            {
                                MessageBox.Show("函数SetFilterFixParam中“设置滤光片轮总步数”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                MessageBox.Show("An error occurred in the function SetFilterParam, \"set the total steps of the filter wheel\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            break;
                        }

                    case 5:
                        {
                            if (ShrLanguage == 0)
                            {
                                MessageBox.Show("函数SetFilterFixParam中“设置各滤光片定位位置”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                MessageBox.Show("An error occurred in the function SetFilterParam, \"set the location of the filter\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            break;
                        }

                    case 6:
                        {
                            if (ShrLanguage == 0)
                            {
                                MessageBox.Show("函数SetFilterParam中“退出参数设置”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                MessageBox.Show("An error occurred in the function SetFilterParam, \"exit parameter setting\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            break;
                        }

                    case 7:
                        {
                            if (ShrLanguage == 0)
                            {
                                MessageBox.Show("函数SetFilterParam中“刷新显示滤光片固定参数”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                MessageBox.Show("An error occurred in the function SetFilterParam, \"display filter basic parameters\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            break;
                        }
                }

                return -1;
            }
        }

        /// <summary>
        /// Writes the exit-1 start step in a three-command setting session (S, W with the step,
        /// E01), then refreshes the shown values through GetDoubleOutPara. Returns 1 on success,
        /// and -1 when busy or on an exception. For lStep 12000 the middle command is "W12000\r".
        /// </summary>
        private short SetDoubleOut1OutStartStep(long lStep)
        {
            int iErrCode = 1;

            try
            {
                if (BlnBusy)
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
                SendCommand("S\r");
                ISWDelay(1500);

                // Here iErrCode is raised before each command rather than after it. So 2 covers
                // sending W and its wait, and 3 covers E01.
                iErrCode += 1;
                StrReceiver = "";
                SendCommand("W" + lStep + "\r");
                ISWDelay(1500);

                iErrCode += 1;
                StrReceiver = "";
                SendCommand("E01\r");
                ISWDelay(1500);

                // BlnBusy is cleared before the refresh, as in SetFilterFixParam.
                BlnBusy = false;

                // iErrCode is still 3 during this call, so an exception from GetDoubleOutPara
                // shows the "end parameter setting" message even though the session is already
                // closed.
                GetDoubleOutPara();

                return 1;
            }
            catch (Exception)
            {
                // BlnBusy is reset before the stage message is shown, so later calls are not
                // refused as busy.
                BlnBusy = false;

                switch (iErrCode)
                {
                    case 1:
                        {
                            if (ShrLanguage == 0)
                            {
                                MessageBox.Show("函数SetDoubleOut1OutStartStep中“开始参数设置”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                MessageBox.Show("An error occurred in the function SetDoubleOut1OutStartStep, \"start parameter setting\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            break;
                        }

                    case 2:
                        {
                            if (ShrLanguage == 0)
                            {
                                MessageBox.Show("函数SetDoubleOut1OutStartStep中“1出口定位位置”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                MessageBox.Show("An error occurred in the function SetDoubleOut1OutStartStep, \"set the location of exit 1\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            break;
                        }

                    case 3:
                        {
                            if (ShrLanguage == 0)
                            {
                                MessageBox.Show("函数SetDoubleOut1OutStartStep中“结束参数设置”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                MessageBox.Show("An error occurred in the function SetDoubleOut1OutStartStep, \"end parameter setting\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            break;
                        }
                }

                return -1;
            }
        }

        /// <summary>
        /// Reads the grating switch steps, start step and start position mode from the instrument
        /// and shows them as wavelengths, grating number and radio-button state. It sends Q then P
        /// and splits the P reply on carriage returns. It sends E whether it succeeds, gets an
        /// empty reply or throws. Returns 1 on success, including an "OK" reply that carries no
        /// values, and -1 when busy, when no reply arrived, or on an exception.
        /// </summary>
        private short GetGratingSwitchParam()
        {
            // There are four stages: 1 covers Q, 2 covers P and the empty-reply check, 3 covers
            // parsing and display, and 4 covers the closing E.
            int iErrCode = 1;

            try
            {
                if (BlnBusy)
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

                iErrCode += 1;
                StrReceiver = "";
                SendCommand("P\r");
                ISWDelay(1500);

                // BlnBusy is lowered as soon as P's wait ends, before the reply is parsed and
                // before E is sent. It is set false again after E.
                BlnBusy = false;

                // An empty reply means nothing arrived within the 1500 ms wait. In that case the
                // method sends E and returns without changing any field.
                if (StrReceiver == "")
                {
                    SendCommand("E\r");
                    ISWDelay(1500);
                    return -1;
                }

                short i;

                // The reply is taken as carriage-return-separated fields. With three gratings,
                // "1\r1000\r2000\r3000\r500" gives mode 1, switch steps 1000, 2000 and 3000, and
                // start step 500.
                string[] strSen = StrReceiver.Split('\r');

                iErrCode += 1;
                // A first field of exactly "OK" applies no values, so fields and boxes keep their
                // old contents. The method still sends E and returns 1.
                if (strSen[0] != "OK")
                {
                    // The mode is parsed as a short. Non-numeric text throws FormatException and
                    // shows the stage-3 message.
                    ShrStartPosiMode = Convert.ToInt16(strSen[0]);
                    // Field i + 1 holds grating i's switch step, so fields 1 to ShrGratingCount
                    // are read. Too few fields throws IndexOutOfRangeException, and entries
                    // already filled keep their new values.
                    for (i = 0; i <= ShrGratingCount - 1; i++)
                    {
                        LngGratingSwitchStep[i] = Convert.ToInt64(strSen[i + 1]);
                        // Gratings are numbered from 1 when passed to StepToWaveLength, hence i +
                        // 1. A grating marked absent in BlnGratingExist gets the fixed value 0.888
                        // instead of a conversion, and that value is shown in its box.
                        if (BlnGratingExist[i])
                        {
                            StepToWaveLength((short)(i + 1), LngGratingSwitchStep[i], ref DblGratingSwitchWaveLen[i]);
                        }
                        else
                        {
                            DblGratingSwitchWaveLen[i] = 0.888;
                        }
                        TxtGratingSwitchWaveLen[i].Text = DblGratingSwitchWaveLen[i].ToString();
                    }

                    // The start step is always read from field 4, whatever ShrGratingCount is, so
                    // the reply must hold at least five fields.
                    LngStartStep = Convert.ToInt32(strSen[4]);
                    // CalcGratingID must run first. It sets ShrStartGratingID from the start step,
                    // and that grating number is then used to convert the same step into
                    // DblStartWaveLen.
                    CalcGratingID(LngStartStep, ref ShrStartGratingID);

                    StepToWaveLength(ShrStartGratingID, LngStartStep, ref DblStartWaveLen);
                    CboStartGratingID.Text = ShrStartGratingID.ToString();
                    // Both values are shown with default ToString formatting.
                    TxtStartWaveLen.Text = DblStartWaveLen.ToString();

                    // Mode 0 checks RadStartPosiMode0. Any other value, not just 1, checks
                    // RadStartPosiMode1.
                    if (ShrStartPosiMode == 0)
                    {
                        RadStartPosiMode0.Checked = true;
                    }
                    else
                    {
                        RadStartPosiMode1.Checked = true;
                    }
                }

                iErrCode += 1;
                StrReceiver = "";
                SendCommand("E\r");
                ISWDelay(1500);
                BlnBusy = false;

                return 1;
            }
            catch (Exception)
            {
                // The catch closes the query with E whatever stage failed. It first resets
                // ShrReadType and empties StrReceiver, as the normal path does before a command.
                ShrReadType = 1;
                StrReceiver = "";
                SendCommand("E\r");
                ISWDelay(1500);
                BlnBusy = false;

                // Each stage value from 1 to 4 has its own message. The method then returns -1.
                switch (iErrCode)
                {
                    case 1:
                        {
                            if (ShrLanguage == 0)
                            {
                                MessageBox.Show("函数GetGratingSwitchParam中“开始参数查询”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                MessageBox.Show("An error occurred in the function GetGratingSwitchParam, \"start parameter query\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            break;
                        }

                    case 2:
                        {
                            if (ShrLanguage == 0)
                            {
                                MessageBox.Show("函数GetGratingSwitchParam中“光栅定位位置查询”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                MessageBox.Show("An error occurred in the function GetGratingSwitchParam, \"grating switching position query\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            break;
                        }

                    case 3:
                        {
                            if (ShrLanguage == 0)
                            {
                                MessageBox.Show("函数GetGratingSwitchParam中“光栅定位位置赋值”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                MessageBox.Show("An error occurred in the function GetGratingSwitchParam, \"grating positioning position assignment\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            break;
                        }

                    case 4:
                        {
                            if (ShrLanguage == 0)
                            {
                                MessageBox.Show("函数GetGratingSwitchParam中“结束查询”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                MessageBox.Show("An error occurred in the function GetGratingSwitchParam, \"the end of the query\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            break;
                        }
                }

                return -1;
            }
        }
    }
}
