/*
 * Switches the control's captions between Chinese and English, works out the highest wavelength
 * each installed grating can reach within its allowed angle, and sends the grating speed and
 * grating-select commands. ChangeLanguage rewrites every caption and rebuilds the exit-type list
 * from ShrLanguage. FindMaxEffiWaveLen fills DblMaxEffiWaveLen, which the free-increase handler
 * later uses as both its limit and its target. The set methods and the press handlers each refuse
 * to start unless BlnConnectStatus is set and BlnBusy is clear. The set methods hold BlnBusy while
 * a command and its wait are in flight, and every catch block here clears it again. Releasing a
 * free-move button calls StopRun to end the motion begun on press.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;

namespace _FENRIREL
{
    public partial class ISWU : UserControl
    {
        #region 公有函数
        /// <summary>
        /// Any ShrLanguage other than 0 gives the English captions. The combo box list is rebuilt
        /// rather than relabelled, so its selection is saved first and put back at the end.
        /// </summary>
        private void ChangeLanguage()//切换语言
        {
            // Clearing the items resets the selection to -1, so the index is kept here. Both
            // branches add the same three entries in the same order, so the saved index still
            // points at the same exit type.
            int IntCboDoubleOutTypeIndex = CboDoubleOutType.SelectedIndex;
            CboDoubleOutType.Items.Clear();

            // Both branches set the same controls. A control added to one branch must also be
            // added to the other, or it keeps its old caption after a switch.
            if (ShrLanguage == 0)                                       
            {
                tabPage5.Text = "操作界面";   
                tabPage1.Text = "仪器参数";   
                tabPage2.Text = "光栅参数";   
                tabPage3.Text = "滤光片轮参数"; 
                tabPage4.Text = "双出口参数";

                GrpMove.Text = "光栅";                   
                BtnFreeDecrease.Text = "自 由 减 少";	 
                BtnFreeIncrease.Text = "自 由 增 加";	
                BtnFixSub.Text = "定值减少";        	
                BtnFixAdd.Text = "定值增加";       	
                label7.Text = "目  标  位  置:";   	    
                BtnRun.Text = "运  行";           	    
                label4.Text = "速  度  等  级:";   	    
                BtnStop.Text = "停   止";       	    
                GrpGrating.Text = "选择";                
                Rad1Grating.Text = "1  号  光  栅";      
                Rad2Grating.Text = "2  号  光  栅";     
                Rad3Grating.Text = "3  号  光  栅";      
                BtnReturnZero.Text = "重 新 定 位";	    

                GrpDoubleOut.Text = "双出口";
                ChkDoubleOutEnable.Text = " 启 用 电 动 双 出 口";
                GrpDoubleOutHand.Text = "手动模式";
                RadDoubleOut0Out.Text = " 0 出 口 ( 垂 直 出 口 )";
                RadDoubleOut1Out.Text = " 1 出 口 ( 平 行 出 口 )";
                GrpDoubleOutAuto.Text = "自动模式";
                ChkDoubleOutSwitchStatus.Text = "  自  动  切  换  出  口";
                label5.Text = "切   换   波   长:";
                BtnDoubleOutSwitchWaveLenSet.Text = "设置";



                GrpSpecParam0.Text = "系统参数";     
                label8.Text = "   仪  器  型  号";   
                label10.Text = "   仪  器  编  号";  
                label9.Text = "   出  口  类  型";  
                    
                // Entry order must match the English branch, because the saved index is reapplied
                // to whichever list is built.
                CboDoubleOutType.Items.Add("单出口");
                CboDoubleOutType.Items.Add("电动双出口");
                CboDoubleOutType.Items.Add("手动双出口"); 

                label12.Text = "总  步  数";     
                label11.Text = "光  栅  数  量";  

                GrpGratingParam0.Text = "1号光栅";     
                label23.Text = "   零  级  位  置";  
                label22.Text = "   校  正  系  数";  
                label21.Text = "刻   线   数";       
                label20.Text = "闪  耀  波  长";    

                GrpGratingParam1.Text = "2号光栅";     
                label25.Text = "   零  级  位  置";  
                label27.Text = "   校  正  系  数";  
                label28.Text = "刻   线   数";       
                label26.Text = "闪  耀  波  长";      

                GrpGratingParam2.Text = "3号光栅";     
                label29.Text = "   零  级  位  置";  
                label31.Text = "   校  正  系  数";  
                label32.Text = "刻   线   数";       
                label30.Text = "闪  耀  波  长";     

                BtnSpecParamOk.Text = "确定";          
                 
          
                GrpSpecParam1.Text = "切换光栅时的转换波长"; 
                label15.Text = "1  号  光  栅";               
                label16.Text = "2  号  光  栅";               
                label17.Text = "3  号  光  栅";               
 
                GrpSpecParam2.Text = "开机定位波长";           
                RadStartPosiMode0.Text = "上次关机前的波长位置";
                RadStartPosiMode1.Text = "指定的光栅和波长";
            
 
                label13.Text = "号光栅";                 
                BtnGratingParaOk.Text = "确定";	 

                GrpFilterPosiPara.Text = "定位参数";	
                GrpFilterWorkWavelen.Text = "工作波长";
                ChkFilterStatus.Text = "启用滤光片轮";

                label70.Text = "可用数量";	
                label71.Text = "总步数";
                label69.Text = "零点位置";		
                label50.Text = "使用数量";	
                label37.Text = "定位位置";        
                label34.Text = "起始波长";        
                                            
                label54.Text = "步";
                label53.Text = "步";
                label52.Text = "步";
                label51.Text = "步";
                label1.Text = "步";
                label2.Text = "步";

                BtnFilterOk.Text = "确定";	


                GrpDoubleOutPara1.Text = "手动移动反射镜";
                label49.Text = "当  前  位  置 (步)：";
                label88.Text = "步";
                BtnDoubleOutFixSub.Text = "减  少";
                BtnDoubleOutFixAdd.Text = "增  加";
                label89.Text = "步";
                BtnDoubleOutRun.Text = "目 标 运 行";
                GrpDoubleOutPara2.Text = "1出口定位位置";
                label90.Text = "步";
                BtnDoubleOutSet.Text = "设    置";
            }
            else
            {
                tabPage5.Text = "Interface";
                tabPage1.Text = "Instrument";    
                tabPage2.Text = "Grating";
                tabPage3.Text = "Filter";
                tabPage4.Text = "Double exit";

                GrpMove.Text = "Grating";                
                BtnFreeDecrease.Text = "Backward";	     
                BtnFreeIncrease.Text = "Forward";	        	  
                BtnFixSub.Text = "Decrease";                 
                BtnFixAdd.Text = "Increase";                   
                label7.Text = "Target location:";   		     
                BtnRun.Text = "Run";     		                
                label4.Text = "Speed:";          		        
                BtnStop.Text = "Stop";        		            
                GrpGrating.Text = "Select";                      
                Rad1Grating.Text = "No.1 grating";               
                Rad2Grating.Text = "No.2 grating";              
                Rad3Grating.Text = "No.3 grating";               
                BtnReturnZero.Text = "Reset";         		    

                GrpDoubleOut.Text = "Double outlet";
                ChkDoubleOutEnable.Text = "Enable";
                GrpDoubleOutHand.Text = "Manual mode";
                RadDoubleOut0Out.Text = "No.0 Output Port(Vertical)";
                RadDoubleOut1Out.Text = "No.1 Output Port(Horizontal)";
                GrpDoubleOutAuto.Text = "Automatic mode";
                ChkDoubleOutSwitchStatus.Text = "Enable";
                label5.Text = "Switching Wavelength:";
                BtnDoubleOutSwitchWaveLenSet.Text = "Set";
  
   
                GrpSpecParam0.Text = "System parameters";   
                label8.Text = "Type";
                label10.Text = "Instrument N0.";
                label9.Text = "Exports Select";
   
 
                CboDoubleOutType.Items.Add("Single outlet");
                CboDoubleOutType.Items.Add("Electric double outlet"); 
                CboDoubleOutType.Items.Add("Manual double outlet"); 
                             
                label12.Text = "Total steps";        
                label11.Text = "Grating number";     



                GrpGratingParam0.Text = "No.1 grating";
                label23.Text = "Zero-order position";
                label22.Text = "Correction factor";
                label21.Text = "Density(g/mm)";
                label20.Text = "Blaze(nm)";


                GrpGratingParam1.Text = "No.2 grating";
                label25.Text = "Zero-order position";
                label27.Text = "Correction factor";
                label28.Text = "Density(g/mm)";
                label26.Text = "Blaze(nm)";
 

                GrpGratingParam2.Text = "No.3 grating";
                label29.Text = "Zero-order position";
                label31.Text = "Correction factor";
                label32.Text = "Density(g/mm)";
                label30.Text = "Blaze(nm)";
                
                BtnSpecParamOk.Text = "OK";             
           
         
                GrpSpecParam1.Text = "Initialize grating position";                  
                label15.Text = "No.1 grating";                                       
                label16.Text = "No.2 grating";                                       
                label17.Text = "No.3 grating";                                       
              
                GrpSpecParam2.Text = "Begin Position";                               
                RadStartPosiMode0.Text = "Instrument was shutten down last time";    
                RadStartPosiMode1.Text = "Given grating and wavelength";
                
    
                label13.Text = " grating";                           
                BtnGratingParaOk.Text = "Ok";	              

                GrpFilterPosiPara.Text = "Positioning parameters";	
                GrpFilterWorkWavelen.Text = "Working wavelength";
                ChkFilterStatus.Text = "Enable filter";  

                label70.Text = "Effective number";    
                label71.Text = "Total steps";      
                label69.Text = "Zero position";		  
                label50.Text = "Use number";        
                label37.Text = "Locating position";   
                label34.Text = "Start wavelength";     

                label54.Text = "step";
                label53.Text = "step";
                label52.Text = "step";
                label51.Text = "step";
                label1.Text = "step";
                label2.Text = "step";

                BtnFilterOk.Text = "Ok";	        		

                GrpDoubleOutPara1.Text = "Manually move the mirror";
                label49.Text = "Current position (step) :";
                label88.Text = "step";
                BtnDoubleOutFixSub.Text = "Decrease";
                BtnDoubleOutFixAdd.Text = "Increase";
                label89.Text = "step";
                BtnDoubleOutRun.Text = "Absolute run";
                GrpDoubleOutPara2.Text = "1 Outlet location";
                label90.Text = "step";
                BtnDoubleOutSet.Text = "Set";

             }
             // Restores the choice saved before the list was cleared. If nothing was selected, -1
             // is written back and the box stays empty.
             CboDoubleOutType.SelectedIndex = IntCboDoubleOutTypeIndex;                
        }

        #endregion
        #region 私有函数
        /// <summary>
        /// 寻找各光栅在保证效率的情况下能测得的最大波长
        /// </summary>
        private void FindMaxEffiWaveLen()
        {
            // For each grating in use, the maximum wavelength is turned into a motor step, the
            // step is limited to the angles allowed for that grating, and StepToWaveLength turns
            // the limited step back into the wavelength kept in DblMaxEffiWaveLen. Any exception
            // ends the whole pass silently, and gratings not yet reached keep their old values.
            double dblAngle = 0;                                    //临时变量
            double dblSinAngle = 0;                                 //临时变量
            short sCounter = 0;
            // Step value for each grating, indexed by grating number minus one, with room for
            // three gratings.
            long[] LngAngular = new long[3];    //步值合集   
            try
            {               
                // The counter starts at 1 so it matches grating numbers; every array access
                // subtracts one.
                for(sCounter=1;sCounter<=ShrGratingCount;sCounter++)
                {
                	// This test holds whenever ShrGratingCount is 2 or 3, since with 2 the counter
                	// never reaches 3. Any other count computes nothing and leaves
                	// DblMaxEffiWaveLen as it was.
                	if((ShrGratingCount==2&&sCounter!=3)||ShrGratingCount==3)
                	{	
	                    // 将SinMaxAngle由最大波长的光栅上转到其他光栅上
	                    DblMaxEffiWaveLen[sCounter-1] = DblEmendation[sCounter-1]*SinMaxAngle;
	                    // 所有光栅上的输入光束角
	                    dblAngle = Math.Atan(DblMaxEffiWaveLen[sCounter-1]/Math.Sqrt(Math.Pow(DblEmendation[sCounter-1], 2)-Math.Pow(DblMaxEffiWaveLen[sCounter-1], 2)));
	                    // dblAngle equals asin(SinMaxAngle) when the emendation is positive. If
	                    // |wavelength| reaches the emendation, the square root gives NaN or the
	                    // divisor becomes zero, Convert.ToInt64 throws, and the catch below ends
	                    // the loop silently.
	                    if(dblAngle < 0)    //理论上零位不会在电机的负方向
	                    {
	                    	 // A negative angle offset is moved forward by one full revolution so
	                    	 // the step stays in range. For example, with LngTotalStep 8000, zero
	                    	 // 500 and dblAngle -π/6, the result is 8000 + round(-666.67 + 500) =
	                    	 // 7833.
	                    	 LngAngular[sCounter-1] = Convert.ToInt64(2 * LngTotalStep + Math.Round(0.5 * dblAngle * LngTotalStep / PI + LngZeroStep[sCounter-1] - LngTotalStep));
	                    }
	                    else
	                    {
	                    	 // Steps = dblAngle/(2π) * LngTotalStep + zero. For example, with
	                    	 // LngTotalStep 8000, zero 500 and dblAngle π/6, the result is
	                    	 // round(666.67 + 500) = 1167.
	                    	 LngAngular[sCounter-1] = Convert.ToInt64(Math.Round(0.5 * dblAngle * LngTotalStep / PI + LngZeroStep[sCounter-1]));
	                    }
	                    // Wraps a step past one full revolution back into range. For example, with
	                    // LngTotalStep 8000 a step of 8300 becomes 300. A step exactly equal to
	                    // LngTotalStep is kept as it is.
	                    if (LngAngular[sCounter-1] > LngTotalStep)
	                    {
	                        LngAngular[sCounter-1] = LngAngular[sCounter-1] - LngTotalStep;
	                    }
	                  
	
	                    // 满足各种波长光路调整要求的最大光栅角
	                    if (sCounter == 1)  //1号光栅
	                    {
	                        // Grating 1 is limited by angle rather than by a step window. The step
	                        // is turned back into an angle measured from its zero, and a step
	                        // below the zero is handled on the next line.
	                        dblAngle = (LngAngular[sCounter-1] - LngZeroStep[sCounter-1]) * 2 * PI / LngTotalStep;
	                        if (dblAngle < 0)
	                        {
	                            // For example, with LngTotalStep 8000, zero 500 and step 300, the
	                            // first form gives a negative angle, so this one measures the long
	                            // way round: 8000 - 500 + 300 = 7800 steps.
	                            dblAngle = (LngTotalStep - LngZeroStep[sCounter-1] + LngAngular[sCounter-1]) * 2 * PI / LngTotalStep;
	                        }
	                        // The sine of that angle picks the limit. Above sin(PI/3) on the
	                        // positive side, or below -sin(PI/3) on the negative side, the step is
	                        // replaced by one eighth of a revolution from the zero. Both tests use
	                        // this same sine, so at most one of them applies.
	                        dblSinAngle = Math.Sin(dblAngle);
	                        // 正弦函数值表现了出射波长，正弦函数值为正则出射波长为紫外光
	                        if (dblSinAngle > Math.Sin(PI / 3))    //满足光学原理而设定
	                        {
	                            // For example, with LngTotalStep 8000 and zero 500, which is below
	                            // 8000/8 = 1000, the step becomes 1500. With zero 1200 it becomes
	                            // 9000 - 1200 = 7800.
	                            if (LngZeroStep[sCounter-1] < (LngTotalStep / 8))
	                            {
	                                LngAngular[sCounter-1] = LngZeroStep[sCounter-1] + LngTotalStep / 8;
	                            }
	                            else
	                            {
	                                LngAngular[sCounter-1] = 9 * LngTotalStep / 8 - LngZeroStep[sCounter-1];
	                            }
	                        }
	
	                        // 正弦函数值表现了出射波长，正弦函数值为负则出射波长为红外光
	                        if ((dblSinAngle < 0) && (Math.Abs(dblSinAngle) > Math.Sin(PI / 3)))  //满足光学原理而设定
	                        {
	                            // For example, with LngTotalStep 8000 and zero 500 the step
	                            // becomes 500 + 7000 = 7500. With zero 1200 it becomes 1200 - 1000
	                            // = 200.
	                            if (LngZeroStep[sCounter-1] < (LngTotalStep / 8))
	                            {
	                                LngAngular[sCounter-1] = LngZeroStep[sCounter-1] + 7 * LngTotalStep / 8;
	                            }
	                            else
	                            {
	                                LngAngular[sCounter-1] = LngZeroStep[sCounter-1] - LngTotalStep / 8;
	                            }
	                        }
	                    }
	                    else if (sCounter == 2) //2号光栅
	                    {
	                        // Gratings 2 and 3 are held within one eighth of a revolution on
	                        // either side of their zero. For example, with LngTotalStep 8000 and
	                        // zero 500 the window is -500 to 1500, so a step of 1833 is cut to
	                        // 1500.
	                        if (LngAngular[sCounter-1] > (LngZeroStep[sCounter-1] + (LngTotalStep / 8)))
	                        {
	                            LngAngular[sCounter-1] = LngZeroStep[sCounter-1] + (LngTotalStep / 8);
	                        }
	                        if (LngAngular[sCounter-1] < (LngZeroStep[sCounter-1] - (LngTotalStep / 8)))
	                        {
	                            LngAngular[sCounter-1] = LngZeroStep[sCounter-1] - (LngTotalStep / 8);
	                        }
	                    }
	                    else if (sCounter == 3) //3号光栅
	                    {
	                        // Same window as grating 2, using grating 3's own zero.
	                        if (LngAngular[sCounter-1] > (LngZeroStep[sCounter-1] + (LngTotalStep / 8)))
	                        {
	                            LngAngular[sCounter-1] = LngZeroStep[sCounter-1] + (LngTotalStep / 8);
	                        }
	                        if (LngAngular[sCounter-1] < (LngZeroStep[sCounter-1] - (LngTotalStep / 8)))
	                        {
	                            LngAngular[sCounter-1] = LngZeroStep[sCounter-1] - (LngTotalStep / 8);
	                        }
	                    }
	                    // 计算转角为SinMaxAngle时的波长值，即实际最大波长
	                    StepToWaveLength(sCounter, LngAngular[sCounter - 1], ref DblMaxEffiWaveLen[sCounter - 1]);
                	}
                }
            }
            catch (Exception ex)
            {

            }
        }
        #endregion	

        #region 用户界面事件
        private void GrpFilterPosiPara_EnabledChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 设置运行速度
        /// </summary>
        /// <param name="sSpeed"></param>		速度
        /// <returns></returns>					short返回值
        private short SetGratingCurrentSpeed(short sSpeed)
        {
            // IntError records the stage reached so the catch block can name the step that failed:
            // 1 while sending the speed, 2 while reading it back. The method returns -1 on any
            // refusal or exception and 1 once both stages finish.
            int IntError = 1;
            try
            {
                // When not connected it returns -1 without a message, unlike the press handlers
                // below.
                if (!BlnConnectStatus)                 
                {
                    return -1;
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
                    return -1;
                }

                // Values 0 through 255 pass. Anything else is refused before BlnBusy is set, so no
                // state changes.
                if (sSpeed < 0 || sSpeed > 255)
                {
                    if (ShrLanguage == 0)
                    {
                        MessageBox.Show("速度值要求在1-255之间！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show("The speed value is required to be between 1 and 255!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    return -1;
                }
                
                // 调整光栅速度,当前进程置为通讯模式
                BlnBusy = true;

				// ShrReadType is set and StrReceiver is emptied before sending, so the test below
				// can only match text that arrived after this command.
				ShrReadType = 1;
                StrReceiver = "";
                // The command is V, the decimal speed and a carriage return; speed 20 goes out as
                // V20 followed by a carriage return.
                SendCommand("V" + sSpeed.ToString() + "\r"); 
                ISWDelay(1500);  //由于返回的字节数只有3个，接收需要一段时间，按1.5秒等待是保守的。当在WIN98系统板级下转换光栅后，如果马上返回数据，可能会导致另一个wavelength对象陷入死循环   
                // BlnBusy is released as soon as the wait ends, whatever has arrived.
                BlnBusy = false;

				// ShrCurrSpeed changes only on an exact OK reply. Any other text, or an empty
				// buffer, leaves the old value.
				if (StrReceiver == "OK\r")  // 命令已接收
				{ 
					ShrCurrSpeed = sSpeed; // 速度等级
				}   

				// Failures from here on are reported as the read-back stage.
				IntError++;
				// 读取光栅速度并显示
	            GetGratingCurrentSpeed();

		        // Returned whether or not the speed was accepted, so a caller that needs to know
		        // must look at ShrCurrSpeed.
		        return 1;
            }
            catch (Exception ex)
            {
                // Cleared here because an exception after BlnBusy was set would otherwise leave
                // every later command in this control refused as busy.
                BlnBusy = false;

                switch (IntError)
                {
					case 1:
					    if (ShrLanguage == 0)
					    {
					        MessageBox.Show("函数SetGratingCurrentSpeed中“设置运行速度”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					    }
					    else
					    {
					        MessageBox.Show("An error occurred in the function SetGratingCurrentSpeed, \"set the running speed\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					    }
						break;
					case 2:
					    if (ShrLanguage == 0)
					    {
					        MessageBox.Show("函数SetGratingCurrentSpeed中“读取运行速度”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					    }
					    else
					    {
					        MessageBox.Show("An error occurred in the function SetGratingCurrentSpeed, \"read running speed\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					    }
						break;
                }
				return -1;
            }
        }

		/// <summary>
		/// 切换指定光栅
		/// </summary>
		/// <param name="sGrating"></param>	指定光栅号
		/// <returns></returns>				short返回值
		private short SetGratingCurrentGrating(short sGrating)
		{
            // Catch-block stages: 1 switching, 2 reading back the grating number, 3 reading back
            // the wavelength. The method returns 1 only after both read-backs finish.
            int IntError = 1;
            try
            {
                if (!BlnConnectStatus)
                {
                    return -1;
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
                    return -1;
                }
                 // Only grating counts of 2 or 3 are accepted, and the number must be one of those
                 // slots. With a count of 2, grating 3 is refused; with a count of 1 or 4, every
                 // request is refused.
                 if((ShrGratingCount == 3 && sGrating != 1 && sGrating != 2 && sGrating != 3) || 
              	  (ShrGratingCount == 2 && sGrating != 1 && sGrating != 2) ||
              	   (ShrGratingCount != 3 && ShrGratingCount != 2))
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
               
                // This runs after the range test, so sGrating is 1 to 3 here and the index is in
                // bounds.
                if (!BlnGratingExist[sGrating-1])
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
                
                // 光栅切换,当前进程置为通讯模式
                BlnBusy = true;

				// StrReceiverBigData is emptied before sending. No reply text is checked
				// afterwards; the grating and wavelength are read back instead.
				ShrReadType = 2;
                StrReceiverBigData = "";

                SendCommand("G" + sGrating.ToString() + "\r");    //发送“G”+光栅号+“\r”，3号光栅也适用！
                ISWDelay(5000000000);       // 由于光栅切换需要一定的时间，所以这里的超时的等待时间要大一些    

                // BlnBusy is released before the two read-backs.
                BlnBusy = false;

				// 读取光栅当前序号
				IntError++;
                GetGratingCurrentGrating();

				// 读取光栅当前波长（波长位置）
				IntError++;
                GetGratingCurrentWaveLen();
		        return 1;
            }
            catch (Exception ex)
            {
                BlnBusy = false;

                switch (IntError)
                {
					case 1:
					    if (ShrLanguage == 0)
					    {
					        MessageBox.Show("函数SetGratingCurrentGrating中“切换到指定光栅”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					    }
					    else
					    {
					        MessageBox.Show("An error occurred in the function SetGratingCurrentGrating, \"switching to the specified grating\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					    }
						break;
					case 2:
					    if (ShrLanguage == 0)
					    {
					        MessageBox.Show("函数SetGratingCurrentGrating中“刷新当前光栅号”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					    }
					    else
					    {
					        MessageBox.Show("An error occurred in the function SetGratingCurrentGrating, \"refresh current grating\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					    }
						break;
					case 3:
					    if (ShrLanguage == 0)
					    {
					        MessageBox.Show("函数SetGratingCurrentGrating中“刷新当前波长”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					    }
					    else
					    {
					        MessageBox.Show("An error occurred in the function SetGratingCurrentGrating, \"refresh current wavelength\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					    }
						break;
                }
				return -1;
            }
		}

		/// <summary>
		/// “自由增加”
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void BtnFreeIncrease_MouseDown(object sender, MouseEventArgs e)
        {
            // Pressing starts a run toward this grating's maximum efficient wavelength. MouseUp
            // calls StopRun, so the grating moves only while the button is held. Stage 1 covers
            // the checks and stage 2 the run.
            int IntError = 1;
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

                // Relies on FindMaxEffiWaveLen having filled the entry for ShrCurrGrating. The
                // test is strict, so a grating sitting exactly at the maximum still starts a run
                // to that same value. A ShrCurrGrating of 0 throws here and is reported as stage
                // 1.
                if (DblCurrWaveLen > DblMaxEffiWaveLen[ShrCurrGrating - 1])
                {
                    if (ShrLanguage == 0)
                    {
                        MessageBox.Show("波长已超出" + ShrCurrGrating.ToString() + "号光栅覆盖的波长范围！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show("The wavelength has exceeded the wavelength range covered by no."+ShrCurrGrating.ToString()+" grating!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    return;
                }

                IntError++;

                BtnStop.Focus();
                // The limit checked above is also the target, so the run heads there until the
                // button is released.
                RunToWaveLen(DblMaxEffiWaveLen[ShrCurrGrating - 1]);
            }
            catch (Exception ex)
            {
                BlnBusy = false;

                switch (IntError)
                {
                    case 1:
                    if (ShrLanguage == 0)
                    {
                        MessageBox.Show("函数BtnFreeIncrease_Click中“数据判断”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show("An error occurred in the function BtnFreeIncrease_Click, \"data check\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    break;
                    case 2:
                    if (ShrLanguage == 0)
                    {
                        MessageBox.Show("函数BtnFreeIncrease_Click中“运行到指定波长”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show("An error occurred in the function BtnFreeIncrease_Click, \"run to the specified wavelength\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    break;
                }
            }
        }

		/// <summary>
		/// “自由增加”
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void BtnFreeIncrease_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends the run begun on MouseDown. It is called even when MouseDown refused to start.
            StopRun();
        }

		/// <summary>
		/// “自由减少”
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void BtnFreeDecrease_MouseDown(object sender, MouseEventArgs e)
        {
			// The lower bound depends on BlnCalibration. When it is set, motion may go below zero,
			// down to minus the grating's emendation times SinMaxAngle; otherwise it stops at
			// wavelength 0. For example, an emendation of 1000 and a SinMaxAngle of 0.5 give a
			// floor of -500.
			double DblWaveLen=0; //波长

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
                // Refused only when already below the floor. Exactly at the floor, a run to the
                // same value still starts.
                if (BlnCalibration)
                {
                    if (DblCurrWaveLen < -(DblEmendation[ShrCurrGrating - 1] * SinMaxAngle))
                    {
                        if (ShrLanguage == 0)
                        {
                            MessageBox.Show("波长已超出" + ShrCurrGrating.ToString() + "号光栅覆盖的波长范围！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("The wavelength has exceeded the wavelength range covered by no."+ShrCurrGrating.ToString()+" grating!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        return;
                    }
                }
                else
                {
                    if (DblCurrWaveLen < 0)
                    {
                        if (ShrLanguage == 0)
                        {
                            MessageBox.Show("波长已超出" + ShrCurrGrating.ToString() + "号光栅覆盖的波长范围！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("The wavelength has exceeded the wavelength range covered by no."+ShrCurrGrating.ToString()+" grating!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        return;
                    }
                }

                BtnStop.Focus();
                StepToWaveLength(ShrCurrGrating, LngZeroStep[ShrCurrGrating - 1], ref DblWaveLen);
                // The target is the same floor used by the check above, so the run heads toward it
                // until MouseUp calls StopRun.
                if (BlnCalibration)
                {
                    RunToWaveLen(-DblEmendation[ShrCurrGrating - 1] * SinMaxAngle);
                }
                else
                {
                    RunToWaveLen(0);
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether in the checks or in the run, shows the same run message,
                // because this handler keeps no stage counter.
                BlnBusy = false;

                if (ShrLanguage == 0)
                {
                    MessageBox.Show("函数BtnFreeDecrease_Click中“运行到指定波长”出现错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show("An error occurred in the function BtnFreeDecrease_Click, \"run to the specified wavelength\"!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

		/// <summary>
		/// “自由减少”
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void BtnFreeDecrease_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends the run begun on MouseDown. It is called even when MouseDown refused to start.
            StopRun();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only when called from Dispose rather than
            // from a finalizer. A control that connected closes the shared port here, on its own
            // thread; every control takes its handler off the port, which outlives it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Kept apart from the components test so the port is closed and the handler removed
            // even when components is null.
            if (disposing)
            {
                if (BlnConnectStatus)
                    ClosePort();//关闭端口
                ISWPort.DataReceived -= new SerialDataReceivedEventHandler(ISWPort_DataReceived);
            }
            base.Dispose(disposing);
        }
    }
}
