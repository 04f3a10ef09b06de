/*
 * Handles the spectrometer control's buttons for filter-wheel parameters and for the double-outlet
 * mirror. Each handler checks the connection flag and then the busy flag. It then validates the
 * text fields with IsNumber and range tests, shows a Chinese or English prompt chosen by
 * ShrLanguage, and puts focus on the first bad field. Only after that does it call a device
 * method. A local intSubFunc is 1 during checking and 2 once device work starts, and the catch
 * block uses it to pick its error message after clearing BlnBusy.
 */
using System;
using System.Windows.Forms;

namespace _FENRIREL
{
	public partial class ISWU : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Validates and sends filter settings in two independent groups. The fixed wheel
		/// parameters are checked only when BlnCalibration is set, and the working wavelengths only
		/// when GrpFilterWorkWavelen is enabled. The fixed parameters are sent only if something
		/// differs from the stored values.
		/// </summary>
		private void BtnFilterOk_Click(System.Object sender, System.EventArgs e)
		{
			// Stage marker for the catch block: it stays 1 through every validation step and
			// becomes 2 just before RunningLimit(false), so the catch knows whether
			// RunningLimit(true) must be called to undo it.
			int intSubFunc = 1;
			short i; 

			long[] LngTempFilterStartStep = new long[8]; // 滤光片数值必须小于一个无符号短整型，为了方便与应用层数据交互，采用长整型
			// Sized 8 like the start-step array, but filled only at indices 1 through the use
			// count (at most 7), so index 0 stays 0.
			double[] DblTempFilterWorkWaveLen = new double[8];
			// Set when any entered start step differs from the stored LngFilterStartStep. It is
			// combined with the count, total-step and zero-step comparisons to decide whether
			// SetFilterFixParam is called at all.
			bool BlnFilterFixParamChanged = false;

			try
			{
				// The connection check comes before the busy check; both return without touching
				// intSubFunc or BlnBusy.
				if (!BlnConnectStatus)
				{
					if (ShrLanguage == 0)
					{
						MessageBox.Show("光谱仪未连接，请连接后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);								
					}
					else
					{						
						MessageBox.Show("The spectrometer is not connected, please try again after connecting!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					return;                         
				}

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
					return;
				}

				if (BlnCalibration)
				{	
					// Convert.ToInt16 runs on the raw combo text; text it cannot parse throws and
					// ends in the catch with the stage-1 "data check" message. Accepted counts are
					// 1 through 8, matching the array sizes.
					if ((Convert.ToInt16(CboFilterCount.Text) < 1) || (Convert.ToInt16(CboFilterCount.Text) > 8))
					{
						if (ShrLanguage == 0)
						{
							MessageBox.Show("滤光片的可用数目只能是1到8之间的整数！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							MessageBox.Show("The number of available filters can only be an integer between 1 and 8!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}						
						CboFilterCount.Focus();
						return;
					}
				
					// IsNumber rejects the entry with a prompt before Convert.ToInt64 below is
					// reached.
					if (!IsNumber(CboFilterTotalStep.Text))
					{
						if (ShrLanguage == 0)
						{
							MessageBox.Show("滤光片总步数为空或非数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							MessageBox.Show("The total steps of the filter are empty or non-numeric!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}			
						CboFilterTotalStep.Focus();
						return;
					}
				
					// The "." test rejects entries such as "100.5" before Convert.ToInt64 sees
					// them. The range test accepts 0 through 65535, so "65535" passes and "65536"
					// is refused, which keeps the value within an unsigned 16-bit field.
					if ((CboFilterTotalStep.Text.IndexOf(".") != -1) || (Convert.ToInt64(CboFilterTotalStep.Text) < 0) || (Convert.ToInt64(CboFilterTotalStep.Text) > 65535))
					{
						if (ShrLanguage == 0)
						{
							MessageBox.Show("滤光片总步数必须是大于0且小于65536的整数！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							MessageBox.Show("The total number of steps of the filter must be an integer greater than 0 and less than 65536!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}						
						CboFilterTotalStep.Focus();
						return;        
					}
					
					// The zero step goes through the same pair of checks as the total step:
					// numeric first, then no decimal point and within 0..65535.
					if (!IsNumber(TxtFilterZeroStep.Text))
					{
						if (ShrLanguage == 0)
						{
							MessageBox.Show("滤光片零位位置为空或非数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							MessageBox.Show("Filter zero position is empty or non-numeric!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						TxtFilterZeroStep.Focus();
						return;
					}
				
					// Same bounds as the total step; the value is later parsed with
					// Convert.ToInt32, which these bounds keep in range.
					if ((TxtFilterZeroStep.Text.IndexOf(".") != -1) || (Convert.ToInt64(TxtFilterZeroStep.Text) < 0) || (Convert.ToInt64(TxtFilterZeroStep.Text) > 65535))
					{
						if (ShrLanguage == 0)
						{
							MessageBox.Show("滤光片零位位置必须是大于0且小于65536的整数！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							MessageBox.Show("The zero position of the filter must be an integer greater than 0 and less than 65536!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}						
						TxtFilterZeroStep.Focus();
						return;
					}

					// Walks boxes 0 through count-1. For a count of 3 it checks
					// TxtFilterStartStep[0], [1] and [2]. Prompts number the filters from 0
					// because they print i directly.
					for (i=0; i<Convert.ToInt16(CboFilterCount.Text);i++)
					{                        
						if (!IsNumber(TxtFilterStartStep[i].Text))
						{
							if (ShrLanguage == 0)
							{
								MessageBox.Show(i.ToString() + "号滤光片定位位置为空或非数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}
							else
							{
								MessageBox.Show("No." + i.ToString() + " filter positioning position is empty or non-numeric!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}							
							TxtFilterStartStep[i].Focus();
							return;
						}
						
						// Each start step gets the same integer and 0..65535 tests as the total
						// step. The first failing box returns at once, leaving later boxes
						// unchecked.
						if ((TxtFilterStartStep[i].Text.IndexOf(".") != -1) || (Convert.ToInt64(TxtFilterStartStep[i].Text) < 0) || (Convert.ToInt64(TxtFilterStartStep[i].Text) > 65535))
						{
							if (ShrLanguage == 0)
							{
								MessageBox.Show(i.ToString() + "号滤光片定位位置必须是大于0且小于65536的整数！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}
							else
							{
								MessageBox.Show("The positioning position of no. " + i.ToString() + " filter must be an integer greater than 0 and less than 65536!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}							
							TxtFilterStartStep[i].Focus();
							return;
						}
						
						// Parsed values collect in the temporary array passed to
						// SetFilterFixParam. Slots from the count up to 7 keep their initial 0.
						LngTempFilterStartStep[i] = Convert.ToInt64(TxtFilterStartStep[i].Text);

						// Any single difference from the stored start steps forces a resend, even
						// when count, total and zero step are unchanged.
						if (LngTempFilterStartStep[i] != LngFilterStartStep[i])
						{
							BlnFilterFixParamChanged = true;
						}                        
					}
				}
				
				if(GrpFilterWorkWavelen.Enabled) // 设置使用滤光片参数
				{
					// 滤光片使用数目合理性判断
					if (!IsNumber(CboFilterUseCount.Text))
					{
						if (ShrLanguage == 0)
						{
							MessageBox.Show("滤光片使用数目为空或非数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							MessageBox.Show("The number of filters used is empty or non-numerical!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}						
						CboFilterUseCount.Focus();
						return;
					}
				
					// Use count is limited to 1..7 and is independent of the fixed filter count.
					// It also decides how many wavelength boxes, starting at index 1, are
					// validated below.
					if ((Convert.ToInt16(CboFilterUseCount.Text) < 1) || (Convert.ToInt16(CboFilterUseCount.Text) > 7))
					{
						if (ShrLanguage == 0)
						{
							MessageBox.Show("滤光片使用数目只能是1到7之间的整数！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							MessageBox.Show("The number of filters used should only be an integer between 1 and 7!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}						
						CboFilterUseCount.Focus();
						return;
					}
				
					// 滤色片作用波长合理性判断
					for (i=1;i<=Convert.ToInt16(CboFilterUseCount.Text);i++) // 滤色片起始波长起判断正确性者而已
					{						
						// Wavelength boxes are indexed from 1. Each must pass IsNumber and be at
						// least 0, so 0 itself is accepted.
						if (!IsNumber(TxtFilterWorkWaveLen[i].Text))
						{
							if (ShrLanguage == 0)
							{
								MessageBox.Show(i.ToString() + "号滤光片起始波长为空或非数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}
							else
							{
								MessageBox.Show("The starting wavelength of no. " + i.ToString() + " filter is empty or non-numeric!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}							
							TxtFilterWorkWaveLen[i].Focus();
							return;
						}
												
						if (Convert.ToDouble(TxtFilterWorkWaveLen[i].Text) < 0)
						{
							if (ShrLanguage == 0)
							{
								MessageBox.Show(i.ToString() + "号滤光片起始波长必须大于0！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}
							else
							{
								MessageBox.Show("The starting wavelength of no. " + i.ToString() + " filter must be greater than 0!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}							
							TxtFilterWorkWaveLen[i].Focus();
							return;
						}									
					} 
					
					// Ordering is checked in a second pass, after the first loop has confirmed
					// every box up to the use count is numeric, so comparing box i with box i+1
					// never parses unchecked text.
					for (i=1;i<=Convert.ToInt16(CboFilterUseCount.Text);i++)
					{
						// The last box has no successor and is only stored. With a use count of 3
						// and values 400, 500, 500, the test fails at i=2 because 500 >= 500, and
						// focus goes to box 2.
						if (i<Convert.ToInt16(CboFilterUseCount.Text))
						{
							if (Convert.ToDouble(TxtFilterWorkWaveLen[i].Text) >= Convert.ToDouble(TxtFilterWorkWaveLen[i+1].Text))
							{
								if (ShrLanguage == 0)
								{
									MessageBox.Show("各滤色片起始波长必须从小到大！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								}
								else
								{
									MessageBox.Show("The starting wavelength of each filter must be from small to large!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								}								
								TxtFilterWorkWaveLen[i].Focus();
								return;
							}
						}
						// Stored at the same index i, so SetFilterWorkParam receives values at
						// indices 1 through the use count.
						DblTempFilterWorkWaveLen[i] = Convert.ToDouble(TxtFilterWorkWaveLen[i].Text);
					}
				}
				
				// From here on a failure is reported as "set filter parameters", and the catch
				// calls RunningLimit(true) to undo the call just below.
				intSubFunc = (intSubFunc + 1);				

				// Taken before RunningLimit(false) runs, so the later decision to send wavelengths
				// matches the state the validation above used, whatever RunningLimit changes on
				// the controls.
				bool blnSetWorkWaveLen = GrpFilterWorkWavelen.Enabled;

				RunningLimit(false); // 改为红色和禁止接口
				
				if (BlnCalibration) // 设置滤光片固定参数							
				{
					// Compares the entered values with the stored ShrFilterCount,
					// LngFilterTotalStep and IntFilterZeroStep. If none differ and no start step
					// changed, SetFilterFixParam is skipped.
					if ((Convert.ToInt16(CboFilterCount.Text) != ShrFilterCount) || (Convert.ToInt64(CboFilterTotalStep.Text) != LngFilterTotalStep) ||
						(Convert.ToInt32(TxtFilterZeroStep.Text) != IntFilterZeroStep) || BlnFilterFixParamChanged)
					{
						// The full 8-slot array is passed, with zeros beyond the filter count.
						SetFilterFixParam(Convert.ToInt16(CboFilterCount.Text), Convert.ToInt64(CboFilterTotalStep.Text), Convert.ToInt32(TxtFilterZeroStep.Text), LngTempFilterStartStep);
					}
				}
			
				if (blnSetWorkWaveLen) // 設置滤光片作用波長
				{
					// Sent whenever the group was enabled, without comparing against any stored
					// wavelengths.
					SetFilterWorkParam(Convert.ToInt16(CboFilterUseCount.Text), DblTempFilterWorkWaveLen);
				}
				// Reached only when neither device call threw; otherwise the catch at stage 2
				// makes the same call.
				RunningLimit(true);

				// The completion prompt appears even when nothing was sent, for example outside
				// calibration with the wavelength group disabled.
				if (ShrLanguage == 0)
				{
					MessageBox.Show("滤光片参数设置完成！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					MessageBox.Show("Setting filter parameters complete!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			catch (System.Exception excep)
			{
				// BlnBusy is cleared for either stage. The prompt names only the stage, not the
				// exception text.
				BlnBusy = false;

				switch(intSubFunc)
				{
					case 1:
					{
						if (ShrLanguage == 0)
						{
							MessageBox.Show("函数BtnFilterOk_Click中“数据判断”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							MessageBox.Show("An error occurred in the function BtnFilterOk_Click, \"data check\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}						
					
						break;
					}
					case 2:
					{
						// Matches the RunningLimit(false) issued at the start of stage 2.
						RunningLimit(true);
						if (ShrLanguage == 0)
						{
							MessageBox.Show("函数BtnFilterOk_Click中“设置滤光片参数”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							MessageBox.Show("An error occurred in the function BtnFilterOk_Click, \"set filter parameters\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}						
						break;
					}
				}
			}		
		}

		/// <summary>
		/// Moves the mirror backward by a fixed step count from its current position. With
		/// LngDoubleOutCurrStep 1000 and an entry of 300 the target is 700; an entry of 1200 gives
		/// -200 and is refused.
		/// </summary>
		private void BtnDoubleOutFixSub_Click(object sender, System.EventArgs e)
		{
			int intSubFunc = 1;

			try
			{
				if (!BlnConnectStatus)
				{
					if (ShrLanguage == 0)
					{
						MessageBox.Show("光谱仪未连接，请连接后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);								
					}
					else
					{						
						MessageBox.Show("The spectrometer is not connected, please try again after connecting!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					return;
				}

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
		            return;
				}

				// There is no decimal-point test here, so text that passes IsNumber but that
				// Convert.ToInt64 cannot parse throws and is reported as a stage-1 "data check"
				// error.
				if (!IsNumber(TxtDoubleOutAddOrSubValue.Text))
				{
					if (ShrLanguage == 0)
					{
						MessageBox.Show("手动移动反射镜的定值步数为空或非数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("Manual move mirror fixed number of steps is empty or non - numeric!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}						
					TxtDoubleOutAddOrSubValue.Focus();
					return;
				}

				// A negative entry reverses the direction: 1000 minus -200 gives 1200, so this
				// button then moves the mirror forward.
				long LngTempDoubleOutFixValue = LngDoubleOutCurrStep - Convert.ToInt64(TxtDoubleOutAddOrSubValue.Text);
				// 之所以没有判断正确性是因为反射镜最小可以为零，不能再转动为负值；同理反射镜最大值没有限制，只要不超过最大行程即可
				if (LngTempDoubleOutFixValue < 0)
				{
					if (ShrLanguage == 0)
					{
						MessageBox.Show("手动移动反射镜的定值步数设置过大，终值将小于零！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("Manual movement of the mirror set value steps set too large, the final value will be less than zero!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}						
					TxtDoubleOutAddOrSubValue.Focus();
					return;
				}

				// Stage 2 covers only RunDoubleOutStep. No RunningLimit call is made, so the catch
				// has nothing to undo beyond clearing BlnBusy.
				intSubFunc = (intSubFunc + 1);
	        
				// 增加减后运行
				RunDoubleOutStep(LngTempDoubleOutFixValue);        
			
			}
			catch (System.Exception excep)
			{				
				BlnBusy = false;

				switch(intSubFunc)
				{
					case 1:
					{
						if (ShrLanguage == 0)
						{
							MessageBox.Show("函数BtnDoubleOutFixSub_Click中“数据判断”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							MessageBox.Show("An error occurred in the function BtnDoubleOutFixSub_Click, \"data check\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}						
					
						break;
					}
					case 2:
					{
						if (ShrLanguage == 0)
						{
							MessageBox.Show("函数BtnDoubleOutFixSub_Click中“运行到双出口指定位置”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							MessageBox.Show("An error occurred in the function BtnDoubleOutFixSub_Click, \"run to the specified location of the double exit\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}						
						break;
					}
				}
			}			
		}

		/// <summary>
		/// Same flow as the subtract button, but the target is the current step plus the entry.
		/// </summary>
		private void BtnDoubleOutFixAdd_Click(object sender, System.EventArgs e)
		{
			int intSubFunc = 1;

			try
			{
				if (!BlnConnectStatus)
				{
					if (ShrLanguage == 0)
					{
						MessageBox.Show("光谱仪未连接，请连接后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);								
					}
					else
					{						
						MessageBox.Show("The spectrometer is not connected, please try again after connecting!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					return;
				}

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
					return;
				}

				if (!IsNumber(TxtDoubleOutAddOrSubValue.Text))
				{
					if (ShrLanguage == 0)
					{
						MessageBox.Show("手动移动反射镜的定值步数为空或非数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("Fixed number of steps is empty or non-numeric!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}						
					TxtDoubleOutAddOrSubValue.Focus();
					return;
				}

				// The result is negative only for a negative entry larger than the current step.
				// With a current step of 100 and an entry of -150 the target is -50, which is
				// refused. No upper limit is tested.
				long LngTempDoubleOutFixValue = LngDoubleOutCurrStep + Convert.ToInt64(TxtDoubleOutAddOrSubValue.Text);
				// 之所以没有判断正确性是因为反射镜最小可以为零，不能再转动为负值；同理反射镜最大值没有限制，只要不超过最大行程即可
				if (LngTempDoubleOutFixValue < 0)
				{
					if (ShrLanguage == 0)
					{
						MessageBox.Show("手动移动反射镜的定值步数设置过大，终值将小于零！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("Fixed number of steps set too large, the final value is less than zero!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}						
					TxtDoubleOutAddOrSubValue.Focus();
					return;
				}

				intSubFunc =(intSubFunc + 1);
			
				// RunDoubleOutStep receives an absolute step position, not the increment.
				RunDoubleOutStep(LngTempDoubleOutFixValue);
			}
			catch (System.Exception excep)
			{
				BlnBusy = false;

				switch(intSubFunc)
				{
					case 1:
					{
						if (ShrLanguage == 0)
						{
							MessageBox.Show("函数BtnDoubleOutFixAdd_Click中“数据判断”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							MessageBox.Show("An error occurred in the function BtnDoubleOutFixAdd_Click, \"data check\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}						
					
						break;
					}
					case 2:
					{
						if (ShrLanguage == 0)
						{
							MessageBox.Show("函数BtnDoubleOutFixAdd_Click中“运行到双出口指定位置”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							MessageBox.Show("An error occurred in the function BtnDoubleOutFixAdd_Click, \"run to the specified location of the double exit\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}						
						break;
					}
				}
			}				
		}

		/// <summary>
		/// Runs the mirror to an absolute position typed by the user instead of an offset from
		/// LngDoubleOutCurrStep.
		/// </summary>
		private void BtnDoubleOutRun_Click(object sender, System.EventArgs e)
		{
			int intSubFunc = 1;

			try
			{
				if (!BlnConnectStatus)
				{
					if (ShrLanguage == 0)
					{
						MessageBox.Show("光谱仪未连接，请连接后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);								
					}
					else
					{						
						MessageBox.Show("The spectrometer is not connected, please try again after connecting!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					return;
				}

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
					return;
				}

				if (!IsNumber(TxtDoubleOutRunToValue.Text))
				{
					if (ShrLanguage == 0)
					{
						MessageBox.Show("手动移动反射镜的目标步数为空或非数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("Target steps are empty or non-numeric!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}						
					TxtDoubleOutRunToValue.Focus();
					return;
				}

				// Only the lower bound is enforced. The text is parsed again for the call below,
				// so it must convert the same way both times.
				if (Convert.ToInt64(TxtDoubleOutRunToValue.Text) < 0)
				{
					if (ShrLanguage == 0)
					{
						MessageBox.Show("手动移动反射镜的目标位置小于零！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("Target position less than zero!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}						
					TxtDoubleOutRunToValue.Focus();
					return;
				}		
	        
				intSubFunc = (intSubFunc + 1);
				
				// A parse failure here happens after the stage has moved to 2, so it is reported
				// as a run error rather than a data check.
				RunDoubleOutStep(Convert.ToInt64(TxtDoubleOutRunToValue.Text));
			}
			catch (System.Exception excep)
			{
				BlnBusy = false;

				switch(intSubFunc)
				{
					case 1:
					{
						if (ShrLanguage == 0)
						{
							MessageBox.Show("函数BtnDoubleOutRun_Click中“数据判断”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							MessageBox.Show("An error occurred in the function BtnDoubleOutRun_Click, \"data check\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}						
					
						break;
					}
					case 2:
					{
						if (ShrLanguage == 0)
						{
							MessageBox.Show("函数BtnDoubleOutRun_Click中“运行到双出口指定位置”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							MessageBox.Show("An error occurred in the function BtnDoubleOutRun_Click, \"run to the specified location of the double exit\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}						
						break;
					}
				}
			}				
		}

		/// <summary>
		/// Validates one non-negative step value and passes it to SetDoubleOut1OutStartStep. The
		/// completion prompt follows only if that call returns without throwing.
		/// </summary>
		private void BtnDoubleOutSet_Click(object sender, System.EventArgs e)
		{
			int intSubFunc = 1;

			try
			{
				if (!BlnConnectStatus)
				{
					if (ShrLanguage == 0)
					{
						MessageBox.Show("光谱仪未连接，请连接后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);								
					}
					else
					{						
						MessageBox.Show("The spectrometer is not connected, please try again after connecting!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					return;
				}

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
					return;
				}

				if (!IsNumber(TxtDoubleOut1OutStartStep.Text))
				{
					if (ShrLanguage == 0)
					{
						MessageBox.Show("1出口定位位置为空或非数值！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("Exit positioning position is empty or non-numeric!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}						
					TxtDoubleOut1OutStartStep.Focus();
					return;
				}

				// Zero is accepted; only negative values are refused, and there is no upper bound.
				if (Convert.ToInt64(TxtDoubleOut1OutStartStep.Text) < 0)
				{
					if (ShrLanguage == 0)
					{
						MessageBox.Show("1出口定位位置不能小于零！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("1 outlet positioning position must not be less than zero!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}						
					TxtDoubleOut1OutStartStep.Focus();
					return;
				}		

				intSubFunc =(intSubFunc + 1);
	        
				// Parsed a second time from the same text that passed the checks above.
				SetDoubleOut1OutStartStep(Convert.ToInt64(TxtDoubleOut1OutStartStep.Text));

				if (ShrLanguage == 0)
				{
					MessageBox.Show("参数设置完成！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					MessageBox.Show("Parameter setting completed!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}        
			} 
			catch(System.Exception excep)
			{
				// Clears BlnBusy whichever stage failed, as the other handlers do, even though
				// this handler never set it.
				BlnBusy = false;

				switch(intSubFunc)
				{
					case 1:
					{
						if (ShrLanguage == 0)
						{
							MessageBox.Show("函数BtnDoubleOutSet_Click中“数据判断”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							MessageBox.Show("An error occurred in the function BtnDoubleOutSet_Click, \"data check\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}						
					
						break;
					}
					case 2:
					{
						if (ShrLanguage == 0)
						{
							MessageBox.Show("函数BtnDoubleOutSet_Click中“设置1出口定位位置”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							MessageBox.Show("An error occurred in the function BtnDoubleOutSet_Click, \"set the location of exit 1\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}						
						break;
					}
				}
			}                  
		}

		/// <summary>
		/// Keeps the wavelength boxes in step with the chosen use count: boxes 1 through N are
		/// enabled and the rest up to 7 are disabled. For N = 3, boxes 1 to 3 are enabled and 4 to
		/// 7 disabled. Box 0 is never touched.
		/// </summary>
		private void CboFilterUseCount_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			int i;

			for (i=1; i<=7;i++)
			{
				// The combo text is converted again on each of the seven passes.
				if (i <= Convert.ToInt32(CboFilterUseCount.Text))
				{
					TxtFilterWorkWaveLen[i].Enabled = true;
				}
				else 
				{
					TxtFilterWorkWaveLen[i].Enabled = false;
				}
			}
		}
	}
}
