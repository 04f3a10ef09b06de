/*
 * Event handlers and helpers of the ISWU control that move a grating spectrometer and keep its
 * displayed state in step: fixed-size steps up or down, a run to a typed wavelength, return to
 * zero, stop, and speed, grating and double-exit selection. Move handlers check BlnConnectStatus,
 * then BlnBusy, then the entered value, and only then call RunToWaveLen or RunToZero. Query
 * helpers set BlnBusy, clear StrReceiver, send a one-letter command ending in a carriage return,
 * wait 1500 ms with ISWDelay and then parse whatever StrReceiver holds. BlnNotUse is set while
 * code changes controls itself, so their change handlers do not send commands back. Messages are
 * in Chinese when ShrLanguage is 0 and in English otherwise, and each catch block clears BlnBusy
 * before reporting the failed stage.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace _FENRIREL
{
	public partial class ISWU : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Steps up by NumAddOrSubValue from the last known wavelength: with 500.00 shown and a
        /// step of 2.5 the target is 502.5. Because the step must be positive, the target is always
        /// above the current wavelength, so only the upper limit of the current grating is checked.
        /// </summary>
        private void BtnFixAdd_Click(object sender, System.EventArgs e)
		{
			// intStep records how far the handler got, so the catch block can name the failed stage: 1
			// for input checks and 2 once the move has started.
			int intStep = 1;
			try
			{
				if (!this.BlnConnectStatus)
				{
					if (this.ShrLanguage == 0)
					{
						MessageBox.Show("光谱仪未连接，请连接后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("The spectrometer is not connected, please try again after connecting!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
				else if (this.BlnBusy)
				{
					if (this.ShrLanguage == 0)
					{
						MessageBox.Show("光谱仪忙碌中，请等待！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("The spectrometer is busy, please wait!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
				else
				{
					if (!this.IsNumber(this.NumAddOrSubValue.Value.ToString()))
					{
						if (this.ShrLanguage == 0)
						{
							MessageBox.Show("定值数据为空或非数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							MessageBox.Show("Fixed value data is empty or non-numeric!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						this.NumAddOrSubValue.Focus();
					}
					else if (this.NumAddOrSubValue.Value <= 0m)
					{
						if (this.ShrLanguage == 0)
						{
							MessageBox.Show("定值数据必须大于零！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							MessageBox.Show("Fixed value data must be greater than zero!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						this.NumAddOrSubValue.Focus();
					}
					else
					{
						// DblCurrWaveLen is the value last read or set, not a fresh query, so the
						// step is relative to what the control believes the position is.
						double dblTargetWaveLen = this.DblCurrWaveLen + Convert.ToDouble(this.NumAddOrSubValue.Value);
						// ShrCurrGrating is 1-based, hence the minus one; a value outside the
						// array bounds throws and is reported as the data check stage because
						// intStep is still 1.
						if (dblTargetWaveLen > this.DblMaxEffiWaveLen[this.ShrCurrGrating - 1])
						{
							if (this.ShrLanguage == 0)
							{
								MessageBox.Show("要运行的目标波长不在" + this.ShrCurrGrating.ToString() + "号光栅覆盖的波长范围！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}
							else
							{
								MessageBox.Show("The target wavelength to run is not in the wavelength range covered by no." + this.ShrCurrGrating.ToString() + " grating!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}
							this.NumAddOrSubValue.Focus();
						}
						else
						{
							// intStep becomes 2 just before the move, so any exception raised
							// inside RunToWaveLen is reported as the run stage rather than the
							// data check.
							intStep++;
							this.BtnStop.Focus();
							this.RunToWaveLen(dblTargetWaveLen);
						}
					}
				}
			}
			catch (Exception)
			{
				// BlnBusy is cleared first so that a failure part-way through a move does not
				// leave every later command blocked with the busy message.
				this.BlnBusy = false;
				switch (intStep)
				{
				case 1:
					if (this.ShrLanguage == 0)
					{
						MessageBox.Show("函数BtnFixAdd_Click中“数据判断”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("An error occurred in the function BtnFixAdd_Click, \"data check\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					break;
				case 2:
					if (this.ShrLanguage == 0)
					{
						MessageBox.Show("函数BtnFixAdd_Click中“运行到指定波长”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("An error occurred in the function BtnFixAdd_Click, \"run to the specified wavelength\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					break;
				}
			}
		}
		
		/// <summary>
		/// Works out which grating a motor step position belongs to and writes it to sGrating,
		/// returning 1 on success and -1 on failure. The step is made relative to LngZeroStep[0]
		/// and wrapped once by LngTotalStep, then the full turn is split into equal sectors centred
		/// on zero. With LngTotalStep 4000 and two gratings, relative steps up to 1000 or from 3000
		/// give grating 1 and the rest give grating 2. With three gratings, integer division gives
		/// limits 666, 2000 and 3333: up to 666 or from 3333 is grating 1, 666 to 2000 is grating
		/// 2, 2000 to 3333 is grating 3. On shared boundaries the earlier branch wins. For any
		/// other grating count sGrating is left unchanged and 1 is returned.
		/// </summary>
		private short CalcGratingID(long lStep, ref short sGrating)
		{
			try
			{
				// lStep is a value parameter, so this shift and the wrap below change only the
				// local copy.
				lStep -= this.LngZeroStep[0];
				// Only one turn is added or removed, and a value exactly equal to LngTotalStep is
				// kept as it is; it then falls in grating 1 because it is at least three quarters
				// (or five sixths) of a turn.
				if (lStep < 0L)
				{
					lStep += this.LngTotalStep;
				}
				else if (lStep > this.LngTotalStep)
				{
					lStep -= this.LngTotalStep;
				}
				if (this.ShrGratingCount != 2)
				{
					if (this.ShrGratingCount == 3)
					{
						if (lStep <= this.LngTotalStep / 6L || lStep >= 5L * this.LngTotalStep / 6L)
						{
							sGrating = 1;
						}
						else if (lStep >= this.LngTotalStep / 6L && lStep <= this.LngTotalStep / 2L)
						{
							sGrating = 2;
						}
						else if (lStep >= this.LngTotalStep / 2L && lStep <= 5L * this.LngTotalStep / 6L)
						{
							sGrating = 3;
						}
						else
						{
							return -1;
						}
					}
				}
				else if (lStep <= this.LngTotalStep / 4L || lStep >= 3L * this.LngTotalStep / 4L)
				{
					sGrating = 1;
				}
				else if (lStep >= this.LngTotalStep / 4L && lStep <= 3L * this.LngTotalStep / 4L)
				{
					sGrating = 2;
				}
				else
				{
					return -1;
				}
			}
			catch (Exception ex)
			{
				if (this.ShrLanguage == 0)
				{
					MessageBox.Show("函数CalcGratingID中报错：" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					MessageBox.Show("Error in the function CalcGratingID:" + ex.Message, "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				return -1;
			}
			return 1;
		}
		
		/// <summary>
		/// Asks the device for its current grating, stores it in ShrCurrGrating and updates the
		/// label and the grating radio buttons. Returns 1 on success, or when the reply is empty,
		/// in which case nothing changes. Returns -1 when busy, on an exception, or when the parsed
		/// number is outside 1..ShrGratingCount; in that last case ShrCurrGrating already holds the
		/// parsed value.
		/// </summary>
		private short GetGratingCurrentGrating()
		{
			int intStep = 1;
			try
			{
				if (this.BlnBusy)
				{
					if (this.ShrLanguage == 0)
					{
						MessageBox.Show("光谱仪忙碌中，请等待！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("The spectrometer is busy, please wait!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					return -1;
				}
				// BlnBusy is raised before the command is sent, so other handlers refuse to send
				// during the 1500 ms wait; it is lowered straight after the wait, before the reply
				// is parsed.
				this.BlnBusy = true;
				this.ShrReadType = 1;
				this.StrReceiver = "";
				this.SendCommand("g\r");
				this.ISWDelay(1500L);
				this.BlnBusy = false;
				intStep++;
				// intStep moves to 2 here, so a failure past this point is reported as the assignment
				// stage rather than the query stage.
				if (this.StrReceiver != "")
				{
					// Conversion.Val reads the leading number of the reply and gives 0 when there
					// is none, which then fails the range check below; a value too large for Int16
					// throws and is reported as the assignment stage.
					this.ShrCurrGrating = Convert.ToInt16(Conversion.Val(this.StrReceiver));
					if (this.ShrCurrGrating < 1 || this.ShrCurrGrating > this.ShrGratingCount)
					{
						return -1;
					}
					this.LblCurrGrating.Text = "No." + this.ShrCurrGrating.ToString();
					// BlnNotUse is held while the radio button is checked so that
					// RadGrating_CheckedChanged ignores the change and does not send a grating
					// command back to the device.
					this.BlnNotUse = true;
					this.RadGrating[this.ShrCurrGrating - 1].Checked = true;
					this.BlnNotUse = false;
				}
			}
			catch (Exception)
			{
				this.BlnBusy = false;
				switch (intStep)
				{
				case 1:
					if (this.ShrLanguage == 0)
					{
						MessageBox.Show("函数GetGratingCurrentGrating中“查询当前光栅号”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("An error occurred in the function GetGratingCurrentGrating, \"querying the current grating\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					break;
				case 2:
					if (this.ShrLanguage == 0)
					{
						MessageBox.Show("函数GetGratingCurrentGrating中“参数赋值”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("An error occurred in the function GetGratingCurrentGrating, \"parameter assignment\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					break;
				}
				return -1;
			}
			return 1;
		}
		
		/// <summary>
		/// Asks the device for its current motor step, stores it in LngCurrStep, converts it to
		/// DblCurrWaveLen through StepToWaveLength and shows it with two decimals. The conversion
		/// uses ShrCurrGrating as it stands, so the grating should be current, for example by
		/// calling GetGratingCurrentGrating first. Return values follow the same pattern as
		/// GetGratingCurrentGrating: 1 on success or an empty reply, -1 when busy or on an
		/// exception.
		/// </summary>
		private short GetGratingCurrentWaveLen()
		{
			int intStep = 1;
			try
			{
				if (this.BlnBusy)
				{
					if (this.ShrLanguage == 0)
					{
						MessageBox.Show("光谱仪忙碌中，请等待！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("The spectrometer is busy, please wait!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					return -1;
				}
				this.BlnBusy = true;
				this.ShrReadType = 1;
				this.StrReceiver = "";
				this.SendCommand("b\r");
				this.ISWDelay(1500L);
				this.BlnBusy = false;
				intStep++;
				if (this.StrReceiver != "")
				{
					// The first character of the reply is skipped before Val reads the number, so
					// a reply whose remainder is 12345 gives LngCurrStep 12345; a one-character
					// reply leaves an empty string and gives 0.
					this.LngCurrStep = Convert.ToInt64(Conversion.Val(this.StrReceiver.Substring(1)));
					// DblCurrWaveLen is passed by ref, so StepToWaveLength writes the converted
					// wavelength straight into the field that the fixed-step handlers start from.
					this.StepToWaveLength(this.ShrCurrGrating, this.LngCurrStep, ref this.DblCurrWaveLen);
					this.LblCurrWaveLen.Text = this.DblCurrWaveLen.ToString("0.00");
				}
			}
			catch (Exception)
			{
				this.BlnBusy = false;
				switch (intStep)
				{
				case 1:
					if (this.ShrLanguage == 0)
					{
						MessageBox.Show("函数GetGratingCurrentWaveLen中“查询光谱仪当前位置”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("An error occurred in the function GetGratingCurrentWaveLen, \"querying spectrometer current location\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					break;
				case 2:
					if (this.ShrLanguage == 0)
					{
						MessageBox.Show("函数GetGratingCurrentWaveLen中“步数转波长”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("An error occurred in the function GetGratingCurrentWaveLen, \"steps to wavelength\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					break;
				}
				return -1;
			}
			return 1;
		}
		
		/// <summary>
		/// Sends the spectrometer back to its zero position after the same connection and busy
		/// checks as the move buttons, then refreshes the double-exit switch state.
		/// </summary>
		private void BtnReturnZero_Click(object sender, System.EventArgs e)
		{
			int intStep = 1;
			try
			{
				if (!this.BlnConnectStatus)
				{
					if (this.ShrLanguage == 0)
					{
						MessageBox.Show("光谱仪未连接，请连接后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("The spectrometer is not connected, please try again after connecting!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
				else if (this.BlnBusy)
				{
					if (this.ShrLanguage == 0)
					{
						MessageBox.Show("光谱仪忙碌中，请等待！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("The spectrometer is busy, please wait!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
				else
				{
					// The exit switch state is read again only after the return to zero finishes,
					// and intStep moves to 2 so that a failure there is reported separately.
					this.RunToZero();
					intStep++;
					this.GetDoubleOutSwitchStatus();
				}
			}
			catch (Exception)
			{
				this.BlnBusy = false;
				switch (intStep)
				{
				case 1:
					if (this.ShrLanguage == 0)
					{
						MessageBox.Show("函数BtnReturnZero_Click中“光谱仪重新定位”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("An error occurred in the function BtnReturnZero_Click, \"spectrometer repositioning\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					break;
				case 2:
					if (this.ShrLanguage == 0)
					{
						MessageBox.Show("函数BtnReturnZero_Click中“刷新双出口切换状态”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("An error occurred in the function BtnReturnZero_Click, \"refresh double exit switch state\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					break;
				}
			}
		}
		
		/// <summary>
		/// Mirror of BtnFixAdd_Click for stepping down. Unlike the add handler, the target is
		/// checked against both an upper and a lower limit.
		/// </summary>
		private void BtnFixSub_Click(object sender, System.EventArgs e)
		{
			int intStep = 1;
			try
			{
				if (!this.BlnConnectStatus)
				{
					if (this.ShrLanguage == 0)
					{
						MessageBox.Show("光谱仪未连接，请连接后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("The spectrometer is not connected, please try again after connecting!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
				else if (this.BlnBusy)
				{
					if (this.ShrLanguage == 0)
					{
						MessageBox.Show("光谱仪忙碌中，请等待！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("The spectrometer is busy, please wait!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
				else
				{
					if (!this.IsNumber(this.NumAddOrSubValue.Value.ToString()))
					{
						if (this.ShrLanguage == 0)
						{
							MessageBox.Show("定值数据为空或非数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							MessageBox.Show("Fixed value data is empty or non-numeric!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						this.NumAddOrSubValue.Focus();
					}
					else if (this.NumAddOrSubValue.Value <= 0m)
					{
						if (this.ShrLanguage == 0)
						{
							MessageBox.Show("定值数据必须大于零！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							MessageBox.Show("Fixed value data must be greater than zero!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						this.NumAddOrSubValue.Focus();
					}
					else
					{
						// The step size is subtracted from the last known wavelength, so with
						// 500.00 shown and a step of 2.5 the target is 497.5. The lower limit is
						// the one BtnFreeDecrease runs to: 0, or -(Emendation*SinMaxAngle) when
						// calibrating.
						double dblTargetWaveLen = this.DblCurrWaveLen - Convert.ToDouble(this.NumAddOrSubValue.Value);
						// The upper limit here is DblEmendation times SinMaxAngle minus 100 for
						// the current grating, not DblMaxEffiWaveLen: if that product is 1500,
						// targets above 1400 are refused. Targets below 0 are refused, or below
						// -1500 while BlnCalibration is set.
						if (dblTargetWaveLen > this.DblEmendation[this.ShrCurrGrating - 1] * SinMaxAngle - 100.0 || dblTargetWaveLen < (this.BlnCalibration ? -(this.DblEmendation[this.ShrCurrGrating - 1] * SinMaxAngle) : 0.0))
						{
							if (this.ShrLanguage == 0)
							{
								MessageBox.Show("要运行的目标波长不在" + this.ShrCurrGrating.ToString() + "号光栅覆盖的波长范围！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}
							else
							{
								MessageBox.Show("The target wavelength to run is not in the wavelength range covered by no." + this.ShrCurrGrating.ToString() + " grating!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}
							this.NumAddOrSubValue.Focus();
						}
						else
						{
							// As in the add handler, intStep moves to 2 only once every check has
							// passed, so exceptions in RunToWaveLen are reported as the run stage.
							intStep++;
							this.BtnStop.Focus();
							this.RunToWaveLen(dblTargetWaveLen);
						}
					}
				}
			}
			catch (Exception)
			{
				this.BlnBusy = false;
				switch (intStep)
				{
				case 1:
					if (this.ShrLanguage == 0)
					{
						MessageBox.Show("函数BtnFixSub_Click中“数据判断”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("An error occurred in the function BtnFixSub_Click, \"data check\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					break;
				case 2:
					if (this.ShrLanguage == 0)
					{
						MessageBox.Show("函数BtnFixSub_Click中“运行到指定波长”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("An error occurred in the function BtnFixSub_Click, \"run to the specified wavelength\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					break;
				}
			}
		}
		
		/// <summary>
		/// Runs to the absolute wavelength in NumRunToValue instead of a step from the current one.
		/// The allowed range is from 0 (or the negative calibration limit) up to DblMaxEffiWaveLen
		/// of the current grating. There is a single stage here, so every failure gets the same
		/// message.
		/// </summary>
		private void BtnRun_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!this.BlnConnectStatus)
				{
					if (this.ShrLanguage == 0)
					{
						MessageBox.Show("光谱仪未连接，请连接后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("The spectrometer is not connected, please try again after connecting!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
				else if (this.BlnBusy)
				{
					if (this.ShrLanguage == 0)
					{
						MessageBox.Show("光谱仪忙碌中，请等待！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("The spectrometer is busy, please wait!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
				else if (!this.IsNumber(this.NumRunToValue.Value.ToString()))
				{
					if (this.ShrLanguage == 0)
					{
						MessageBox.Show("目标波长为空或非数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("Target wavelength is empty or non-numeric!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					this.NumRunToValue.Focus();
				}
				else if (Convert.ToDouble(this.NumRunToValue.Value) > this.DblMaxEffiWaveLen[this.ShrCurrGrating - 1] || Convert.ToDouble(this.NumRunToValue.Value) < (this.BlnCalibration ? -(this.DblEmendation[this.ShrCurrGrating - 1] * SinMaxAngle) : 0.0))
				{
					if (this.ShrLanguage == 0)
					{
						MessageBox.Show("要运行的目标波长不在" + this.ShrCurrGrating.ToString() + "号光栅覆盖的波长范围！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("The target wavelength to run is not in the wavelength range covered by no." + this.ShrCurrGrating.ToString() + " grating!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					this.NumRunToValue.Focus();
				}
				else
				{
					// Reached only when the target lies inside the current grating's range; as in
					// the step handlers, focus moves to BtnStop before the move begins.
					this.BtnStop.Focus();
					this.RunToWaveLen(Convert.ToDouble(this.NumRunToValue.Value));
				}
			}
			catch (Exception)
			{
				this.BlnBusy = false;
				if (this.ShrLanguage == 0)
				{
					MessageBox.Show("函数BtnRun_Click中“运行到指定波长”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					MessageBox.Show("An error occurred in the function BtnRun_Click, \"run to the specified wavelength\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}
		
		/// <summary>
		/// Calls StopRun without checking BlnConnectStatus or BlnBusy, so this handler does not
		/// refuse while a move has the control marked busy.
		/// </summary>
		private void BtnStop_Click(object sender, System.EventArgs e)
		{
			this.StopRun();
		}
		
		/// <summary>
		/// Sends a new speed when the user picks one in CboSpeed, unless BlnNotUse is set.
		/// </summary>
		private void CboSpeed_SelectedValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (!this.BlnNotUse)
				{
					if (!this.BlnConnectStatus)
					{
						if (this.ShrLanguage == 0)
						{
							MessageBox.Show("光谱仪未连接，请连接后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							MessageBox.Show("The spectrometer is not connected, please try again after connecting!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
					}
					else if (this.BlnBusy)
					{
						if (this.ShrLanguage == 0)
						{
							MessageBox.Show("光谱仪忙碌中，请等待！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							MessageBox.Show("The spectrometer is busy, please wait!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						// When busy, the box is put back to ShrCurrSpeed so that the shown speed
						// still matches the device; when not connected, the text is left as
						// chosen.
						this.CboSpeed.Text = this.ShrCurrSpeed.ToString();
					}
					else if (this.CboSpeed.Text != this.ShrCurrSpeed.ToString())
					{
						// A command is sent only when the text differs from ShrCurrSpeed, so
						// picking the speed already in use does nothing; text that is not a valid
						// Int16 throws and is reported as the speed stage.
						this.SetGratingCurrentSpeed(Convert.ToInt16(this.CboSpeed.Text));
					}
				}
			}
			catch (Exception)
			{
				this.BlnBusy = false;
				if (this.ShrLanguage == 0)
				{
					MessageBox.Show("函数CboSpeed_SelectedValueChanged中“设置当前速度”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					MessageBox.Show("An error occurred in the function CboSpeed_SelectedValueChanged, \"set the current speed\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}
		
		/// <summary>
		/// Changes the grating when the user checks one of the RadGrating buttons, and resets the
		/// double exit to exit 0 afterwards when that option applies.
		/// </summary>
		private void RadGrating_CheckedChanged(object sender, System.EventArgs e)
		{
			int intStep = 1;
			// The cast is done outside the try block, so sender must be a RadioButton or the
			// exception escapes this handler.
			RadioButton radioButton = (RadioButton)sender;
			try
			{
				if (!this.BlnNotUse)
				{
					// CheckedChanged fires both for the button being cleared and for the one being
					// checked; only the newly checked button goes on, so one user click sends a
					// single command.
					if (radioButton.Checked)
					{
						if (!this.BlnConnectStatus)
						{
							if (this.ShrLanguage == 0)
							{
								MessageBox.Show("光谱仪未连接，请连接后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}
							else
							{
								MessageBox.Show("The spectrometer is not connected, please try again after connecting!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}
						}
						else if (this.BlnBusy)
						{
							if (this.ShrLanguage == 0)
							{
								MessageBox.Show("光谱仪忙碌中，请等待！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}
							else
							{
								MessageBox.Show("The spectrometer is busy, please wait!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}
						}
						else
						{
							// Only the first two buttons are scanned; when neither is checked intIndex
							// ends at 2, which selects grating 3.
							int intIndex = 0;
							while (intIndex < 2 && !this.RadGrating[intIndex].Checked)
							{
								intIndex++;
							}
							// The grating is set between RunningLimit(false) and
							// RunningLimit(true); intStep moves to 2 after
							// SetGratingCurrentGrating, so a failure in the exit reset is reported
							// apart from a failure in the grating change.
							this.RunningLimit(false);
							this.SetGratingCurrentGrating(Convert.ToInt16(intIndex + 1));
							intStep++;
							// The exit is set back to 0 only when the double-exit switch box is
							// checked and ShrDoubleOutType is 1.
							if (this.ChkDoubleOutSwitchStatus.Checked && this.ShrDoubleOutType == 1)
							{
								this.SetDoubleOutCurrentOut(0);
							}
							this.RunningLimit(true);
						}
					}
				}
			}
			catch (Exception)
			{
				this.BlnBusy = false;
				// Stage 1 reports the grating change and stage 2 reports the exit reset.
				if (intStep != 1)
				{
					if (intStep == 2)
					{
						if (this.ShrLanguage == 0)
						{
							MessageBox.Show("函数RadGrating_CheckedChanged中“设置双出口的当前出口”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							MessageBox.Show("An error occurred in the function RadGrating_CheckedChanged, \"sets the current exit for the double exit\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
					}
				}
				else if (this.ShrLanguage == 0)
				{
					MessageBox.Show("函数RadGrating_CheckedChanged中“设置当前光栅”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					MessageBox.Show("An error occurred in the function RadGrating_CheckedChanged, \"set the current grating\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}

		/// <summary>
		/// Selects exit 0 when its radio button becomes checked by the user; the Checked test skips
		/// the event raised when the button is cleared, and BlnNotUse skips changes made by code.
		/// This handler checks neither BlnConnectStatus nor BlnBusy itself.
		/// </summary>
		private void RadDoubleOut0Out_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (this.RadDoubleOut0Out.Checked)
				{
					if (!this.BlnNotUse)
					{
						this.SetDoubleOutCurrentOut(0);
					}
				}
			}
			catch (Exception)
			{
				this.BlnBusy = false;
				if (this.ShrLanguage == 0)
				{
					MessageBox.Show("函数RadDoubleOut0Out_CheckedChanged中“设置当前出口为0出口”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					MessageBox.Show("An error occurred in the function RadDoubleOut0Out_CheckedChanged, \"set current exit to exit 0\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}
		
		/// <summary>
		/// Same as the exit 0 handler but selects exit 1, with the same Checked and BlnNotUse
		/// guards and no connection or busy checks of its own.
		/// </summary>
		private void RadDoubleOut1Out_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (this.RadDoubleOut1Out.Checked)
				{
					if (!this.BlnNotUse)
					{
						this.SetDoubleOutCurrentOut(1);
					}
				}
			}
			catch (Exception)
			{
				this.BlnBusy = false;
				if (this.ShrLanguage == 0)
				{
					MessageBox.Show("函数RadDoubleOut1Out_CheckedChanged中“设置当前出口为1出口”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					MessageBox.Show("An error occurred in the function RadDoubleOut1Out_CheckedChanged, \"Set the current exit to 1\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}
    }
}
