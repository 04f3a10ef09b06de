/*
 * These WinForms handlers let the user change spectrometer settings: the double-exit switch, the
 * filter power-on status, and the basic and grating-switch parameters. They also lock or unlock
 * the related controls while commands run. Each handler checks two flags in the same order before
 * it sends anything: BlnConnectStatus must be true and BlnBusy must be false. ShrLanguage picks
 * the message text, with 0 giving Chinese and any other value giving English. Device commands are
 * bracketed by RunningLimit(false) and RunningLimit(true), and the catch blocks clear BlnBusy.
 * When code sets a checkbox itself, it sets BlnNotUse around that change so that the
 * CheckedChanged handler returns without sending a command.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace _FENRIREL
{
	public partial class ISWU
	{
		#region 双出口切换状态
		/// <summary>
		/// Sends the checkbox's new state to the instrument as 1 or 0. Afterwards it shows the
		/// status the instrument reports and enables the wavelength controls to match.
		/// </summary>
		private void ChkDoubleOutSwitchStatus_CheckedChanged(object sender, EventArgs e)
		{
			// intStep records the stage reached, so the catch block can tell the user which stage
			// failed: 1 means checks and assignments, 2 means the device command.
			int intStep = 1;
			try
			{
				// BlnNotUse is true only while code is setting the box itself. In that case
				// nothing is sent and no message is shown.
				if (BlnNotUse == true)
				{
					return;
				}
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
					return;
				}
				if (BlnBusy)
				{
					if (ShrLanguage == 0)
					{
						MessageBox.Show("光谱仪忙碌中，请等待！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
					{
						MessageBox.Show("The spectrometer is busy, please wait!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					// The box has already flipped, so it is put back to the stored
					// ShrDoubleOutSwitchStatus. Zero gives unchecked and any other value gives
					// checked. The BlnNotUse wrapper makes the re-entrant call return at the first
					// check instead of showing this message again.
					BlnNotUse = true;
					ChkDoubleOutSwitchStatus.Checked = Convert.ToBoolean(ShrDoubleOutSwitchStatus);
					BlnNotUse = false;
					return;
				}
				// Stage 2 covers RunningLimit(false), the device command and the resync. A throw
				// here must unlock the controls again.
				intStep = intStep + 1;
				//更改运行限制
				RunningLimit(false);
				// Convert.ToInt16 on a bool gives 1 for checked and 0 for unchecked.
				SetDoubleOutSwitchStatus(Convert.ToInt16(ChkDoubleOutSwitchStatus.Checked));
				RunningLimit(true);
				// The box goes back to the status the instrument took, which is unchanged when the
				// command failed.
				BlnNotUse = true;
				ChkDoubleOutSwitchStatus.Checked = Convert.ToBoolean(ShrDoubleOutSwitchStatus);
				BlnNotUse = false;
				// The wavelength value and its Set button are usable only while the switch status
				// is on.
				NumDoubleOutSwitchWaveLen.Enabled = ChkDoubleOutSwitchStatus.Checked;
				BtnDoubleOutSwitchWaveLenSet.Enabled = ChkDoubleOutSwitchStatus.Checked;
			}
			catch (Exception ex)
			{
				// BlnBusy is cleared so that later handlers are not blocked by the busy check.
				BlnBusy = false;
				switch (intStep)
				{
					case 1:
						if (ShrLanguage == 0)
						{
							MessageBox.Show("函数ChkDoubleOutSwitchStatus_CheckedChanged中“判断或赋值”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						else
						{
							MessageBox.Show("An error occurred in the function ChkDoubleOutSwitchStatus_CheckedChanged, \"check or assign\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						break;
					case 2:
						// Stage 1 throws before RunningLimit(false) runs, so only stage 2 needs to
						// unlock the controls.
						RunningLimit(true);
						if (ShrLanguage == 0)
						{
							MessageBox.Show("函数ChkDoubleOutSwitchStatus_CheckedChanged中“设置双出口切换状态”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						else
						{
							MessageBox.Show("An error occurred in the function ChkDoubleOutSwitchStatus_CheckedChanged, \"set the double exit switch state\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						break;
				}


			}
		}
		#endregion
		#region 滤光片开机状态

		/// <summary>
		/// Sends the filter power-on status as 1 or 0 from the checkbox. Unlike the double-exit
		/// handler, it does not call RunningLimit, and it does not read the status back into the
		/// box afterwards.
		/// </summary>
		private void ChkFilterStatus_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (BlnNotUse == true)
				{
					return;
				}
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
					return;
				}
				if (BlnBusy)
				{
					if (ShrLanguage == 0)
					{
						MessageBox.Show("光谱仪忙碌中，请等待！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
					{
						MessageBox.Show("The spectrometer is busy, please wait!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					// No command was sent, so the box goes back to the stored status.
					BlnNotUse = true;
					// Zero in ShrFilterStatus unchecks the box and any other value checks it.
					ChkFilterStatus.Checked = Convert.ToBoolean(ShrFilterStatus);
					BlnNotUse = false;
					return;
				}
				SetFilterStatus(Convert.ToInt16(ChkFilterStatus.Checked));
			}
			catch (Exception ex)
			{
				BlnBusy = false;
				if (ShrLanguage == 0)
				{
					MessageBox.Show("函数ChkFilterStatus_CheckedChanged中“切换是否启用滤光片”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					MessageBox.Show("An error occurred in the function ChkFilterStatus_CheckedChanged, \"switch to enable the filter\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}

		#endregion
		#region 设置基础参数
		/// <summary>
		/// Validates the form and then writes the parameters. The fixed instrument parameters are
		/// written only in calibration mode, and only after the user confirms. The grating-switch
		/// and power-on positioning parameters are written on every valid click. intStep records
		/// how far the method got, and the catch block reports that stage.
		/// </summary>
		private void BtnSpecOk_Click(object sender, EventArgs e)
		{
			int intStep = 1;
			// Stays 0 unless the second power-on position radio button is checked.
			Int16 shrStartPosiMode = 0;
			Int16 shrIndex = 0;
			//光栅切换波长
			Double[] dblGratingSwitchWaveLen = new double[3];
			try
			{
				//检验数据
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
					return;
				}
				if (BlnBusy)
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
				// Only gratings flagged in BlnGratingExist have their switch wavelength checked
				// and parsed. A blank box for an absent grating is accepted.
				for (shrIndex = 0; shrIndex <= 2; shrIndex++)
				{
					if (BlnGratingExist[shrIndex])
					{
						if (!IsNumber(TxtGratingSwitchWaveLen[shrIndex].Text))
						{
							if (ShrLanguage == 0)
							{
								MessageBox.Show("光栅" + (shrIndex + 1).ToString() + "切换波长为空或非数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
							else
							{
								MessageBox.Show("No. " + (shrIndex + 1).ToString() + " grating switching wavelength is empty or non-numeric!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
							TxtGratingSwitchWaveLen[shrIndex].Focus();
							return;
						}
						dblGratingSwitchWaveLen[shrIndex] = Convert.ToDouble(TxtGratingSwitchWaveLen[shrIndex].Text);
					}
				}
				//请选择一个开机定位号
				if (!RadStartPosiMode1.Checked && !RadStartPosiMode0.Checked)
				{
					if (ShrLanguage == 0)
					{
						MessageBox.Show("请选择一个开机定位位置！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
					{
						MessageBox.Show("Please select an initial location!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					return;
				}
				//判断光栅是否存在
				if (!BlnGratingExist[Convert.ToInt32(CboStartGratingID.Text) - 1])
				{
					if (ShrLanguage == 0)
					{
						MessageBox.Show("开机定位光栅号不可用，请检查！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
					{
						MessageBox.Show("Power on positioning grating number is not available, please check!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					CboStartGratingID.Focus();
					return;
				}
				if (!IsNumber(TxtStartWaveLen.Text))
				{
					if (ShrLanguage == 0)
					{
						MessageBox.Show("开机定位波长为空或非数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
					{
						MessageBox.Show("Boot positioning wavelength is empty or non-numeric!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					TxtStartWaveLen.Focus();
					return;
				}
				// Only an upper bound is checked: DblEmendation of the chosen grating times
				// SinMaxAngle, minus 100. For example, with DblEmendation 1000 and SinMaxAngle 0.9
				// the limit is 800, so 850 is refused and 750 passes. Conversion.Val reads only
				// the leading numeric part of the text.
				if (Conversion.Val(TxtStartWaveLen.Text) > DblEmendation[Convert.ToInt32(CboStartGratingID.Text) - 1] *
				SinMaxAngle - 100)
				{
					if (ShrLanguage == 0)
					{
						MessageBox.Show("开机定位波长不在" + CboStartGratingID.Text + "号光栅覆盖的波长范围！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
					{
						MessageBox.Show("Boot positioning wavelength is not in the wavelength range covered by no." + CboStartGratingID.Text + " grating!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					TxtStartWaveLen.Focus();
					return;
				}

				// Outside calibration mode, this whole block is skipped. Choosing No in the dialog
				// also skips it. In both cases execution goes straight on to the grating-switch
				// parameters.
				if (BlnCalibration)
				{
					DialogResult dr;
					if (ShrLanguage == 0)
					{
						dr = MessageBox.Show("重新设置系统参数将导致光谱仪原有参数的丢失，确定要进行修改吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
					}
					else
					{
						dr = MessageBox.Show("Resetting the system parameters will result in the loss of the original parameters of the spectrometer. Are you sure to modify it?", "Prompt", MessageBoxButtons.YesNo, MessageBoxIcon.Information);

					}
					if (dr == DialogResult.Yes)
					{

						//仪器型号
						if (CboSpecType.Text == "")
						{
							if (ShrLanguage == 0)
							{
								MessageBox.Show("仪器型号为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
							else
							{
								MessageBox.Show("The instrument model is empty!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
							CboSpecType.Focus();
							return;
						}
						//光栅数量
						if (!IsNumber(CboGratingCount.Text))
						{
							if (ShrLanguage == 0)
							{
								MessageBox.Show("光栅数量为空或非数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
							else
							{
								MessageBox.Show("Grating number is empty or non-numeric!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
							CboGratingCount.Focus();
							return;
						}
						// The grating count must be exactly 2 or 3. Other numbers such as 1 or 4
						// are refused.
						if (Convert.ToInt16(CboGratingCount.Text) != 2 && Convert.ToInt16(CboGratingCount.Text) != 3)
						{
							if (ShrLanguage == 0)
							{
								MessageBox.Show("光栅数量只能在2和3之间选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
							else
							{
								MessageBox.Show("Grating number can only be between 2 and 3!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
							CboGratingCount.Focus();
							return;
						}
						//总步数
						if (!IsNumber(CboTotalStep.Text))
						{
							if (ShrLanguage == 0)
							{
								MessageBox.Show("总步数为空或非数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
							else
							{
								MessageBox.Show("The total step is empty or non-numeric!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
							CboTotalStep.Focus();
							return;
						}
						// Only the two listed totals, 1152000 and 2304000, are accepted.
						if (Convert.ToInt64(CboTotalStep.Text) != 1152000 && Convert.ToInt64(CboTotalStep.Text) != 2304000)
						{
							if (ShrLanguage == 0)
							{
								MessageBox.Show("总步数只能在1152000和2304000之间选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
							else
							{
								MessageBox.Show("Total steps can only be between 1152000 and 2304000!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
							CboTotalStep.Focus();
							return;
						}
						//出口类型
						if (CboDoubleOutType.Text == "")
						{
							if (ShrLanguage == 0)
							{
								MessageBox.Show("出口类型为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
							else
							{
								MessageBox.Show("Exit type is empty!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
							CboDoubleOutType.Focus();
							return;
						}
						//仪器编号
						if (!IsNumber(CboSpecNo.Text))
						{
							if (ShrLanguage == 0)
							{
								MessageBox.Show("仪器编号为空或非数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
							else
							{
								MessageBox.Show("Instrument number is empty or non-numeric!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
							CboSpecNo.Focus();
							return;
						}
						// The bounds are inclusive, so 0 and 166777215 both pass.
						if (Convert.ToInt64(CboSpecNo.Text) < 0 || Convert.ToInt64(CboSpecNo.Text) > 166777215)
						{
							if (ShrLanguage == 0)
							{
								MessageBox.Show("仪器编号的数值超出了0到166777215的范围！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
							else
							{
								MessageBox.Show("The value of the instrument number is beyond the range of 0 to 166777215!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
							CboSpecNo.Focus();
							return;
						}
						intStep = intStep + 1;
						//更改运行限制
						RunningLimit(false);
						// The fixed parameters are sent only when at least one of them differs
						// from the stored values. If none differ, the port is not reconnected. The
						// exit type is compared by its SelectedIndex.
						if (Convert.ToInt16(CboGratingCount.Text) != ShrGratingCount || Convert.ToInt64(CboTotalStep.Text) != LngTotalStep || CboSpecType.Text != StrSpecType || CboDoubleOutType.SelectedIndex != ShrDoubleOutType || CboSpecNo.Text != StrSpecNo)
						{
							// Substring(4) drops the first four characters of the model text. A
							// model string shorter than four characters throws here, and the catch
							// reports stage 2.
							SetSpecFixParam(CboSpecNo.Text, Convert.ToInt16(CboGratingCount.Text), Convert.ToInt64(CboTotalStep.Text), CboSpecType.Text.Substring(4), CboDoubleOutType.SelectedIndex);
							// After the fixed parameters are written, the serial port is closed
							// and reopened on ShrPort. A failure there is reported as stage 3.
							intStep = intStep + 1;
							//断开串口
							ClosePort();
							//连接串口
							ConnectPort(ShrPort);

						}
					}
				}
				// By this point intStep is 2 when the fixed-parameter block was skipped, 3 when it
				// ran with nothing changed, and 4 when the fixed parameters were sent. A failure
				// in SetGratingSwitchParam is therefore reported under whichever of those stages
				// the path reached.
				intStep = intStep + 1;
				//光栅切换模式
				//开机定位所用光栅
				//开机定位波长
				if (RadStartPosiMode0.Checked)
				{
					// One of the two radio buttons is guaranteed checked by the check above, so
					// shrStartPosiMode is always set from the user's choice.
					shrStartPosiMode = 0;
				}
				else if (RadStartPosiMode1.Checked)
				{
					shrStartPosiMode = 1;
				}
				// Unlike the existence check above, the grating number is passed here as its
				// 1-based value.
				SetGratingSwitchParam(shrStartPosiMode, dblGratingSwitchWaveLen, Convert.ToInt16(CboStartGratingID.Text), Conversion.Val(TxtStartWaveLen.Text));
				//更改运行限制
				RunningLimit(true);
				if (ShrLanguage == 0)
				{
					MessageBox.Show("仪器参数设置完成！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					MessageBox.Show("Instrument parameter setting is completed!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}


			}
			catch (Exception ex)
			{
				// BlnBusy is cleared so that later handlers are not blocked by the busy check.
				BlnBusy = false;
				// From stage 2 on the controls may be locked by RunningLimit(false).
				if (intStep > 1)
				{
					RunningLimit(true);
				}
				switch (intStep)
				{
					case 1:
						if (ShrLanguage == 0)
						{
							MessageBox.Show("函数BtnSpecOk_Click中“数据判断”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						else
						{
							MessageBox.Show("An error occurred in the function BtnSpecOk_Click, \"data check\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						break;
					case 2:
						if (ShrLanguage == 0)
						{
							MessageBox.Show("函数BtnSpecOk_Click中“设置仪器基础参数”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						else
						{
							MessageBox.Show("An error occurred in the function BtnSpecOk_Click, \"set the basic parameters of the instrument\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						break;
					case 3:
						if (ShrLanguage == 0)
						{
							MessageBox.Show("函数BtnSpecOk_Click中“设置仪器光栅参数”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						else
						{
							MessageBox.Show("An error occurred in the function BtnSpecOk_Click, \"set the grating parameters of the instrument\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						break;
					case 4:
						if (ShrLanguage == 0)
						{
							MessageBox.Show("函数BtnSpecOk_Click中“设置有效性”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						else
						{
							MessageBox.Show("An error occurred in the function BtnSpecOk_Click, \"set validity\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						break;
				}


			}
		}
		#endregion
		#region 运行限制

		/// <summary>
		/// Passing false locks every control that can start or change an instrument operation.
		/// Passing true unlocks the general controls, but the parameter areas for model, gratings,
		/// filter position and double exit are unlocked only when BlnCalibration is set.
		/// </summary>
		private void RunningLimit(Boolean iEnabled)
		{
			//单步控制区
			BtnFixAdd.Enabled = iEnabled;
			BtnFixSub.Enabled = iEnabled;
			NumAddOrSubValue.Enabled = iEnabled;
			NumRunToValue.Enabled = iEnabled;
			BtnRun.Enabled = iEnabled;
			CboSpeed.Enabled = iEnabled;
			//归零按键
			BtnReturnZero.Enabled = iEnabled;
			//光栅限制
			GrpGrating.Enabled = iEnabled;
			//双出口切换波长
			GrpDoubleOut.Enabled = iEnabled;
			//修改开机定位
			//是校准状态
			if (iEnabled && BlnCalibration)
			{
				//查询光谱仪内部存储参数区
				GrpSpecParam0.Enabled = iEnabled;
				//根据查询结果判断光栅的数量
				for (int intIndex = 0; intIndex < 3; intIndex++)
				{
					// A grating's parameter group is usable only when that grating exists and its
					// index is below ShrGratingCount. For example, with a count of 2, the third
					// group stays disabled even if BlnGratingExist[2] is true.
					if (BlnGratingExist[intIndex] == true && intIndex < ShrGratingCount)
					{
						//光栅参数设置区
						GrpGratingParam[intIndex].Enabled = iEnabled;
					}
					else
					{
						// This branch runs only when iEnabled is true, so the group is disabled.
						GrpGratingParam[intIndex].Enabled = !iEnabled;
					}
				}
				//光栅参数设置按键
				BtnGratingParaOk.Enabled = iEnabled;
			}
			else
			{
				//查询光谱仪内部存储参数区
				GrpSpecParam0.Enabled = false;
				// Reached when locking, or when unlocking outside calibration mode. Either way all
				// three grating parameter groups are disabled.
				for (int intIndex = 0; intIndex < 3; intIndex++)
				{
					//光栅参数设置区
					GrpGratingParam[intIndex].Enabled = false;
				}
				//光栅参数设置按键
				BtnGratingParaOk.Enabled = false;
			}

			//光栅切换模式与波长设置
			//光栅切换参数设置
			GrpSpecParam1.Enabled = iEnabled;
			//开机定位参数设置
			GrpSpecParam2.Enabled = iEnabled;
			//设置按键
			BtnGratingParaOk.Enabled = iEnabled && BlnCalibration;

			//滤光片处理
			if (ShrFilterStatus == 2)
			{
				//滤光片位置，已知
				GrpFilterPosiPara.Enabled = false;
				//滤光片工作波长，已知
				GrpFilterWorkWavelen.Enabled = false;
				// A ShrFilterStatus of 2 keeps every filter control disabled, whatever iEnabled
				// is.
				BtnFilterOk.Enabled = false;
			}
			else
			{
				// When unlocking outside calibration mode, the position group is left as it was.
				// After an earlier RunningLimit(false) it therefore stays disabled.
				if ((iEnabled && BlnCalibration) || !iEnabled)
				{//滤光片步数，未知
					GrpFilterPosiPara.Enabled = iEnabled;
				}
				//滤光片工作波长，与肯定
				GrpFilterWorkWavelen.Enabled = iEnabled;
				BtnFilterOk.Enabled = iEnabled;
			}
			//双出口
			if (iEnabled && BlnCalibration && ShrDoubleOutType == 1)
			{//可用
				// The double-exit parameter groups open only when unlocking in calibration mode
				// with ShrDoubleOutType equal to 1. In every other case they are disabled.
				GrpDoubleOutPara1.Enabled = iEnabled;
				GrpDoubleOutPara2.Enabled = iEnabled;
			}
			else
			{//不可用
				GrpDoubleOutPara1.Enabled = false;
				GrpDoubleOutPara2.Enabled = false;
			}
		}
		#endregion
	}
}
