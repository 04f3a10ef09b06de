/*
 * Loads spectrometer parameters from a tab-separated text file and pushes them to the instrument.
 * Also sends zero-position, wavelength-correction and filter-wavelength settings over the serial
 * port, and exposes the control's state as designer properties. The three command methods refuse
 * to start while BlnBusy is set; otherwise they set ShrReadType to 1 and BlnBusy, then send a
 * sequence that opens with "S\r" and ends with "E01\r", calling ISWDelay after each send.
 * ISWPort_DataReceived appends replies to StrReceiver, or under ObjReceiverBigDataLock to
 * StrReceiverBigData when ShrReadType is 2, and raises BlnISWReadCom when a reply ends with a
 * completion token. ISWDelay polls that flag while pumping the message loop. Methods return 1 on
 * success and -1 on failure, with Chinese text when ShrLanguage is 0 and English otherwise.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;

namespace _FENRIREL
{
	public partial class ISWU : UserControl
	{
		/// <summary>
		/// Returns 1 once every section of the file has been applied. Returns -1 when the control
		/// is busy, when a filter or double-output setter reports failure, or on any exception,
		/// which is reported in a message.
		/// </summary>
		public short LoadOldAllParameter(string sFilePath)
		{
			short shrIndex;
			long lngTotalStep;
			short shrStartPosiMode;
			short shrStartGratingID = 0;
			short shrGratingCount;
			short shrFilterCount;
			short shrFilterStatusTemp;
			short shrDoubleOutputType;
			short shrFilterIndex;
			short shrFilterUseCount;
			short shrWaveLenIndex;
			string strSpecType;
			string strSpecNo;
			long lngFilterTotalStep;
			long lng1OutStartStepTemp;
			long lngGratingEmendation;
			long[] lngGratingZeroStep = new long[3];
			int[] intGratingDensity = new int[3];
			double[] dblGratingEmendation = new double[3];
			int[] intGratingBlaze = new int[3];
			double dblStartWaveLen = 0;
			double dblDoubleOutSwitchWaveLen;
			long lngStartStep;
			double[] dblGratingSwitchWaveLen = new double[3];
			int intFilterZeroStep;
			long[] lngFilterStartStep = new long[8];
			double[] dblFilterWorkWaveLen = new double[8];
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
				if (!ISWPort.IsOpen)
				{
					ISWPort.Open();
				}
				if (ISWPort.IsOpen)
				{
					BlnConnectStatus = true;
				}
				// The whole file is read at once and rows are split on '\r' only, so each row
				// after the first starts with the '\n' of a CRLF break. Convert's numeric parsing
				// accepts leading whitespace, so that '\n' does not break the numbers, but text
				// compares must include it.
				StreamReader tr = File.OpenText(sFilePath);
				// The wait form is created only when frmWaitShow is false; otherwise the existing
				// frmWait is reused and shown again.
				if (!frmWaitShow)
				{
					frmWait = new FrmWait(this);
				}
				if (ShrLanguage == 0)
				{
					frmWait.LblInfo.Text = "系统参数正在读取和设置，请稍等......";
				}
				else
				{
					frmWait.LblInfo.Text = "System parameters are being read and set, please wait a moment...";
				}
				frmWait.Show();
				string[] strsSplit;
				string strTxt = tr.ReadToEnd();
				tr.Close();
				strsSplit = strTxt.Split('\r');
				// Row 0 is the header: field 0 is skipped, then spectrometer number, grating
				// count, total step count, type suffix and double-output type. The suffix gets a
				// "7ISW" prefix that Substring(4) strips again when it is passed on.
				string[] strsTemp = strsSplit[0].Split('\t');
				strSpecNo = strsTemp[1];
				shrGratingCount = Convert.ToInt16(strsTemp[2]);
				lngTotalStep = Convert.ToInt64(strsTemp[3]);
				strSpecType = "7ISW" + strsTemp[4];
				shrDoubleOutputType = Convert.ToInt16(strsTemp[5]);
				shrIndex = 1;
				// Rows 1 to 3 hold one grating each. A row is read only when its first field is
				// "\nTrue"; otherwise that grating's arrays keep their zero defaults.
				while (shrIndex < 4)
				{
					strsTemp = strsSplit[shrIndex].Split('\t');
					if (strsTemp[0] == "\nTrue")
					{
						lngGratingZeroStep[shrIndex - 1] = Convert.ToInt64(strsTemp[1]);
						dblGratingEmendation[shrIndex - 1] = Convert.ToDouble(strsTemp[2]);
						intGratingDensity[shrIndex - 1] = Convert.ToInt32(strsTemp[3]);
						intGratingBlaze[shrIndex - 1] = Convert.ToInt32(strsTemp[4]);
					}
					shrIndex++;
				}
				// Row 4 holds the start-position mode in field 0, the switch steps of gratings 1
				// to 3 in fields 1 to 3, and the start step in field 4. strsTemp keeps this row
				// until the switch steps are converted below.
				strsTemp = strsSplit[4].Split('\t');
				shrStartPosiMode = Convert.ToInt16(strsTemp[0]);
				lngStartStep = Convert.ToInt64(strsTemp[4]);
				// The fixed parameters are written and then read back through GetSpecType and
				// GetSpecFixParam before any per-grating value is set.
				SetSpecFixParam(strSpecNo, shrGratingCount, lngTotalStep, strSpecType.Substring(4), shrDoubleOutputType);
				GetSpecType();
				GetSpecFixParam();
				shrIndex = 0;
				while (shrIndex < 3)
				{
					// Gratings beyond the header's count are marked absent and their boxes show 0,
					// even if their row was marked True.
					if (shrIndex < shrGratingCount)
					{
						// The correction factor is sent scaled by 1000 when the line count is 150
						// or more, and by 100 otherwise. For example, a factor of 500.0 gives
						// 500000 or 50000. The same rule is used in SetSpecEmendation.
						if (intGratingDensity[shrIndex] >= 150)
						{
							lngGratingEmendation = Convert.ToInt64(1000.0 * dblGratingEmendation[shrIndex]);
						}
						else
						{
							lngGratingEmendation = Convert.ToInt64(100.0 * dblGratingEmendation[shrIndex]);
						}
						SetSpecGratingFixParam(shrIndex, lngGratingZeroStep[shrIndex], lngGratingEmendation, intGratingDensity[shrIndex], intGratingBlaze[shrIndex]);
					}
					else
					{
						BlnGratingExist[shrIndex] = false;
						CboZeroStep[shrIndex].Text = "0";
						CboReticleCount[shrIndex].Text = "0";
						CboEmendation[shrIndex].Text = "0";
						CboBlazeWaveLen[shrIndex].Text = "0";
					}
					shrIndex++;
				}
				// Each switch step is converted with its own grating number, 1 to 3.
				StepToWaveLength(1, Convert.ToInt64(strsTemp[1]), ref dblGratingSwitchWaveLen[0]);
				StepToWaveLength(2, Convert.ToInt64(strsTemp[2]), ref dblGratingSwitchWaveLen[1]);
				StepToWaveLength(3, Convert.ToInt64(strsTemp[3]), ref dblGratingSwitchWaveLen[2]);
				CalcGratingID(lngStartStep, ref shrStartGratingID);
				// The grating that owns the start step must be found first, so that the step is
				// converted with that grating's parameters.
				StepToWaveLength(shrStartGratingID, lngStartStep, ref dblStartWaveLen);
				SetGratingSwitchParam(shrStartPosiMode, dblGratingSwitchWaveLen, shrStartGratingID, dblStartWaveLen);
				// The start-grating list is rebuilt from BlnGratingExist, so it offers only
				// installed gratings, numbered from 1. Grating parameter boxes are editable only
				// in calibration mode.
				CboStartGratingID.Items.Clear();
				shrIndex = 0;
				while (shrIndex < 3)
				{
					if (BlnGratingExist[shrIndex])
					{
						RadGrating[shrIndex].Enabled = true;
						CboStartGratingID.Items.Add((shrIndex + 1).ToString());
						if (BlnCalibration)
						{
							GrpGratingParam[shrIndex].Enabled = true;
						}
						else
						{
							GrpGratingParam[shrIndex].Enabled = false;
						}
						TxtGratingSwitchWaveLen[shrIndex].Enabled = true;
					}
					else
					{
						RadGrating[shrIndex].Enabled = false;
						GrpGratingParam[shrIndex].Enabled = false;
						TxtGratingSwitchWaveLen[shrIndex].Enabled = false;
					}
					shrIndex++;
				}
				CboStartGratingID.Text = ShrStartGratingID.ToString();
				// Row 5 is the filter row; a status of 2 skips all filter setting. Start steps are
				// spread evenly: with a count of 6 and a total of 3000, filter i starts at
				// round(i*3000/6), giving 0, 500, 1000 and so on up to 2500.
				strsTemp = strsSplit[5].Split('\t');
				shrFilterStatusTemp = Convert.ToInt16(strsTemp[0]);
				if (shrFilterStatusTemp != 2)
				{
					shrFilterIndex = 0;
					// A count above 8 overflows lngFilterStartStep and ends up in the catch
					// block.
					while (shrFilterIndex < Convert.ToInt16(strsTemp[1]))
					{
						lngFilterStartStep[shrFilterIndex] = Convert.ToInt64(Math.Round(shrFilterIndex * Convert.ToDouble(strsTemp[3]) / Convert.ToDouble(strsTemp[1])));
						shrFilterIndex++;
					}
					shrFilterCount = Convert.ToInt16(strsTemp[1]);
					intFilterZeroStep = Convert.ToInt32(strsTemp[2]);
					lngFilterTotalStep = Convert.ToInt64(strsTemp[3]);
					shrFilterUseCount = Convert.ToInt16(strsTemp[4]);
					// Working wavelengths fill dblFilterWorkWaveLen from index 1, read from fields
					// 5 onward, so index 0 stays 0. A use count of 8 or more indexes past the
					// array and lands in the catch.
					if (shrFilterUseCount > -1)
					{
						shrWaveLenIndex = 1;
						while (shrWaveLenIndex <= shrFilterUseCount)
						{
							dblFilterWorkWaveLen[shrWaveLenIndex] = Convert.ToDouble(strsTemp[4 + shrWaveLenIndex]);
							shrWaveLenIndex++;
						}
					}
					// A failed step has shown its own message; the import stops there.
					if (SetFilterFixParam(shrFilterCount, lngFilterTotalStep, intFilterZeroStep, lngFilterStartStep) == -1 || SetFilterWorkParam(shrFilterUseCount, dblFilterWorkWaveLen) == -1 || SetFilterStatus(shrFilterStatusTemp) == -1)
					{
						frmWait.Close();
						return -1;
					}
				}
				// Row 6 holds the first-output start step in field 0 and the double-output switch
				// wavelength in field 1. When field 1 is only "\n", both setters are skipped.
				strsTemp = strsSplit[6].Split('\t');
				if (strsTemp[1] != "\n")
				{
					dblDoubleOutSwitchWaveLen = Convert.ToDouble(strsTemp[1]);
					lng1OutStartStepTemp = Convert.ToInt64(strsTemp[0]);
					if (SetDoubleOutSwitchWaveLen(dblDoubleOutSwitchWaveLen) == -1 || SetDoubleOut1OutStartStep(lng1OutStartStepTemp) == -1)
					{
						frmWait.Close();
						return -1;
					}
				}
				frmWait.Close();
				if (ShrLanguage == 0)
				{
					MessageBox.Show("系统参数导入完成！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					MessageBox.Show("System parameter import completed!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				return 1;
			}
			catch (Exception ex)
			{
				// BlnBusy is cleared on any failure, so later commands are not refused by the busy
				// check.
				BlnBusy = false;
				if (ShrLanguage == 0)
				{
					MessageBox.Show("系统参数导入报错：" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					MessageBox.Show("Error reporting system parameter import:" + ex.Message, "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				// frmWait can be null here when the failure happened before the wait form was
				// first created.
				if (frmWait != null)
				{
					frmWait.Close();
				}
				return -1;
			}
		}
		
		/// <summary>
		/// For each installed grating in order 1 to 3, writes the motor step of every filter
		/// working wavelength. dFilterWorkWaveLen is read from index 1 to sFilterUseCount, and one
		/// more slot built from 99999 nm follows, so each grating gets sFilterUseCount+1 step/index
		/// pairs. Returns 1, or -1 when busy or on an exception, whose message names the phase held
		/// in intStep.
		/// </summary>
		public short SetFilterWorkParam(short sFilterUseCount, double[] dFilterWorkWaveLen)
		{
			int intStep = 1;
			short shrIntIndex;
			long lngFilterStep = 0;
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
				// ShrReadType 1 makes the port handler collect replies in StrReceiver and end each
				// ISWDelay on an N, OK or E-code ending. StrReceiver is cleared before every send,
				// so the check sees only the new reply.
				ShrReadType = 1;
				StrReceiver = "";
				BlnBusy = true;
				SendCommand("S\r");
				ISWDelay();
				// intStep moves through 1, 2, 3 and 4 as the enter, write, exit and refresh phases
				// begin, and the catch picks its message from it.
				intStep++;
				for (shrIntIndex = 1; shrIntIndex <= 3; shrIntIndex++)
				{
					// The loop stops at the first absent grating. If only gratings 1 and 3 are
					// installed, grating 3 is skipped.
					if (!BlnGratingExist[shrIntIndex - 1])
					{
						break;
					}
					StrReceiver = "";
					// The header is "p", the grating number and the slot count. For grating 2 with
					// a use count of 3 it is "p24\r", followed by four step/index pairs, the last
					// built from 99999 nm.
					SendCommand("p" + shrIntIndex.ToString() + (sFilterUseCount + 1).ToString() + "\r");
					ISWDelay();
					for (int intIndex = 1; intIndex <= sFilterUseCount + 1; intIndex++)
					{
						if (intIndex <= sFilterUseCount)
						{
							WaveLenToStep(shrIntIndex, dFilterWorkWaveLen[intIndex], ref lngFilterStep);
						}
						else
						{
							WaveLenToStep(shrIntIndex, 99999.0, ref lngFilterStep);
						}
						StrReceiver = "";
						SendCommand(lngFilterStep + "\r");
						ISWDelay();
						StrReceiver = "";
						SendCommand(intIndex.ToString() + "\r");
						ISWDelay();
					}
				}
				intStep++;
				StrReceiver = "";
				// The exit command is followed by two waits, so the instrument gets up to two
				// timeout spans to confirm.
				SendCommand("E01\r");
				ISWDelay();
				ISWDelay();
				intStep++;
				// BlnBusy is cleared first, so GetFilterUseParam runs with the control idle.
				BlnBusy = false;
				GetFilterUseParam();
				return 1;
			}
			catch (Exception)
			{
				BlnBusy = false;
				switch (intStep)
				{
				case 1:
					if (ShrLanguage == 0)
					{
						MessageBox.Show("函数SetFilterWorkParam中“开始参数设置”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("An error occurred in the function SetFilterWorkParam, \"start parameter setting\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					break;
				case 2:
					if (ShrLanguage == 0)
					{
						MessageBox.Show("函数SetFilterWorkParam中“设置滤光片使用数量和工作波长”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("An error occurred in the function SetFilterWorkParam, \"set the number and working wavelength of the filter\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					break;
				case 3:
					if (ShrLanguage == 0)
					{
						MessageBox.Show("函数SetFilterWorkParam中“退出参数设置”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("An error occurred in the function SetFilterWorkParam, \"exit parameter setting\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					break;
				case 4:
					if (ShrLanguage == 0)
					{
						MessageBox.Show("函数SetFilterWorkParam中“刷新显示滤光片使用参数”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("An error occurred in the function SetFilterWorkParam, \"refresh to display filter usage parameters\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					break;
				}
				return -1;
			}
		}
		
		/// <summary>
		/// Sets a grating's zero position from the measured zero-order offset fCaliWavelen, in nm.
		/// The grating number must be 1 to 3 with three gratings or 1 to 2 with two, and any other
		/// grating count rejects every call. The offset is limited to sin(x)*DblEmendation, with x
		/// = 10/360 for three gratings and 40/360 for two. Math.Sin reads x as radians, so an
		/// emendation of 500 allows about 13.89 nm or 55.44 nm.
		/// </summary>
		public short SetSpecZeroPosition(short sGrating, float fCaliWavelen)
		{
			int intStep = 1;
			double dblMaxDeviation = 0;
			double dblFullCircle = 360;
			long lngCaliStep = 0;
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
				if (ShrGratingCount == 3 && sGrating != 1 && sGrating != 2 && sGrating != 3 || (ShrGratingCount == 2 && sGrating != 1 && sGrating != 2 || ShrGratingCount != 3 && ShrGratingCount != 2))
				{
					if (ShrLanguage == 0)
					{
						MessageBox.Show("选择的光栅号错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("Error selecting grating number!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					return -1;
				}
				// sGrating has passed the range check, so sGrating - 1 indexes BlnGratingExist
				// within 0 to 2.
				if (!BlnGratingExist[sGrating - 1])
				{
					if (ShrLanguage == 0)
					{
						MessageBox.Show("选择了没有安装的光栅号！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("Select grating number not installed!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					return -1;
				}
				if (ShrGratingCount == 3)
				{
					dblMaxDeviation = Math.Sin(10.0 / dblFullCircle) * DblEmendation[sGrating - 1];
				}
				else if (ShrGratingCount == 2)
				{
					dblMaxDeviation = Math.Sin(40.0 / dblFullCircle) * DblEmendation[sGrating - 1];
				}
				if (Math.Abs(fCaliWavelen) > dblMaxDeviation)
				{
					if (ShrLanguage == 0)
					{
						MessageBox.Show("校正的零级波长偏差不能大于" + dblMaxDeviation.ToString("0.00") + "nm，请重新调整光谱仪！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("The zero-order wavelength deviation of correction should not be greater than " + dblMaxDeviation.ToString("0.00") + "nm, please readjust the spectrometer.", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					return -1;
				}
				// The offset is converted with the chosen grating's parameters before the busy
				// flag is set, so a conversion error returns -1 before anything is sent.
				WaveLenToStep(sGrating, fCaliWavelen, ref lngCaliStep);
				ShrReadType = 1;
				StrReceiver = "";
				BlnBusy = true;
				SendCommand("S\r");
				ISWDelay();
				intStep++;
				StrReceiver = "";
				// The concatenation gives "Z01", "Z02" or "Z03", and the step count follows as its
				// own line.
				SendCommand("Z0" + sGrating + "\r");
				ISWDelay();
				intStep++;
				StrReceiver = "";
				SendCommand(lngCaliStep + "\r");
				ISWDelay();
				intStep++;
				StrReceiver = "";
				SendCommand("E01\r");
				ISWDelay();
				BlnBusy = false;
				return 1;
			}
			catch (Exception)
			{
				// Unlike SetFilterWorkParam, this catch shows no message, so the caller sees only
				// -1.
				BlnBusy = false;
				return -1;
			}
		}
		
		/// <summary>
		/// Sends a wavelength correction for one grating, scaled from the reading at fCurrWavelen
		/// to the true fCaliWavelen. An fCaliWavelen of 0 makes the division infinite, and Convert
		/// then throws into the catch block before anything is sent.
		/// </summary>
		public short SetSpecEmendation(short sGrating, float fCurrWavelen, float fCaliWavelen)
		{
			int intStep = 1;
			long lngWaveLenEmendationStep = 0;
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
				if (ShrGratingCount == 3 && sGrating != 1 && sGrating != 2 && sGrating != 3 || (ShrGratingCount == 2 && sGrating != 1 && sGrating != 2 || ShrGratingCount != 3 && ShrGratingCount != 2))
				{
					if (ShrLanguage == 0)
					{
						MessageBox.Show("选择的光栅号错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("Error selecting grating number!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					return -1;
				}
				if (!BlnGratingExist[sGrating - 1])
				{
					if (ShrLanguage == 0)
					{
						MessageBox.Show("选择了没有安装的光栅号！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show("Select grating number not installed!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					return -1;
				}
				// The scaling is the same as in the import: line counts of 150 or more use 1000,
				// others 100. With 1200 lines, a reading of 500, a true value of 501 and an
				// emendation of 1000, the value sent is round(1000*500*1000/501) = 998004.
				if (IntReticleCount[sGrating - 1] >= 150)
				{
					lngWaveLenEmendationStep = Convert.ToInt64(1000f * fCurrWavelen * DblEmendation[sGrating - 1] / fCaliWavelen);
				}
				else
				{
					lngWaveLenEmendationStep = Convert.ToInt64(100f * fCurrWavelen * DblEmendation[sGrating - 1] / fCaliWavelen);
				}
				ShrReadType = 1;
				StrReceiver = "";
				BlnBusy = true;
				SendCommand("S\r");
				ISWDelay();
				intStep++;
				StrReceiver = "";
				// "C01" to "C03" selects the grating, and the scaled correction follows as its own
				// line.
				SendCommand("C0" + sGrating + "\r");
				ISWDelay();
				intStep++;
				StrReceiver = "";
				SendCommand(lngWaveLenEmendationStep + "\r");
				ISWDelay();
				intStep++;
				StrReceiver = "";
				SendCommand("E01\r");
				ISWDelay();
				BlnBusy = false;
				return 1;
			}
			catch (Exception)
			{
				BlnBusy = false;
				return -1;
			}
		}

		/// <summary>
		/// Browsable(true) lists each property in the designer's property grid. The getters return
		/// stored fields and do not query the instrument.
		/// </summary>
		[Browsable(true)]
		public bool ConnectStatus
		{
			get
			{
				return BlnConnectStatus;
			}
		}

		[Browsable(true)]
		public bool Busy
		{
			get
			{
				return BlnBusy;
			}
		}

		[Browsable(true)]
		public double CurrentWaveLen
		{
			get
			{
				return DblCurrWaveLen;
			}
		}

		[Browsable(true)]
		public short Port
		{
			get
			{
				return ShrPort;
			}
		}

		[Browsable(true)]
		public short CurrentGrating
		{
			get
			{
				return ShrCurrGrating;
			}
			// The setter does not write ShrCurrGrating itself; it passes the value to
			// SetGratingCurrentGrating.
			set
			{
				SetGratingCurrentGrating(value);
			}
		}

		[Browsable(true)]
		public short GratingCount
		{
			get
			{
				return ShrGratingCount;
			}
		}

		[Browsable(true)]
		public string SpectrometerType
		{
			get
			{
				return StrSpecType;
			}
		}

		[Browsable(true)]
		public long GratingTotalStep
		{
			get
			{
				return LngTotalStep;
			}
		}

		[Browsable(true)]
		public string SpectrometerNo
		{
			get
			{
				return StrSpecNo;
			}
		}

		[Browsable(true)]
		public short DoubleOutType
		{
			get
			{
				return ShrDoubleOutType;
			}
		}

		[Browsable(true)]
		public short DoubleOutEnable
		{
			get
			{
				return ShrDoubleOutEnable;
			}
		}

		[Browsable(true)]
		public short DoubleOutCurrentOut
		{
			get
			{
				return ShrDoubleOutCurrOut;
			}
		}

		[Browsable(true)]
		public short DoubleOutSwitchStatus
		{
			get
			{
				return ShrDoubleOutSwitchStatus;
			}
		}

		[Browsable(true)]
		public double DoubleOutSwitchWaveLen
		{
			get
			{
				return DblDoubleOutSwitchWaveLen;
			}
		}

		[Browsable(true)]
		public long DoubleOut1OutStartStep
		{
			get
			{
				return Lng1OutStartStep;
			}
		}

		[Browsable(true)]
		public long DoubleOutCurrentStep
		{
			get
			{
				return LngDoubleOutCurrStep;
			}
		}

		[Browsable(true)]
		public short FilterStatus
		{
			get
			{
				return ShrFilterStatus;
			}
		}

		[Browsable(true)]
		public short FilterCount
		{
			get
			{
				return ShrFilterCount;
			}
		}

		[Browsable(true)]
		public short FilterUseCount
		{
			get
			{
				return ShrFilterUseCount;
			}
		}

		[Browsable(true)]
		public int FilterZeroStep
		{
			get
			{
				return IntFilterZeroStep;
			}
		}

		[Browsable(true)]
		public long FilterTotalStep
		{
			get
			{
				return LngFilterTotalStep;
			}
		}

		[Browsable(true)]
		public short CurrentSpeed
		{
			get
			{
				return ShrCurrSpeed;
			}
			// As with CurrentGrating, the setter passes the value to SetGratingCurrentSpeed and
			// writes no field here.
			set
			{
				SetGratingCurrentSpeed(value);
			}
		}

		[Browsable(true)]
		public short Language
		{
			get
			{
				return ShrLanguage;
			}
			// The value is stored before ChangeLanguage runs, so that call and later messages use
			// the new language: 0 selects Chinese text, any other value English.
			set
			{
				ShrLanguage = value;
				ChangeLanguage();
			}
		}

		[Browsable(true)]
		public bool Calibration
		{
			get
			{
				return BlnCalibration;
			}
			// SetParaEnable receives the new mode. LoadOldAllParameter also reads BlnCalibration
			// to decide whether the grating boxes are editable.
			set
			{
				BlnCalibration = value;
				SetParaEnable(BlnCalibration);
			}
		}
		
		/// <summary>
		/// Encodes with the system default code page and joins the byte values as hex pairs
		/// separated by spaces, so "OK" becomes "4F 4B".
		/// </summary>
		private string StrToHex(string mStr)
		{
			return BitConverter.ToString(System.Text.Encoding.Default.GetBytes(mStr)).Replace("-", " ");
		}
		
		/// <summary>
		/// Runs on the serial port's event thread, and in read type 2 waits 110 ms first so more of
		/// a burst is read at once. After appending, it sets BlnISWReadCom when the buffer ends
		/// with "N\r" or "OK\r", or, beyond three characters, with "E01\r" to "E08\r". A
		/// two-character buffer counts only as "N\r" and a three-character one only as "OK\r".
		/// Exceptions are dropped, so a failed read leaves the flag unset.
		/// </summary>
		private void ISWPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
		{
			try
			{
				string strPortReceiver = "";
				if (ShrReadType == 2)
				{
					Thread.Sleep(110);
				}
				strPortReceiver = ISWPort.ReadExisting();
				if (strPortReceiver != "")
				{
					if (ShrReadType == 2)
					{
						// The lock pairs with the trims in ISWDelay, which shortens
						// StrReceiverBigData on the caller's thread.
						lock (ObjReceiverBigDataLock)
						{
							StrReceiverBigData = StrReceiverBigData + strPortReceiver;
						}
					}
					else
					{
						StrReceiver = StrReceiver + strPortReceiver;
					}
				}
				if (ShrReadType == 2)
				{
					BlnISWReadCom = false;
					if (!string.IsNullOrEmpty(StrReceiverBigData))
					{
						if (StrReceiverBigData.Length == 2)
						{
							if (StrReceiverBigData.Substring(StrReceiverBigData.Length - 2) == "N\r")
							{
								BlnISWReadCom = true;
							}
						}
						else if (StrReceiverBigData.Length == 3)
						{
							if (StrReceiverBigData.Substring(StrReceiverBigData.Length - 3) == "OK\r")
							{
								BlnISWReadCom = true;
							}
						}
						else if (StrReceiverBigData.Length > 3 && (StrReceiverBigData.Substring(StrReceiverBigData.Length - 3, 3) == "OK\r" || StrReceiverBigData.Substring(StrReceiverBigData.Length - 2, 2) == "N\r" || StrReceiverBigData.Substring(StrReceiverBigData.Length - 4) == "E01\r" || StrReceiverBigData.Substring(StrReceiverBigData.Length - 4) == "E02\r" || StrReceiverBigData.Substring(StrReceiverBigData.Length - 4) == "E03\r" || StrReceiverBigData.Substring(StrReceiverBigData.Length - 4) == "E04\r" || StrReceiverBigData.Substring(StrReceiverBigData.Length - 4) == "E05\r" || StrReceiverBigData.Substring(StrReceiverBigData.Length - 4) == "E06\r" || StrReceiverBigData.Substring(StrReceiverBigData.Length - 4) == "E07\r" || StrReceiverBigData.Substring(StrReceiverBigData.Length - 4) == "E08\r"))
						{
							BlnISWReadCom = true;
						}
					}
				}
				else if (ShrReadType == 1)
				{
					BlnISWReadCom = false;
					if (!string.IsNullOrEmpty(StrReceiver))
					{
						if (StrReceiver.Length == 2)
						{
							if (StrReceiver.Substring(StrReceiver.Length - 2) == "N\r")
							{
								BlnISWReadCom = true;
							}
						}
						else if (StrReceiver.Length == 3)
						{
							if (StrReceiver.Substring(StrReceiver.Length - 3) == "OK\r")
							{
								BlnISWReadCom = true;
							}
						}
						else if (StrReceiver.Length > 3 && (StrReceiver.Substring(StrReceiver.Length - 3, 3) == "OK\r" || StrReceiver.Substring(StrReceiver.Length - 2, 2) == "N\r" || StrReceiver.Substring(StrReceiver.Length - 4, 4) == "E01\r" || StrReceiver.Substring(StrReceiver.Length - 4, 4) == "E02\r" || StrReceiver.Substring(StrReceiver.Length - 4, 4) == "E03\r" || StrReceiver.Substring(StrReceiver.Length - 4, 4) == "E04\r" || StrReceiver.Substring(StrReceiver.Length - 4, 4) == "E05\r" || StrReceiver.Substring(StrReceiver.Length - 4, 4) == "E06\r" || StrReceiver.Substring(StrReceiver.Length - 4, 4) == "E07\r" || StrReceiver.Substring(StrReceiver.Length - 4, 4) == "E08\r"))
						{
							BlnISWReadCom = true;
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}
		
		/// <summary>
		/// Writes the text as given; callers add the "\r" terminator themselves.
		/// </summary>
		private void SendCommand(string CommandString)
		{
			ISWPort.Write(CommandString);
		}
		
		/// <summary>
		/// Waits up to milliSecond, 1500 ms by default, for BlnISWReadCom, pumping the message loop
		/// so the UI and port events keep running. Both flags are reset on entry, so a completion
		/// seen before the call does not count. It also stops on BlnStopCommand or timeout. Errors
		/// show a message but are not passed on, so callers carry on as after a success.
		/// </summary>
		private void ISWDelay(long milliSecond = 1500L)
		{
			int currTime = Environment.TickCount;
			int lastReceiverTime = currTime;
			int intAscii = 0;
			short shrGrating = 0;
			BlnISWReadCom = false;
			BlnStopCommand = false;
			try
			{
				while (Math.Abs(Environment.TickCount - currTime) < milliSecond)
				{
					if (ShrReadType == 2)
					{
						// In read type 2, each nonzero character is a step move. Codes up to 64
						// add their value and codes above 64 subtract the code minus 64, so code 5
						// adds 5 and 'A' (65) subtracts 1.
						while (StrReceiverBigData.Length >= 1)
						{
							intAscii = StrReceiverBigData[0];
							if (intAscii != 0)
							{
								if (intAscii > 64)
								{
									intAscii = 64 - intAscii;
								}
								LngCurrStep += intAscii;
								// The port thread appends while this loop trims, so each trim
								// takes the lock the append takes.
								lock (ObjReceiverBigDataLock)
								{
									StrReceiverBigData = StrReceiverBigData.Substring(1);
								}
								// The position wraps into 0 to LngTotalStep. With 10000 total
								// steps, -3 becomes 19997 and then, by the next check, 9997; 10005
								// becomes 5.
								if (LngCurrStep < 0)
								{
									LngCurrStep = 2L * LngTotalStep + LngCurrStep;
								}
								if (LngCurrStep > LngTotalStep)
								{
									LngCurrStep -= LngTotalStep;
								}
								// Each move converts the new step with the grating that owns it
								// and shows the wavelength with two decimals, so the label follows
								// the motion while the wait runs.
								CalcGratingID(LngCurrStep, ref shrGrating);
								StepToWaveLength(shrGrating, LngCurrStep, ref DblCurrWaveLen);
								LblCurrWaveLen.Text = DblCurrWaveLen.ToString("0.00");
							}
							else
							{
								// A zero character is where completion is checked: the wait ends
								// if the buffer then ends with "OK\r"; otherwise the zero is
								// dropped.
								if (StrReceiverBigData.Length >= 3 && StrReceiverBigData.Substring(StrReceiverBigData.Length - 3) == "OK\r")
								{
									BlnISWReadCom = true;
									StrReceiverBigData = "";
									break;
								}
								lock (ObjReceiverBigDataLock)
								{
									if (StrReceiverBigData.Length >= 1)
									{
										StrReceiverBigData = StrReceiverBigData.Substring(1);
									}
								}
							}
							// lastReceiverTime marks the last handled character and feeds the 5000
							// ms idle limit below, which ends a read-type-2 wait only when
							// milliSecond is longer than that.
							lastReceiverTime = Environment.TickCount;
							if (BlnStopCommand)
							{
								return;
							}
						}
					}
					if (BlnISWReadCom)
					{
						BlnISWReadCom = false;
						break;
					}
					if (BlnStopCommand)
					{
						break;
					}
					if (ShrReadType == 2 && Environment.TickCount - lastReceiverTime > 5000)
					{
						break;
					}
					// DoEvents lets queued UI messages run between checks, so UI handlers can run
					// while a command waits; BlnBusy makes a second command refuse to start.
					Application.DoEvents();
				}
			}
			catch (Exception ex)
			{
				if (ShrLanguage == 0)
				{
					MessageBox.Show("函数ISWDelay中报错：" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					MessageBox.Show("Error in function ISWDelay:" + ex.Message, "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}
	}
}
