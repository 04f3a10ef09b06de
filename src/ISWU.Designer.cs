namespace _FENRIREL
{
    public partial class ISWU
    {
        /// <summary>
        /// 窗口设计：创建控件、布局并连接事件；各控件的文字由ChangeLanguage给出
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.PicConnStatus = new System.Windows.Forms.PictureBox();
            this.LblCurrGrating = new System.Windows.Forms.Label();
            this.LblCurrWaveLen = new System.Windows.Forms.Label();
            this.GrpMove = new System.Windows.Forms.GroupBox();
            this.BtnFreeDecrease = new System.Windows.Forms.Button();
            this.BtnFreeIncrease = new System.Windows.Forms.Button();
            this.BtnFixSub = new System.Windows.Forms.Button();
            this.NumAddOrSubValue = new System.Windows.Forms.NumericUpDown();
            this.BtnFixAdd = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.NumRunToValue = new System.Windows.Forms.NumericUpDown();
            this.BtnRun = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.CboSpeed = new System.Windows.Forms.ComboBox();
            this.BtnStop = new System.Windows.Forms.Button();
            this.BtnReturnZero = new System.Windows.Forms.Button();
            this.GrpGrating = new System.Windows.Forms.GroupBox();
            this.Rad1Grating = new System.Windows.Forms.RadioButton();
            this.Rad2Grating = new System.Windows.Forms.RadioButton();
            this.Rad3Grating = new System.Windows.Forms.RadioButton();
            this.GrpDoubleOut = new System.Windows.Forms.GroupBox();
            this.ChkDoubleOutEnable = new System.Windows.Forms.CheckBox();
            this.GrpDoubleOutHand = new System.Windows.Forms.GroupBox();
            this.RadDoubleOut0Out = new System.Windows.Forms.RadioButton();
            this.RadDoubleOut1Out = new System.Windows.Forms.RadioButton();
            this.GrpDoubleOutAuto = new System.Windows.Forms.GroupBox();
            this.ChkDoubleOutSwitchStatus = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.NumDoubleOutSwitchWaveLen = new System.Windows.Forms.NumericUpDown();
            this.BtnDoubleOutSwitchWaveLenSet = new System.Windows.Forms.Button();
            this.GrpSpecParam0 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.CboSpecType = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.CboSpecNo = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.CboDoubleOutType = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.CboGratingCount = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.CboTotalStep = new System.Windows.Forms.ComboBox();
            this.GrpSpecParam1 = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.Txt1GratingSwitchWaveLen = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.Txt2GratingSwitchWaveLen = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.Txt3GratingSwitchWaveLen = new System.Windows.Forms.TextBox();
            this.GrpSpecParam2 = new System.Windows.Forms.GroupBox();
            this.RadStartPosiMode0 = new System.Windows.Forms.RadioButton();
            this.RadStartPosiMode1 = new System.Windows.Forms.RadioButton();
            this.CboStartGratingID = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.TxtStartWaveLen = new System.Windows.Forms.TextBox();
            this.BtnSpecParamOk = new System.Windows.Forms.Button();
            this.GrpGratingParam0 = new System.Windows.Forms.GroupBox();
            this.label23 = new System.Windows.Forms.Label();
            this.CboZeroStep1 = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.CboEmendation1 = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.CboReticleCount1 = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.CboBlazeWaveLen1 = new System.Windows.Forms.ComboBox();
            this.GrpGratingParam1 = new System.Windows.Forms.GroupBox();
            this.label25 = new System.Windows.Forms.Label();
            this.CboZeroStep2 = new System.Windows.Forms.ComboBox();
            this.label27 = new System.Windows.Forms.Label();
            this.CboEmendation2 = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.CboReticleCount2 = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.CboBlazeWaveLen2 = new System.Windows.Forms.ComboBox();
            this.GrpGratingParam2 = new System.Windows.Forms.GroupBox();
            this.label29 = new System.Windows.Forms.Label();
            this.CboZeroStep3 = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.CboEmendation3 = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            this.CboReticleCount3 = new System.Windows.Forms.ComboBox();
            this.label30 = new System.Windows.Forms.Label();
            this.CboBlazeWaveLen3 = new System.Windows.Forms.ComboBox();
            this.BtnGratingParaOk = new System.Windows.Forms.Button();
            this.ChkFilterStatus = new System.Windows.Forms.CheckBox();
            this.GrpFilterPosiPara = new System.Windows.Forms.GroupBox();
            this.label70 = new System.Windows.Forms.Label();
            this.CboFilterCount = new System.Windows.Forms.ComboBox();
            this.label71 = new System.Windows.Forms.Label();
            this.CboFilterTotalStep = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
            this.TxtFilterZeroStep = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.Txt0FilterStartStep = new System.Windows.Forms.TextBox();
            this.Txt1FilterStartStep = new System.Windows.Forms.TextBox();
            this.label51 = new System.Windows.Forms.Label();
            this.Txt2FilterStartStep = new System.Windows.Forms.TextBox();
            this.Txt3FilterStartStep = new System.Windows.Forms.TextBox();
            this.label52 = new System.Windows.Forms.Label();
            this.Txt4FilterStartStep = new System.Windows.Forms.TextBox();
            this.Txt5FilterStartStep = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.Txt6FilterStartStep = new System.Windows.Forms.TextBox();
            this.Txt7FilterStartStep = new System.Windows.Forms.TextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.GrpFilterWorkWavelen = new System.Windows.Forms.GroupBox();
            this.label50 = new System.Windows.Forms.Label();
            this.CboFilterUseCount = new System.Windows.Forms.ComboBox();
            this.label34 = new System.Windows.Forms.Label();
            this.Txt0FilterWorkWaveLen = new System.Windows.Forms.TextBox();
            this.Txt1FilterWorkWaveLen = new System.Windows.Forms.TextBox();
            this.Txt2FilterWorkWaveLen = new System.Windows.Forms.TextBox();
            this.Txt3FilterWorkWaveLen = new System.Windows.Forms.TextBox();
            this.Txt4FilterWorkWaveLen = new System.Windows.Forms.TextBox();
            this.Txt5FilterWorkWaveLen = new System.Windows.Forms.TextBox();
            this.Txt6FilterWorkWaveLen = new System.Windows.Forms.TextBox();
            this.Txt7FilterWorkWaveLen = new System.Windows.Forms.TextBox();
            this.BtnFilterOk = new System.Windows.Forms.Button();
            this.GrpDoubleOutPara1 = new System.Windows.Forms.GroupBox();
            this.label49 = new System.Windows.Forms.Label();
            this.TxtDoubleOutCurrStep = new System.Windows.Forms.Label();
            this.TxtDoubleOutRunToValue = new System.Windows.Forms.TextBox();
            this.label88 = new System.Windows.Forms.Label();
            this.BtnDoubleOutRun = new System.Windows.Forms.Button();
            this.TxtDoubleOutAddOrSubValue = new System.Windows.Forms.TextBox();
            this.label89 = new System.Windows.Forms.Label();
            this.BtnDoubleOutFixSub = new System.Windows.Forms.Button();
            this.BtnDoubleOutFixAdd = new System.Windows.Forms.Button();
            this.GrpDoubleOutPara2 = new System.Windows.Forms.GroupBox();
            this.TxtDoubleOut1OutStartStep = new System.Windows.Forms.TextBox();
            this.label90 = new System.Windows.Forms.Label();
            this.BtnDoubleOutSet = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.GrpMove.SuspendLayout();
            this.GrpGrating.SuspendLayout();
            this.GrpDoubleOut.SuspendLayout();
            this.GrpDoubleOutHand.SuspendLayout();
            this.GrpDoubleOutAuto.SuspendLayout();
            this.GrpSpecParam0.SuspendLayout();
            this.GrpSpecParam1.SuspendLayout();
            this.GrpSpecParam2.SuspendLayout();
            this.GrpGratingParam0.SuspendLayout();
            this.GrpGratingParam1.SuspendLayout();
            this.GrpGratingParam2.SuspendLayout();
            this.GrpFilterPosiPara.SuspendLayout();
            this.GrpFilterWorkWavelen.SuspendLayout();
            this.GrpDoubleOutPara1.SuspendLayout();
            this.GrpDoubleOutPara2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumAddOrSubValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumRunToValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumDoubleOutSwitchWaveLen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicConnStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new System.Drawing.Size(620, 430);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.PicConnStatus);
            this.tabPage5.Controls.Add(this.LblCurrGrating);
            this.tabPage5.Controls.Add(this.LblCurrWaveLen);
            this.tabPage5.Controls.Add(this.GrpMove);
            this.tabPage5.Controls.Add(this.GrpGrating);
            this.tabPage5.Controls.Add(this.GrpDoubleOut);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(612, 404);
            this.tabPage5.TabIndex = 1;
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.GrpSpecParam0);
            this.tabPage1.Controls.Add(this.GrpSpecParam1);
            this.tabPage1.Controls.Add(this.GrpSpecParam2);
            this.tabPage1.Controls.Add(this.BtnSpecParamOk);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(612, 404);
            this.tabPage1.TabIndex = 2;
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.GrpGratingParam0);
            this.tabPage2.Controls.Add(this.GrpGratingParam1);
            this.tabPage2.Controls.Add(this.GrpGratingParam2);
            this.tabPage2.Controls.Add(this.BtnGratingParaOk);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(612, 404);
            this.tabPage2.TabIndex = 3;
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.ChkFilterStatus);
            this.tabPage3.Controls.Add(this.GrpFilterPosiPara);
            this.tabPage3.Controls.Add(this.GrpFilterWorkWavelen);
            this.tabPage3.Controls.Add(this.BtnFilterOk);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(612, 404);
            this.tabPage3.TabIndex = 4;
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.GrpDoubleOutPara1);
            this.tabPage4.Controls.Add(this.GrpDoubleOutPara2);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(612, 404);
            this.tabPage4.TabIndex = 5;
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // PicConnStatus
            // 
            this.PicConnStatus.Location = new System.Drawing.Point(12, 12);
            this.PicConnStatus.Name = "PicConnStatus";
            this.PicConnStatus.Size = new System.Drawing.Size(16, 16);
            this.PicConnStatus.TabIndex = 6;
            this.PicConnStatus.Image = global::_FENRIREL.Properties.Resources.Red;
            this.PicConnStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PicConnStatus.TabStop = false;
            // 
            // LblCurrGrating
            // 
            this.LblCurrGrating.Location = new System.Drawing.Point(36, 8);
            this.LblCurrGrating.Name = "LblCurrGrating";
            this.LblCurrGrating.Size = new System.Drawing.Size(80, 24);
            this.LblCurrGrating.TabIndex = 7;
            this.LblCurrGrating.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.LblCurrGrating.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LblCurrWaveLen
            // 
            this.LblCurrWaveLen.Location = new System.Drawing.Point(120, 8);
            this.LblCurrWaveLen.Name = "LblCurrWaveLen";
            this.LblCurrWaveLen.Size = new System.Drawing.Size(200, 24);
            this.LblCurrWaveLen.TabIndex = 8;
            this.LblCurrWaveLen.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.LblCurrWaveLen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GrpMove
            // 
            this.GrpMove.Controls.Add(this.BtnFreeDecrease);
            this.GrpMove.Controls.Add(this.BtnFreeIncrease);
            this.GrpMove.Controls.Add(this.BtnFixSub);
            this.GrpMove.Controls.Add(this.NumAddOrSubValue);
            this.GrpMove.Controls.Add(this.BtnFixAdd);
            this.GrpMove.Controls.Add(this.label7);
            this.GrpMove.Controls.Add(this.NumRunToValue);
            this.GrpMove.Controls.Add(this.BtnRun);
            this.GrpMove.Controls.Add(this.label4);
            this.GrpMove.Controls.Add(this.CboSpeed);
            this.GrpMove.Controls.Add(this.BtnStop);
            this.GrpMove.Controls.Add(this.BtnReturnZero);
            this.GrpMove.Location = new System.Drawing.Point(8, 38);
            this.GrpMove.Name = "GrpMove";
            this.GrpMove.Size = new System.Drawing.Size(330, 230);
            this.GrpMove.TabIndex = 9;
            // 
            // BtnFreeDecrease
            // 
            this.BtnFreeDecrease.Location = new System.Drawing.Point(10, 20);
            this.BtnFreeDecrease.Name = "BtnFreeDecrease";
            this.BtnFreeDecrease.Size = new System.Drawing.Size(100, 30);
            this.BtnFreeDecrease.TabIndex = 10;
            this.BtnFreeDecrease.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BtnFreeDecrease_MouseDown);
            this.BtnFreeDecrease.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BtnFreeDecrease_MouseUp);
            // 
            // BtnFreeIncrease
            // 
            this.BtnFreeIncrease.Location = new System.Drawing.Point(115, 20);
            this.BtnFreeIncrease.Name = "BtnFreeIncrease";
            this.BtnFreeIncrease.Size = new System.Drawing.Size(100, 30);
            this.BtnFreeIncrease.TabIndex = 11;
            this.BtnFreeIncrease.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BtnFreeIncrease_MouseDown);
            this.BtnFreeIncrease.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BtnFreeIncrease_MouseUp);
            // 
            // BtnFixSub
            // 
            this.BtnFixSub.Location = new System.Drawing.Point(10, 60);
            this.BtnFixSub.Name = "BtnFixSub";
            this.BtnFixSub.Size = new System.Drawing.Size(100, 30);
            this.BtnFixSub.TabIndex = 12;
            this.BtnFixSub.Click += new System.EventHandler(this.BtnFixSub_Click);
            // 
            // NumAddOrSubValue
            // 
            this.NumAddOrSubValue.Location = new System.Drawing.Point(115, 65);
            this.NumAddOrSubValue.Name = "NumAddOrSubValue";
            this.NumAddOrSubValue.Size = new System.Drawing.Size(95, 20);
            this.NumAddOrSubValue.TabIndex = 13;
            this.NumAddOrSubValue.DecimalPlaces = 2;
            this.NumAddOrSubValue.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.NumAddOrSubValue.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.NumAddOrSubValue.Enter += new System.EventHandler(this.NumAddOrSubValue_Enter);
            this.NumAddOrSubValue.Leave += new System.EventHandler(this.NumAddOrSubValue_Leave);
            // 
            // BtnFixAdd
            // 
            this.BtnFixAdd.Location = new System.Drawing.Point(220, 60);
            this.BtnFixAdd.Name = "BtnFixAdd";
            this.BtnFixAdd.Size = new System.Drawing.Size(100, 30);
            this.BtnFixAdd.TabIndex = 14;
            this.BtnFixAdd.Click += new System.EventHandler(this.BtnFixAdd_Click);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(10, 105);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(100, 20);
            this.label7.TabIndex = 15;
            // 
            // NumRunToValue
            // 
            this.NumRunToValue.Location = new System.Drawing.Point(115, 103);
            this.NumRunToValue.Name = "NumRunToValue";
            this.NumRunToValue.Size = new System.Drawing.Size(95, 20);
            this.NumRunToValue.TabIndex = 16;
            this.NumRunToValue.DecimalPlaces = 2;
            this.NumRunToValue.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.NumRunToValue.Minimum = new decimal(new int[] { 10000, 0, 0, -2147483648 });
            this.NumRunToValue.Enter += new System.EventHandler(this.NumRunToValue_Enter);
            this.NumRunToValue.Leave += new System.EventHandler(this.NumRunToValue_Leave);
            // 
            // BtnRun
            // 
            this.BtnRun.Location = new System.Drawing.Point(220, 98);
            this.BtnRun.Name = "BtnRun";
            this.BtnRun.Size = new System.Drawing.Size(100, 30);
            this.BtnRun.TabIndex = 17;
            this.BtnRun.Click += new System.EventHandler(this.BtnRun_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(10, 145);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 20);
            this.label4.TabIndex = 18;
            // 
            // CboSpeed
            // 
            this.CboSpeed.Location = new System.Drawing.Point(115, 142);
            this.CboSpeed.Name = "CboSpeed";
            this.CboSpeed.Size = new System.Drawing.Size(95, 21);
            this.CboSpeed.TabIndex = 19;
            this.CboSpeed.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" });
            this.CboSpeed.SelectedValueChanged += new System.EventHandler(this.CboSpeed_SelectedValueChanged);
            this.CboSpeed.Enter += new System.EventHandler(this.CboSpeed_Enter);
            this.CboSpeed.Leave += new System.EventHandler(this.CboSpeed_Leave);
            // 
            // BtnStop
            // 
            this.BtnStop.Location = new System.Drawing.Point(10, 185);
            this.BtnStop.Name = "BtnStop";
            this.BtnStop.Size = new System.Drawing.Size(100, 30);
            this.BtnStop.TabIndex = 20;
            this.BtnStop.Click += new System.EventHandler(this.BtnStop_Click);
            // 
            // BtnReturnZero
            // 
            this.BtnReturnZero.Location = new System.Drawing.Point(115, 185);
            this.BtnReturnZero.Name = "BtnReturnZero";
            this.BtnReturnZero.Size = new System.Drawing.Size(100, 30);
            this.BtnReturnZero.TabIndex = 21;
            this.BtnReturnZero.Click += new System.EventHandler(this.BtnReturnZero_Click);
            // 
            // GrpGrating
            // 
            this.GrpGrating.Controls.Add(this.Rad1Grating);
            this.GrpGrating.Controls.Add(this.Rad2Grating);
            this.GrpGrating.Controls.Add(this.Rad3Grating);
            this.GrpGrating.Location = new System.Drawing.Point(345, 38);
            this.GrpGrating.Name = "GrpGrating";
            this.GrpGrating.Size = new System.Drawing.Size(255, 100);
            this.GrpGrating.TabIndex = 22;
            // 
            // Rad1Grating
            // 
            this.Rad1Grating.Location = new System.Drawing.Point(12, 20);
            this.Rad1Grating.Name = "Rad1Grating";
            this.Rad1Grating.Size = new System.Drawing.Size(200, 22);
            this.Rad1Grating.TabIndex = 23;
            this.Rad1Grating.CheckedChanged += new System.EventHandler(this.RadGrating_CheckedChanged);
            // 
            // Rad2Grating
            // 
            this.Rad2Grating.Location = new System.Drawing.Point(12, 45);
            this.Rad2Grating.Name = "Rad2Grating";
            this.Rad2Grating.Size = new System.Drawing.Size(200, 22);
            this.Rad2Grating.TabIndex = 24;
            this.Rad2Grating.CheckedChanged += new System.EventHandler(this.RadGrating_CheckedChanged);
            // 
            // Rad3Grating
            // 
            this.Rad3Grating.Location = new System.Drawing.Point(12, 70);
            this.Rad3Grating.Name = "Rad3Grating";
            this.Rad3Grating.Size = new System.Drawing.Size(200, 22);
            this.Rad3Grating.TabIndex = 25;
            this.Rad3Grating.CheckedChanged += new System.EventHandler(this.RadGrating_CheckedChanged);
            // 
            // GrpDoubleOut
            // 
            this.GrpDoubleOut.Controls.Add(this.ChkDoubleOutEnable);
            this.GrpDoubleOut.Controls.Add(this.GrpDoubleOutHand);
            this.GrpDoubleOut.Controls.Add(this.GrpDoubleOutAuto);
            this.GrpDoubleOut.Location = new System.Drawing.Point(345, 142);
            this.GrpDoubleOut.Name = "GrpDoubleOut";
            this.GrpDoubleOut.Size = new System.Drawing.Size(255, 230);
            this.GrpDoubleOut.TabIndex = 26;
            // 
            // ChkDoubleOutEnable
            // 
            this.ChkDoubleOutEnable.Location = new System.Drawing.Point(12, 20);
            this.ChkDoubleOutEnable.Name = "ChkDoubleOutEnable";
            this.ChkDoubleOutEnable.Size = new System.Drawing.Size(230, 22);
            this.ChkDoubleOutEnable.TabIndex = 27;
            this.ChkDoubleOutEnable.CheckedChanged += new System.EventHandler(this.ChkDoubleOutEnable_CheckedChanged);
            // 
            // GrpDoubleOutHand
            // 
            this.GrpDoubleOutHand.Controls.Add(this.RadDoubleOut0Out);
            this.GrpDoubleOutHand.Controls.Add(this.RadDoubleOut1Out);
            this.GrpDoubleOutHand.Location = new System.Drawing.Point(8, 45);
            this.GrpDoubleOutHand.Name = "GrpDoubleOutHand";
            this.GrpDoubleOutHand.Size = new System.Drawing.Size(240, 72);
            this.GrpDoubleOutHand.TabIndex = 28;
            this.GrpDoubleOutHand.Enabled = false;
            // 
            // RadDoubleOut0Out
            // 
            this.RadDoubleOut0Out.Location = new System.Drawing.Point(10, 20);
            this.RadDoubleOut0Out.Name = "RadDoubleOut0Out";
            this.RadDoubleOut0Out.Size = new System.Drawing.Size(225, 22);
            this.RadDoubleOut0Out.TabIndex = 29;
            this.RadDoubleOut0Out.CheckedChanged += new System.EventHandler(this.RadDoubleOut0Out_CheckedChanged);
            // 
            // RadDoubleOut1Out
            // 
            this.RadDoubleOut1Out.Location = new System.Drawing.Point(10, 44);
            this.RadDoubleOut1Out.Name = "RadDoubleOut1Out";
            this.RadDoubleOut1Out.Size = new System.Drawing.Size(225, 22);
            this.RadDoubleOut1Out.TabIndex = 30;
            this.RadDoubleOut1Out.CheckedChanged += new System.EventHandler(this.RadDoubleOut1Out_CheckedChanged);
            // 
            // GrpDoubleOutAuto
            // 
            this.GrpDoubleOutAuto.Controls.Add(this.ChkDoubleOutSwitchStatus);
            this.GrpDoubleOutAuto.Controls.Add(this.label5);
            this.GrpDoubleOutAuto.Controls.Add(this.NumDoubleOutSwitchWaveLen);
            this.GrpDoubleOutAuto.Controls.Add(this.BtnDoubleOutSwitchWaveLenSet);
            this.GrpDoubleOutAuto.Location = new System.Drawing.Point(8, 122);
            this.GrpDoubleOutAuto.Name = "GrpDoubleOutAuto";
            this.GrpDoubleOutAuto.Size = new System.Drawing.Size(240, 100);
            this.GrpDoubleOutAuto.TabIndex = 31;
            this.GrpDoubleOutAuto.Enabled = false;
            // 
            // ChkDoubleOutSwitchStatus
            // 
            this.ChkDoubleOutSwitchStatus.Location = new System.Drawing.Point(10, 20);
            this.ChkDoubleOutSwitchStatus.Name = "ChkDoubleOutSwitchStatus";
            this.ChkDoubleOutSwitchStatus.Size = new System.Drawing.Size(225, 22);
            this.ChkDoubleOutSwitchStatus.TabIndex = 32;
            this.ChkDoubleOutSwitchStatus.CheckedChanged += new System.EventHandler(this.ChkDoubleOutSwitchStatus_CheckedChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(10, 46);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(225, 18);
            this.label5.TabIndex = 33;
            // 
            // NumDoubleOutSwitchWaveLen
            // 
            this.NumDoubleOutSwitchWaveLen.Location = new System.Drawing.Point(10, 68);
            this.NumDoubleOutSwitchWaveLen.Name = "NumDoubleOutSwitchWaveLen";
            this.NumDoubleOutSwitchWaveLen.Size = new System.Drawing.Size(130, 20);
            this.NumDoubleOutSwitchWaveLen.TabIndex = 34;
            this.NumDoubleOutSwitchWaveLen.DecimalPlaces = 2;
            this.NumDoubleOutSwitchWaveLen.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.NumDoubleOutSwitchWaveLen.Minimum = new decimal(new int[] { 10000, 0, 0, -2147483648 });
            this.NumDoubleOutSwitchWaveLen.Enter += new System.EventHandler(this.NumDoubleOutSwitchWaveLen_Enter);
            this.NumDoubleOutSwitchWaveLen.Leave += new System.EventHandler(this.NumDoubleOutSwitchWaveLen_Leave);
            // 
            // BtnDoubleOutSwitchWaveLenSet
            // 
            this.BtnDoubleOutSwitchWaveLenSet.Location = new System.Drawing.Point(150, 64);
            this.BtnDoubleOutSwitchWaveLenSet.Name = "BtnDoubleOutSwitchWaveLenSet";
            this.BtnDoubleOutSwitchWaveLenSet.Size = new System.Drawing.Size(80, 28);
            this.BtnDoubleOutSwitchWaveLenSet.TabIndex = 35;
            this.BtnDoubleOutSwitchWaveLenSet.Click += new System.EventHandler(this.BtnDoubleOutSwitchWaveLenSet_Click);
            // 
            // GrpSpecParam0
            // 
            this.GrpSpecParam0.Controls.Add(this.label8);
            this.GrpSpecParam0.Controls.Add(this.CboSpecType);
            this.GrpSpecParam0.Controls.Add(this.label10);
            this.GrpSpecParam0.Controls.Add(this.CboSpecNo);
            this.GrpSpecParam0.Controls.Add(this.label9);
            this.GrpSpecParam0.Controls.Add(this.CboDoubleOutType);
            this.GrpSpecParam0.Controls.Add(this.label11);
            this.GrpSpecParam0.Controls.Add(this.CboGratingCount);
            this.GrpSpecParam0.Controls.Add(this.label12);
            this.GrpSpecParam0.Controls.Add(this.CboTotalStep);
            this.GrpSpecParam0.Location = new System.Drawing.Point(8, 8);
            this.GrpSpecParam0.Name = "GrpSpecParam0";
            this.GrpSpecParam0.Size = new System.Drawing.Size(290, 185);
            this.GrpSpecParam0.TabIndex = 36;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(10, 25);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(120, 20);
            this.label8.TabIndex = 37;
            // 
            // CboSpecType
            // 
            this.CboSpecType.Location = new System.Drawing.Point(135, 22);
            this.CboSpecType.Name = "CboSpecType";
            this.CboSpecType.Size = new System.Drawing.Size(140, 21);
            this.CboSpecType.TabIndex = 38;
            this.CboSpecType.Enter += new System.EventHandler(this.CboSpecType_Enter);
            this.CboSpecType.Leave += new System.EventHandler(this.CboSpecType_Leave);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(10, 57);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(120, 20);
            this.label10.TabIndex = 39;
            // 
            // CboSpecNo
            // 
            this.CboSpecNo.Location = new System.Drawing.Point(135, 54);
            this.CboSpecNo.Name = "CboSpecNo";
            this.CboSpecNo.Size = new System.Drawing.Size(140, 21);
            this.CboSpecNo.TabIndex = 40;
            this.CboSpecNo.Enter += new System.EventHandler(this.CboSpecNo_Enter);
            this.CboSpecNo.Leave += new System.EventHandler(this.CboSpecNo_Leave);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(10, 89);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(120, 20);
            this.label9.TabIndex = 41;
            // 
            // CboDoubleOutType
            // 
            this.CboDoubleOutType.Location = new System.Drawing.Point(135, 86);
            this.CboDoubleOutType.Name = "CboDoubleOutType";
            this.CboDoubleOutType.Size = new System.Drawing.Size(140, 21);
            this.CboDoubleOutType.TabIndex = 42;
            this.CboDoubleOutType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CboDoubleOutType.Enter += new System.EventHandler(this.CboDoubleOutType_Enter);
            this.CboDoubleOutType.Leave += new System.EventHandler(this.CboDoubleOutType_Leave);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(10, 121);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(120, 20);
            this.label11.TabIndex = 43;
            // 
            // CboGratingCount
            // 
            this.CboGratingCount.Location = new System.Drawing.Point(135, 118);
            this.CboGratingCount.Name = "CboGratingCount";
            this.CboGratingCount.Size = new System.Drawing.Size(140, 21);
            this.CboGratingCount.TabIndex = 44;
            this.CboGratingCount.Items.AddRange(new object[] { "2", "3" });
            this.CboGratingCount.SelectedIndexChanged += new System.EventHandler(this.CboGratingCount_SelectedIndexChanged);
            this.CboGratingCount.Enter += new System.EventHandler(this.CboGratingCount_Enter);
            this.CboGratingCount.Leave += new System.EventHandler(this.CboGratingCount_Leave);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(10, 153);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(120, 20);
            this.label12.TabIndex = 45;
            // 
            // CboTotalStep
            // 
            this.CboTotalStep.Location = new System.Drawing.Point(135, 150);
            this.CboTotalStep.Name = "CboTotalStep";
            this.CboTotalStep.Size = new System.Drawing.Size(140, 21);
            this.CboTotalStep.TabIndex = 46;
            this.CboTotalStep.Items.AddRange(new object[] { "1152000", "2304000" });
            this.CboTotalStep.Enter += new System.EventHandler(this.CboTotalStep_Enter);
            this.CboTotalStep.Leave += new System.EventHandler(this.CboTotalStep_Leave);
            // 
            // GrpSpecParam1
            // 
            this.GrpSpecParam1.Controls.Add(this.label15);
            this.GrpSpecParam1.Controls.Add(this.Txt1GratingSwitchWaveLen);
            this.GrpSpecParam1.Controls.Add(this.label16);
            this.GrpSpecParam1.Controls.Add(this.Txt2GratingSwitchWaveLen);
            this.GrpSpecParam1.Controls.Add(this.label17);
            this.GrpSpecParam1.Controls.Add(this.Txt3GratingSwitchWaveLen);
            this.GrpSpecParam1.Location = new System.Drawing.Point(305, 8);
            this.GrpSpecParam1.Name = "GrpSpecParam1";
            this.GrpSpecParam1.Size = new System.Drawing.Size(295, 120);
            this.GrpSpecParam1.TabIndex = 47;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(10, 25);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(120, 20);
            this.label15.TabIndex = 48;
            // 
            // Txt1GratingSwitchWaveLen
            // 
            this.Txt1GratingSwitchWaveLen.Location = new System.Drawing.Point(135, 22);
            this.Txt1GratingSwitchWaveLen.Name = "Txt1GratingSwitchWaveLen";
            this.Txt1GratingSwitchWaveLen.Size = new System.Drawing.Size(140, 20);
            this.Txt1GratingSwitchWaveLen.TabIndex = 49;
            this.Txt1GratingSwitchWaveLen.Enter += new System.EventHandler(this.Txt1GratingSwitchWaveLen_Enter);
            this.Txt1GratingSwitchWaveLen.Leave += new System.EventHandler(this.Txt1GratingSwitchWaveLen_Leave);
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(10, 55);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(120, 20);
            this.label16.TabIndex = 50;
            // 
            // Txt2GratingSwitchWaveLen
            // 
            this.Txt2GratingSwitchWaveLen.Location = new System.Drawing.Point(135, 52);
            this.Txt2GratingSwitchWaveLen.Name = "Txt2GratingSwitchWaveLen";
            this.Txt2GratingSwitchWaveLen.Size = new System.Drawing.Size(140, 20);
            this.Txt2GratingSwitchWaveLen.TabIndex = 51;
            this.Txt2GratingSwitchWaveLen.Enter += new System.EventHandler(this.Txt2GratingSwitchWaveLen_Enter);
            this.Txt2GratingSwitchWaveLen.Leave += new System.EventHandler(this.Txt2GratingSwitchWaveLen_Leave);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(10, 85);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(120, 20);
            this.label17.TabIndex = 52;
            // 
            // Txt3GratingSwitchWaveLen
            // 
            this.Txt3GratingSwitchWaveLen.Location = new System.Drawing.Point(135, 82);
            this.Txt3GratingSwitchWaveLen.Name = "Txt3GratingSwitchWaveLen";
            this.Txt3GratingSwitchWaveLen.Size = new System.Drawing.Size(140, 20);
            this.Txt3GratingSwitchWaveLen.TabIndex = 53;
            this.Txt3GratingSwitchWaveLen.Enter += new System.EventHandler(this.Txt3GratingSwitchWaveLen_Enter);
            this.Txt3GratingSwitchWaveLen.Leave += new System.EventHandler(this.Txt3GratingSwitchWaveLen_Leave);
            // 
            // GrpSpecParam2
            // 
            this.GrpSpecParam2.Controls.Add(this.RadStartPosiMode0);
            this.GrpSpecParam2.Controls.Add(this.RadStartPosiMode1);
            this.GrpSpecParam2.Controls.Add(this.CboStartGratingID);
            this.GrpSpecParam2.Controls.Add(this.label13);
            this.GrpSpecParam2.Controls.Add(this.TxtStartWaveLen);
            this.GrpSpecParam2.Location = new System.Drawing.Point(305, 135);
            this.GrpSpecParam2.Name = "GrpSpecParam2";
            this.GrpSpecParam2.Size = new System.Drawing.Size(295, 110);
            this.GrpSpecParam2.TabIndex = 54;
            // 
            // RadStartPosiMode0
            // 
            this.RadStartPosiMode0.Location = new System.Drawing.Point(10, 20);
            this.RadStartPosiMode0.Name = "RadStartPosiMode0";
            this.RadStartPosiMode0.Size = new System.Drawing.Size(275, 22);
            this.RadStartPosiMode0.TabIndex = 55;
            // 
            // RadStartPosiMode1
            // 
            this.RadStartPosiMode1.Location = new System.Drawing.Point(10, 44);
            this.RadStartPosiMode1.Name = "RadStartPosiMode1";
            this.RadStartPosiMode1.Size = new System.Drawing.Size(275, 22);
            this.RadStartPosiMode1.TabIndex = 56;
            // 
            // CboStartGratingID
            // 
            this.CboStartGratingID.Location = new System.Drawing.Point(10, 75);
            this.CboStartGratingID.Name = "CboStartGratingID";
            this.CboStartGratingID.Size = new System.Drawing.Size(45, 21);
            this.CboStartGratingID.TabIndex = 57;
            this.CboStartGratingID.Items.AddRange(new object[] { "1", "2", "3" });
            this.CboStartGratingID.Enter += new System.EventHandler(this.CboStartGratingID_Enter);
            this.CboStartGratingID.Leave += new System.EventHandler(this.CboStartGratingID_Leave);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(58, 78);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(80, 20);
            this.label13.TabIndex = 58;
            // 
            // TxtStartWaveLen
            // 
            this.TxtStartWaveLen.Location = new System.Drawing.Point(145, 75);
            this.TxtStartWaveLen.Name = "TxtStartWaveLen";
            this.TxtStartWaveLen.Size = new System.Drawing.Size(130, 20);
            this.TxtStartWaveLen.TabIndex = 59;
            this.TxtStartWaveLen.Enter += new System.EventHandler(this.TxtStartWaveLen_Enter);
            this.TxtStartWaveLen.Leave += new System.EventHandler(this.TxtStartWaveLen_Leave);
            // 
            // BtnSpecParamOk
            // 
            this.BtnSpecParamOk.Location = new System.Drawing.Point(500, 255);
            this.BtnSpecParamOk.Name = "BtnSpecParamOk";
            this.BtnSpecParamOk.Size = new System.Drawing.Size(100, 30);
            this.BtnSpecParamOk.TabIndex = 60;
            this.BtnSpecParamOk.Click += new System.EventHandler(this.BtnSpecOk_Click);
            // 
            // GrpGratingParam0
            // 
            this.GrpGratingParam0.Controls.Add(this.label23);
            this.GrpGratingParam0.Controls.Add(this.CboZeroStep1);
            this.GrpGratingParam0.Controls.Add(this.label22);
            this.GrpGratingParam0.Controls.Add(this.CboEmendation1);
            this.GrpGratingParam0.Controls.Add(this.label21);
            this.GrpGratingParam0.Controls.Add(this.CboReticleCount1);
            this.GrpGratingParam0.Controls.Add(this.label20);
            this.GrpGratingParam0.Controls.Add(this.CboBlazeWaveLen1);
            this.GrpGratingParam0.Location = new System.Drawing.Point(8, 8);
            this.GrpGratingParam0.Name = "GrpGratingParam0";
            this.GrpGratingParam0.Size = new System.Drawing.Size(192, 200);
            this.GrpGratingParam0.TabIndex = 61;
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(10, 20);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(170, 18);
            this.label23.TabIndex = 62;
            // 
            // CboZeroStep1
            // 
            this.CboZeroStep1.Location = new System.Drawing.Point(10, 38);
            this.CboZeroStep1.Name = "CboZeroStep1";
            this.CboZeroStep1.Size = new System.Drawing.Size(170, 21);
            this.CboZeroStep1.TabIndex = 63;
            this.CboZeroStep1.Enter += new System.EventHandler(this.CboZeroStep1_Enter);
            this.CboZeroStep1.Leave += new System.EventHandler(this.CboZeroStep1_Leave);
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(10, 64);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(170, 18);
            this.label22.TabIndex = 64;
            // 
            // CboEmendation1
            // 
            this.CboEmendation1.Location = new System.Drawing.Point(10, 82);
            this.CboEmendation1.Name = "CboEmendation1";
            this.CboEmendation1.Size = new System.Drawing.Size(170, 21);
            this.CboEmendation1.TabIndex = 65;
            this.CboEmendation1.Enter += new System.EventHandler(this.CboEmendation1_Enter);
            this.CboEmendation1.Leave += new System.EventHandler(this.CboEmendation1_Leave);
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(10, 108);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(170, 18);
            this.label21.TabIndex = 66;
            // 
            // CboReticleCount1
            // 
            this.CboReticleCount1.Location = new System.Drawing.Point(10, 126);
            this.CboReticleCount1.Name = "CboReticleCount1";
            this.CboReticleCount1.Size = new System.Drawing.Size(170, 21);
            this.CboReticleCount1.TabIndex = 67;
            this.CboReticleCount1.Enter += new System.EventHandler(this.CboReticleCount1_Enter);
            this.CboReticleCount1.Leave += new System.EventHandler(this.CboReticleCount1_Leave);
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(10, 152);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(170, 18);
            this.label20.TabIndex = 68;
            // 
            // CboBlazeWaveLen1
            // 
            this.CboBlazeWaveLen1.Location = new System.Drawing.Point(10, 170);
            this.CboBlazeWaveLen1.Name = "CboBlazeWaveLen1";
            this.CboBlazeWaveLen1.Size = new System.Drawing.Size(170, 21);
            this.CboBlazeWaveLen1.TabIndex = 69;
            this.CboBlazeWaveLen1.Enter += new System.EventHandler(this.CboBlazeWaveLen1_Enter);
            this.CboBlazeWaveLen1.Leave += new System.EventHandler(this.CboBlazeWaveLen1_Leave);
            // 
            // GrpGratingParam1
            // 
            this.GrpGratingParam1.Controls.Add(this.label25);
            this.GrpGratingParam1.Controls.Add(this.CboZeroStep2);
            this.GrpGratingParam1.Controls.Add(this.label27);
            this.GrpGratingParam1.Controls.Add(this.CboEmendation2);
            this.GrpGratingParam1.Controls.Add(this.label28);
            this.GrpGratingParam1.Controls.Add(this.CboReticleCount2);
            this.GrpGratingParam1.Controls.Add(this.label26);
            this.GrpGratingParam1.Controls.Add(this.CboBlazeWaveLen2);
            this.GrpGratingParam1.Location = new System.Drawing.Point(208, 8);
            this.GrpGratingParam1.Name = "GrpGratingParam1";
            this.GrpGratingParam1.Size = new System.Drawing.Size(192, 200);
            this.GrpGratingParam1.TabIndex = 70;
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(10, 20);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(170, 18);
            this.label25.TabIndex = 71;
            // 
            // CboZeroStep2
            // 
            this.CboZeroStep2.Location = new System.Drawing.Point(10, 38);
            this.CboZeroStep2.Name = "CboZeroStep2";
            this.CboZeroStep2.Size = new System.Drawing.Size(170, 21);
            this.CboZeroStep2.TabIndex = 72;
            this.CboZeroStep2.Enter += new System.EventHandler(this.CboZeroStep2_Enter);
            this.CboZeroStep2.Leave += new System.EventHandler(this.CboZeroStep2_Leave);
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(10, 64);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(170, 18);
            this.label27.TabIndex = 73;
            // 
            // CboEmendation2
            // 
            this.CboEmendation2.Location = new System.Drawing.Point(10, 82);
            this.CboEmendation2.Name = "CboEmendation2";
            this.CboEmendation2.Size = new System.Drawing.Size(170, 21);
            this.CboEmendation2.TabIndex = 74;
            this.CboEmendation2.Enter += new System.EventHandler(this.CboEmendation2_Enter);
            this.CboEmendation2.Leave += new System.EventHandler(this.CboEmendation2_Leave);
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(10, 108);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(170, 18);
            this.label28.TabIndex = 75;
            // 
            // CboReticleCount2
            // 
            this.CboReticleCount2.Location = new System.Drawing.Point(10, 126);
            this.CboReticleCount2.Name = "CboReticleCount2";
            this.CboReticleCount2.Size = new System.Drawing.Size(170, 21);
            this.CboReticleCount2.TabIndex = 76;
            this.CboReticleCount2.Enter += new System.EventHandler(this.CboReticleCount2_Enter);
            this.CboReticleCount2.Leave += new System.EventHandler(this.CboReticleCount2_Leave);
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(10, 152);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(170, 18);
            this.label26.TabIndex = 77;
            // 
            // CboBlazeWaveLen2
            // 
            this.CboBlazeWaveLen2.Location = new System.Drawing.Point(10, 170);
            this.CboBlazeWaveLen2.Name = "CboBlazeWaveLen2";
            this.CboBlazeWaveLen2.Size = new System.Drawing.Size(170, 21);
            this.CboBlazeWaveLen2.TabIndex = 78;
            this.CboBlazeWaveLen2.Enter += new System.EventHandler(this.CboBlazeWaveLen2_Enter);
            this.CboBlazeWaveLen2.Leave += new System.EventHandler(this.CboBlazeWaveLen2_Leave);
            // 
            // GrpGratingParam2
            // 
            this.GrpGratingParam2.Controls.Add(this.label29);
            this.GrpGratingParam2.Controls.Add(this.CboZeroStep3);
            this.GrpGratingParam2.Controls.Add(this.label31);
            this.GrpGratingParam2.Controls.Add(this.CboEmendation3);
            this.GrpGratingParam2.Controls.Add(this.label32);
            this.GrpGratingParam2.Controls.Add(this.CboReticleCount3);
            this.GrpGratingParam2.Controls.Add(this.label30);
            this.GrpGratingParam2.Controls.Add(this.CboBlazeWaveLen3);
            this.GrpGratingParam2.Location = new System.Drawing.Point(408, 8);
            this.GrpGratingParam2.Name = "GrpGratingParam2";
            this.GrpGratingParam2.Size = new System.Drawing.Size(192, 200);
            this.GrpGratingParam2.TabIndex = 79;
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(10, 20);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(170, 18);
            this.label29.TabIndex = 80;
            // 
            // CboZeroStep3
            // 
            this.CboZeroStep3.Location = new System.Drawing.Point(10, 38);
            this.CboZeroStep3.Name = "CboZeroStep3";
            this.CboZeroStep3.Size = new System.Drawing.Size(170, 21);
            this.CboZeroStep3.TabIndex = 81;
            this.CboZeroStep3.Enter += new System.EventHandler(this.CboZeroStep3_Enter);
            this.CboZeroStep3.Leave += new System.EventHandler(this.CboZeroStep3_Leave);
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(10, 64);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(170, 18);
            this.label31.TabIndex = 82;
            // 
            // CboEmendation3
            // 
            this.CboEmendation3.Location = new System.Drawing.Point(10, 82);
            this.CboEmendation3.Name = "CboEmendation3";
            this.CboEmendation3.Size = new System.Drawing.Size(170, 21);
            this.CboEmendation3.TabIndex = 83;
            this.CboEmendation3.Enter += new System.EventHandler(this.CboEmendation3_Enter);
            this.CboEmendation3.Leave += new System.EventHandler(this.CboEmendation3_Leave);
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(10, 108);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(170, 18);
            this.label32.TabIndex = 84;
            // 
            // CboReticleCount3
            // 
            this.CboReticleCount3.Location = new System.Drawing.Point(10, 126);
            this.CboReticleCount3.Name = "CboReticleCount3";
            this.CboReticleCount3.Size = new System.Drawing.Size(170, 21);
            this.CboReticleCount3.TabIndex = 85;
            this.CboReticleCount3.Enter += new System.EventHandler(this.CboReticleCount3_Enter);
            this.CboReticleCount3.Leave += new System.EventHandler(this.CboReticleCount3_Leave);
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(10, 152);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(170, 18);
            this.label30.TabIndex = 86;
            // 
            // CboBlazeWaveLen3
            // 
            this.CboBlazeWaveLen3.Location = new System.Drawing.Point(10, 170);
            this.CboBlazeWaveLen3.Name = "CboBlazeWaveLen3";
            this.CboBlazeWaveLen3.Size = new System.Drawing.Size(170, 21);
            this.CboBlazeWaveLen3.TabIndex = 87;
            this.CboBlazeWaveLen3.Enter += new System.EventHandler(this.CboBlazeWaveLen3_Enter);
            this.CboBlazeWaveLen3.Leave += new System.EventHandler(this.CboBlazeWaveLen3_Leave);
            // 
            // BtnGratingParaOk
            // 
            this.BtnGratingParaOk.Location = new System.Drawing.Point(500, 220);
            this.BtnGratingParaOk.Name = "BtnGratingParaOk";
            this.BtnGratingParaOk.Size = new System.Drawing.Size(100, 30);
            this.BtnGratingParaOk.TabIndex = 88;
            this.BtnGratingParaOk.Click += new System.EventHandler(this.BtnGratingParaOk_Click);
            // 
            // ChkFilterStatus
            // 
            this.ChkFilterStatus.Location = new System.Drawing.Point(12, 8);
            this.ChkFilterStatus.Name = "ChkFilterStatus";
            this.ChkFilterStatus.Size = new System.Drawing.Size(200, 22);
            this.ChkFilterStatus.TabIndex = 89;
            this.ChkFilterStatus.Enabled = false;
            this.ChkFilterStatus.CheckedChanged += new System.EventHandler(this.ChkFilterStatus_CheckedChanged);
            // 
            // GrpFilterPosiPara
            // 
            this.GrpFilterPosiPara.Controls.Add(this.label70);
            this.GrpFilterPosiPara.Controls.Add(this.CboFilterCount);
            this.GrpFilterPosiPara.Controls.Add(this.label71);
            this.GrpFilterPosiPara.Controls.Add(this.CboFilterTotalStep);
            this.GrpFilterPosiPara.Controls.Add(this.label1);
            this.GrpFilterPosiPara.Controls.Add(this.label69);
            this.GrpFilterPosiPara.Controls.Add(this.TxtFilterZeroStep);
            this.GrpFilterPosiPara.Controls.Add(this.label2);
            this.GrpFilterPosiPara.Controls.Add(this.label37);
            this.GrpFilterPosiPara.Controls.Add(this.Txt0FilterStartStep);
            this.GrpFilterPosiPara.Controls.Add(this.Txt1FilterStartStep);
            this.GrpFilterPosiPara.Controls.Add(this.label51);
            this.GrpFilterPosiPara.Controls.Add(this.Txt2FilterStartStep);
            this.GrpFilterPosiPara.Controls.Add(this.Txt3FilterStartStep);
            this.GrpFilterPosiPara.Controls.Add(this.label52);
            this.GrpFilterPosiPara.Controls.Add(this.Txt4FilterStartStep);
            this.GrpFilterPosiPara.Controls.Add(this.Txt5FilterStartStep);
            this.GrpFilterPosiPara.Controls.Add(this.label53);
            this.GrpFilterPosiPara.Controls.Add(this.Txt6FilterStartStep);
            this.GrpFilterPosiPara.Controls.Add(this.Txt7FilterStartStep);
            this.GrpFilterPosiPara.Controls.Add(this.label54);
            this.GrpFilterPosiPara.Location = new System.Drawing.Point(8, 35);
            this.GrpFilterPosiPara.Name = "GrpFilterPosiPara";
            this.GrpFilterPosiPara.Size = new System.Drawing.Size(295, 250);
            this.GrpFilterPosiPara.TabIndex = 90;
            this.GrpFilterPosiPara.EnabledChanged += new System.EventHandler(this.GrpFilterPosiPara_EnabledChanged);
            // 
            // label70
            // 
            this.label70.Location = new System.Drawing.Point(10, 25);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(100, 20);
            this.label70.TabIndex = 91;
            // 
            // CboFilterCount
            // 
            this.CboFilterCount.Location = new System.Drawing.Point(115, 22);
            this.CboFilterCount.Name = "CboFilterCount";
            this.CboFilterCount.Size = new System.Drawing.Size(100, 21);
            this.CboFilterCount.TabIndex = 92;
            this.CboFilterCount.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8" });
            this.CboFilterCount.SelectedIndexChanged += new System.EventHandler(this.CboFilterCount_SelectedIndexChanged);
            this.CboFilterCount.Enter += new System.EventHandler(this.CboFilterCount_Enter);
            this.CboFilterCount.Leave += new System.EventHandler(this.CboFilterCount_Leave);
            // 
            // label71
            // 
            this.label71.Location = new System.Drawing.Point(10, 55);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(100, 20);
            this.label71.TabIndex = 93;
            // 
            // CboFilterTotalStep
            // 
            this.CboFilterTotalStep.Location = new System.Drawing.Point(115, 52);
            this.CboFilterTotalStep.Name = "CboFilterTotalStep";
            this.CboFilterTotalStep.Size = new System.Drawing.Size(100, 21);
            this.CboFilterTotalStep.TabIndex = 94;
            this.CboFilterTotalStep.Items.AddRange(new object[] { "13872" });
            this.CboFilterTotalStep.TextChanged += new System.EventHandler(this.CboFilterTotalStep_TextChanged);
            this.CboFilterTotalStep.Enter += new System.EventHandler(this.CboFilterTotalStep_Enter);
            this.CboFilterTotalStep.Leave += new System.EventHandler(this.CboFilterTotalStep_Leave);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(220, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 20);
            this.label1.TabIndex = 95;
            // 
            // label69
            // 
            this.label69.Location = new System.Drawing.Point(10, 85);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(100, 20);
            this.label69.TabIndex = 96;
            // 
            // TxtFilterZeroStep
            // 
            this.TxtFilterZeroStep.Location = new System.Drawing.Point(115, 82);
            this.TxtFilterZeroStep.Name = "TxtFilterZeroStep";
            this.TxtFilterZeroStep.Size = new System.Drawing.Size(100, 20);
            this.TxtFilterZeroStep.TabIndex = 97;
            this.TxtFilterZeroStep.Enter += new System.EventHandler(this.TxtFilterZeroStep_Enter);
            this.TxtFilterZeroStep.Leave += new System.EventHandler(this.TxtFilterZeroStep_Leave);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(220, 85);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 20);
            this.label2.TabIndex = 98;
            // 
            // label37
            // 
            this.label37.Location = new System.Drawing.Point(10, 115);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(200, 20);
            this.label37.TabIndex = 99;
            // 
            // Txt0FilterStartStep
            // 
            this.Txt0FilterStartStep.Location = new System.Drawing.Point(10, 138);
            this.Txt0FilterStartStep.Name = "Txt0FilterStartStep";
            this.Txt0FilterStartStep.Size = new System.Drawing.Size(100, 20);
            this.Txt0FilterStartStep.TabIndex = 100;
            // 
            // Txt1FilterStartStep
            // 
            this.Txt1FilterStartStep.Location = new System.Drawing.Point(115, 138);
            this.Txt1FilterStartStep.Name = "Txt1FilterStartStep";
            this.Txt1FilterStartStep.Size = new System.Drawing.Size(100, 20);
            this.Txt1FilterStartStep.TabIndex = 101;
            this.Txt1FilterStartStep.Enter += new System.EventHandler(this.Txt1FilterStartStep_Enter);
            this.Txt1FilterStartStep.Leave += new System.EventHandler(this.Txt1FilterStartStep_Leave);
            // 
            // label51
            // 
            this.label51.Location = new System.Drawing.Point(220, 141);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(60, 20);
            this.label51.TabIndex = 102;
            // 
            // Txt2FilterStartStep
            // 
            this.Txt2FilterStartStep.Location = new System.Drawing.Point(10, 165);
            this.Txt2FilterStartStep.Name = "Txt2FilterStartStep";
            this.Txt2FilterStartStep.Size = new System.Drawing.Size(100, 20);
            this.Txt2FilterStartStep.TabIndex = 103;
            this.Txt2FilterStartStep.Enter += new System.EventHandler(this.Txt2FilterStartStep_Enter);
            this.Txt2FilterStartStep.Leave += new System.EventHandler(this.Txt2FilterStartStep_Leave);
            // 
            // Txt3FilterStartStep
            // 
            this.Txt3FilterStartStep.Location = new System.Drawing.Point(115, 165);
            this.Txt3FilterStartStep.Name = "Txt3FilterStartStep";
            this.Txt3FilterStartStep.Size = new System.Drawing.Size(100, 20);
            this.Txt3FilterStartStep.TabIndex = 104;
            this.Txt3FilterStartStep.Enter += new System.EventHandler(this.Txt3FilterStartStep_Enter);
            this.Txt3FilterStartStep.Leave += new System.EventHandler(this.Txt3FilterStartStep_Leave);
            // 
            // label52
            // 
            this.label52.Location = new System.Drawing.Point(220, 168);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(60, 20);
            this.label52.TabIndex = 105;
            // 
            // Txt4FilterStartStep
            // 
            this.Txt4FilterStartStep.Location = new System.Drawing.Point(10, 192);
            this.Txt4FilterStartStep.Name = "Txt4FilterStartStep";
            this.Txt4FilterStartStep.Size = new System.Drawing.Size(100, 20);
            this.Txt4FilterStartStep.TabIndex = 106;
            this.Txt4FilterStartStep.Enter += new System.EventHandler(this.Txt4FilterStartStep_Enter);
            this.Txt4FilterStartStep.Leave += new System.EventHandler(this.Txt4FilterStartStep_Leave);
            // 
            // Txt5FilterStartStep
            // 
            this.Txt5FilterStartStep.Location = new System.Drawing.Point(115, 192);
            this.Txt5FilterStartStep.Name = "Txt5FilterStartStep";
            this.Txt5FilterStartStep.Size = new System.Drawing.Size(100, 20);
            this.Txt5FilterStartStep.TabIndex = 107;
            this.Txt5FilterStartStep.Enter += new System.EventHandler(this.Txt5FilterStartStep_Enter);
            this.Txt5FilterStartStep.Leave += new System.EventHandler(this.Txt5FilterStartStep_Leave);
            // 
            // label53
            // 
            this.label53.Location = new System.Drawing.Point(220, 195);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(60, 20);
            this.label53.TabIndex = 108;
            // 
            // Txt6FilterStartStep
            // 
            this.Txt6FilterStartStep.Location = new System.Drawing.Point(10, 219);
            this.Txt6FilterStartStep.Name = "Txt6FilterStartStep";
            this.Txt6FilterStartStep.Size = new System.Drawing.Size(100, 20);
            this.Txt6FilterStartStep.TabIndex = 109;
            // 
            // Txt7FilterStartStep
            // 
            this.Txt7FilterStartStep.Location = new System.Drawing.Point(115, 219);
            this.Txt7FilterStartStep.Name = "Txt7FilterStartStep";
            this.Txt7FilterStartStep.Size = new System.Drawing.Size(100, 20);
            this.Txt7FilterStartStep.TabIndex = 110;
            // 
            // label54
            // 
            this.label54.Location = new System.Drawing.Point(220, 222);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(60, 20);
            this.label54.TabIndex = 111;
            // 
            // GrpFilterWorkWavelen
            // 
            this.GrpFilterWorkWavelen.Controls.Add(this.label50);
            this.GrpFilterWorkWavelen.Controls.Add(this.CboFilterUseCount);
            this.GrpFilterWorkWavelen.Controls.Add(this.label34);
            this.GrpFilterWorkWavelen.Controls.Add(this.Txt0FilterWorkWaveLen);
            this.GrpFilterWorkWavelen.Controls.Add(this.Txt1FilterWorkWaveLen);
            this.GrpFilterWorkWavelen.Controls.Add(this.Txt2FilterWorkWaveLen);
            this.GrpFilterWorkWavelen.Controls.Add(this.Txt3FilterWorkWaveLen);
            this.GrpFilterWorkWavelen.Controls.Add(this.Txt4FilterWorkWaveLen);
            this.GrpFilterWorkWavelen.Controls.Add(this.Txt5FilterWorkWaveLen);
            this.GrpFilterWorkWavelen.Controls.Add(this.Txt6FilterWorkWaveLen);
            this.GrpFilterWorkWavelen.Controls.Add(this.Txt7FilterWorkWaveLen);
            this.GrpFilterWorkWavelen.Location = new System.Drawing.Point(310, 35);
            this.GrpFilterWorkWavelen.Name = "GrpFilterWorkWavelen";
            this.GrpFilterWorkWavelen.Size = new System.Drawing.Size(290, 250);
            this.GrpFilterWorkWavelen.TabIndex = 112;
            // 
            // label50
            // 
            this.label50.Location = new System.Drawing.Point(10, 25);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(100, 20);
            this.label50.TabIndex = 113;
            // 
            // CboFilterUseCount
            // 
            this.CboFilterUseCount.Location = new System.Drawing.Point(115, 22);
            this.CboFilterUseCount.Name = "CboFilterUseCount";
            this.CboFilterUseCount.Size = new System.Drawing.Size(100, 21);
            this.CboFilterUseCount.TabIndex = 114;
            this.CboFilterUseCount.SelectedIndexChanged += new System.EventHandler(this.CboFilterUseCount_SelectedIndexChanged);
            this.CboFilterUseCount.Enter += new System.EventHandler(this.CboFilterUseCount_Enter);
            this.CboFilterUseCount.Leave += new System.EventHandler(this.CboFilterUseCount_Leave);
            // 
            // label34
            // 
            this.label34.Location = new System.Drawing.Point(10, 55);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(200, 20);
            this.label34.TabIndex = 115;
            // 
            // Txt0FilterWorkWaveLen
            // 
            this.Txt0FilterWorkWaveLen.Location = new System.Drawing.Point(10, 78);
            this.Txt0FilterWorkWaveLen.Name = "Txt0FilterWorkWaveLen";
            this.Txt0FilterWorkWaveLen.Size = new System.Drawing.Size(100, 20);
            this.Txt0FilterWorkWaveLen.TabIndex = 116;
            this.Txt0FilterWorkWaveLen.Visible = false;
            // 
            // Txt1FilterWorkWaveLen
            // 
            this.Txt1FilterWorkWaveLen.Location = new System.Drawing.Point(10, 78);
            this.Txt1FilterWorkWaveLen.Name = "Txt1FilterWorkWaveLen";
            this.Txt1FilterWorkWaveLen.Size = new System.Drawing.Size(100, 20);
            this.Txt1FilterWorkWaveLen.TabIndex = 117;
            this.Txt1FilterWorkWaveLen.Enter += new System.EventHandler(this.Txt1FilterWorkWaveLen_Enter);
            this.Txt1FilterWorkWaveLen.Leave += new System.EventHandler(this.Txt1FilterWorkWaveLen_Leave);
            // 
            // Txt2FilterWorkWaveLen
            // 
            this.Txt2FilterWorkWaveLen.Location = new System.Drawing.Point(125, 78);
            this.Txt2FilterWorkWaveLen.Name = "Txt2FilterWorkWaveLen";
            this.Txt2FilterWorkWaveLen.Size = new System.Drawing.Size(100, 20);
            this.Txt2FilterWorkWaveLen.TabIndex = 118;
            this.Txt2FilterWorkWaveLen.Enter += new System.EventHandler(this.Txt2FilterWorkWaveLen_Enter);
            this.Txt2FilterWorkWaveLen.Leave += new System.EventHandler(this.Txt2FilterWorkWaveLen_Leave);
            // 
            // Txt3FilterWorkWaveLen
            // 
            this.Txt3FilterWorkWaveLen.Location = new System.Drawing.Point(10, 105);
            this.Txt3FilterWorkWaveLen.Name = "Txt3FilterWorkWaveLen";
            this.Txt3FilterWorkWaveLen.Size = new System.Drawing.Size(100, 20);
            this.Txt3FilterWorkWaveLen.TabIndex = 119;
            this.Txt3FilterWorkWaveLen.Enter += new System.EventHandler(this.Txt3FilterWorkWaveLen_Enter);
            this.Txt3FilterWorkWaveLen.Leave += new System.EventHandler(this.Txt3FilterWorkWaveLen_Leave);
            // 
            // Txt4FilterWorkWaveLen
            // 
            this.Txt4FilterWorkWaveLen.Location = new System.Drawing.Point(125, 105);
            this.Txt4FilterWorkWaveLen.Name = "Txt4FilterWorkWaveLen";
            this.Txt4FilterWorkWaveLen.Size = new System.Drawing.Size(100, 20);
            this.Txt4FilterWorkWaveLen.TabIndex = 120;
            this.Txt4FilterWorkWaveLen.Enter += new System.EventHandler(this.Txt4FilterWorkWaveLen_Enter);
            this.Txt4FilterWorkWaveLen.Leave += new System.EventHandler(this.Txt4FilterWorkWaveLen_Leave);
            // 
            // Txt5FilterWorkWaveLen
            // 
            this.Txt5FilterWorkWaveLen.Location = new System.Drawing.Point(10, 132);
            this.Txt5FilterWorkWaveLen.Name = "Txt5FilterWorkWaveLen";
            this.Txt5FilterWorkWaveLen.Size = new System.Drawing.Size(100, 20);
            this.Txt5FilterWorkWaveLen.TabIndex = 121;
            this.Txt5FilterWorkWaveLen.Enter += new System.EventHandler(this.Txt5FilterWorkWaveLen_Enter);
            this.Txt5FilterWorkWaveLen.Leave += new System.EventHandler(this.Txt5FilterWorkWaveLen_Leave);
            // 
            // Txt6FilterWorkWaveLen
            // 
            this.Txt6FilterWorkWaveLen.Location = new System.Drawing.Point(125, 132);
            this.Txt6FilterWorkWaveLen.Name = "Txt6FilterWorkWaveLen";
            this.Txt6FilterWorkWaveLen.Size = new System.Drawing.Size(100, 20);
            this.Txt6FilterWorkWaveLen.TabIndex = 122;
            // 
            // Txt7FilterWorkWaveLen
            // 
            this.Txt7FilterWorkWaveLen.Location = new System.Drawing.Point(10, 159);
            this.Txt7FilterWorkWaveLen.Name = "Txt7FilterWorkWaveLen";
            this.Txt7FilterWorkWaveLen.Size = new System.Drawing.Size(100, 20);
            this.Txt7FilterWorkWaveLen.TabIndex = 123;
            // 
            // BtnFilterOk
            // 
            this.BtnFilterOk.Location = new System.Drawing.Point(500, 295);
            this.BtnFilterOk.Name = "BtnFilterOk";
            this.BtnFilterOk.Size = new System.Drawing.Size(100, 30);
            this.BtnFilterOk.TabIndex = 124;
            this.BtnFilterOk.Click += new System.EventHandler(this.BtnFilterOk_Click);
            // 
            // GrpDoubleOutPara1
            // 
            this.GrpDoubleOutPara1.Controls.Add(this.label49);
            this.GrpDoubleOutPara1.Controls.Add(this.TxtDoubleOutCurrStep);
            this.GrpDoubleOutPara1.Controls.Add(this.TxtDoubleOutRunToValue);
            this.GrpDoubleOutPara1.Controls.Add(this.label88);
            this.GrpDoubleOutPara1.Controls.Add(this.BtnDoubleOutRun);
            this.GrpDoubleOutPara1.Controls.Add(this.TxtDoubleOutAddOrSubValue);
            this.GrpDoubleOutPara1.Controls.Add(this.label89);
            this.GrpDoubleOutPara1.Controls.Add(this.BtnDoubleOutFixSub);
            this.GrpDoubleOutPara1.Controls.Add(this.BtnDoubleOutFixAdd);
            this.GrpDoubleOutPara1.Location = new System.Drawing.Point(8, 8);
            this.GrpDoubleOutPara1.Name = "GrpDoubleOutPara1";
            this.GrpDoubleOutPara1.Size = new System.Drawing.Size(400, 140);
            this.GrpDoubleOutPara1.TabIndex = 125;
            // 
            // label49
            // 
            this.label49.Location = new System.Drawing.Point(10, 25);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(170, 20);
            this.label49.TabIndex = 126;
            // 
            // TxtDoubleOutCurrStep
            // 
            this.TxtDoubleOutCurrStep.Location = new System.Drawing.Point(185, 25);
            this.TxtDoubleOutCurrStep.Name = "TxtDoubleOutCurrStep";
            this.TxtDoubleOutCurrStep.Size = new System.Drawing.Size(100, 20);
            this.TxtDoubleOutCurrStep.TabIndex = 127;
            // 
            // TxtDoubleOutRunToValue
            // 
            this.TxtDoubleOutRunToValue.Location = new System.Drawing.Point(10, 58);
            this.TxtDoubleOutRunToValue.Name = "TxtDoubleOutRunToValue";
            this.TxtDoubleOutRunToValue.Size = new System.Drawing.Size(100, 20);
            this.TxtDoubleOutRunToValue.TabIndex = 128;
            this.TxtDoubleOutRunToValue.Enter += new System.EventHandler(this.TxtDoubleOutRunToValue_Enter);
            this.TxtDoubleOutRunToValue.Leave += new System.EventHandler(this.TxtDoubleOutRunToValue_Leave);
            // 
            // label88
            // 
            this.label88.Location = new System.Drawing.Point(115, 61);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(45, 20);
            this.label88.TabIndex = 129;
            // 
            // BtnDoubleOutRun
            // 
            this.BtnDoubleOutRun.Location = new System.Drawing.Point(165, 53);
            this.BtnDoubleOutRun.Name = "BtnDoubleOutRun";
            this.BtnDoubleOutRun.Size = new System.Drawing.Size(110, 30);
            this.BtnDoubleOutRun.TabIndex = 130;
            this.BtnDoubleOutRun.Click += new System.EventHandler(this.BtnDoubleOutRun_Click);
            // 
            // TxtDoubleOutAddOrSubValue
            // 
            this.TxtDoubleOutAddOrSubValue.Location = new System.Drawing.Point(10, 98);
            this.TxtDoubleOutAddOrSubValue.Name = "TxtDoubleOutAddOrSubValue";
            this.TxtDoubleOutAddOrSubValue.Size = new System.Drawing.Size(100, 20);
            this.TxtDoubleOutAddOrSubValue.TabIndex = 131;
            this.TxtDoubleOutAddOrSubValue.Enter += new System.EventHandler(this.TxtDoubleOutAddOrSubValue_Enter);
            this.TxtDoubleOutAddOrSubValue.Leave += new System.EventHandler(this.TxtDoubleOutAddOrSubValue_Leave);
            // 
            // label89
            // 
            this.label89.Location = new System.Drawing.Point(115, 101);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(45, 20);
            this.label89.TabIndex = 132;
            // 
            // BtnDoubleOutFixSub
            // 
            this.BtnDoubleOutFixSub.Location = new System.Drawing.Point(165, 93);
            this.BtnDoubleOutFixSub.Name = "BtnDoubleOutFixSub";
            this.BtnDoubleOutFixSub.Size = new System.Drawing.Size(110, 30);
            this.BtnDoubleOutFixSub.TabIndex = 133;
            this.BtnDoubleOutFixSub.Click += new System.EventHandler(this.BtnDoubleOutFixSub_Click);
            // 
            // BtnDoubleOutFixAdd
            // 
            this.BtnDoubleOutFixAdd.Location = new System.Drawing.Point(280, 93);
            this.BtnDoubleOutFixAdd.Name = "BtnDoubleOutFixAdd";
            this.BtnDoubleOutFixAdd.Size = new System.Drawing.Size(110, 30);
            this.BtnDoubleOutFixAdd.TabIndex = 134;
            this.BtnDoubleOutFixAdd.Click += new System.EventHandler(this.BtnDoubleOutFixAdd_Click);
            // 
            // GrpDoubleOutPara2
            // 
            this.GrpDoubleOutPara2.Controls.Add(this.TxtDoubleOut1OutStartStep);
            this.GrpDoubleOutPara2.Controls.Add(this.label90);
            this.GrpDoubleOutPara2.Controls.Add(this.BtnDoubleOutSet);
            this.GrpDoubleOutPara2.Location = new System.Drawing.Point(8, 155);
            this.GrpDoubleOutPara2.Name = "GrpDoubleOutPara2";
            this.GrpDoubleOutPara2.Size = new System.Drawing.Size(400, 70);
            this.GrpDoubleOutPara2.TabIndex = 135;
            // 
            // TxtDoubleOut1OutStartStep
            // 
            this.TxtDoubleOut1OutStartStep.Location = new System.Drawing.Point(10, 30);
            this.TxtDoubleOut1OutStartStep.Name = "TxtDoubleOut1OutStartStep";
            this.TxtDoubleOut1OutStartStep.Size = new System.Drawing.Size(100, 20);
            this.TxtDoubleOut1OutStartStep.TabIndex = 136;
            this.TxtDoubleOut1OutStartStep.Enter += new System.EventHandler(this.TxtDoubleOut1OutStartStep_Enter);
            this.TxtDoubleOut1OutStartStep.Leave += new System.EventHandler(this.TxtDoubleOut1OutStartStep_Leave);
            // 
            // label90
            // 
            this.label90.Location = new System.Drawing.Point(115, 33);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(45, 20);
            this.label90.TabIndex = 137;
            // 
            // BtnDoubleOutSet
            // 
            this.BtnDoubleOutSet.Location = new System.Drawing.Point(165, 25);
            this.BtnDoubleOutSet.Name = "BtnDoubleOutSet";
            this.BtnDoubleOutSet.Size = new System.Drawing.Size(110, 30);
            this.BtnDoubleOutSet.TabIndex = 138;
            this.BtnDoubleOutSet.Click += new System.EventHandler(this.BtnDoubleOutSet_Click);
            // 
            // ISWU
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tabControl1);
            this.Name = "ISWU";
            this.Size = new System.Drawing.Size(620, 430);
            ((System.ComponentModel.ISupportInitialize)(this.NumAddOrSubValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumRunToValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumDoubleOutSwitchWaveLen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicConnStatus)).EndInit();
            this.GrpDoubleOutPara2.ResumeLayout(false);
            this.GrpDoubleOutPara1.ResumeLayout(false);
            this.GrpFilterWorkWavelen.ResumeLayout(false);
            this.GrpFilterPosiPara.ResumeLayout(false);
            this.GrpGratingParam2.ResumeLayout(false);
            this.GrpGratingParam1.ResumeLayout(false);
            this.GrpGratingParam0.ResumeLayout(false);
            this.GrpSpecParam2.ResumeLayout(false);
            this.GrpSpecParam1.ResumeLayout(false);
            this.GrpSpecParam0.ResumeLayout(false);
            this.GrpDoubleOutAuto.ResumeLayout(false);
            this.GrpDoubleOutHand.ResumeLayout(false);
            this.GrpDoubleOut.ResumeLayout(false);
            this.GrpGrating.ResumeLayout(false);
            this.GrpMove.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
