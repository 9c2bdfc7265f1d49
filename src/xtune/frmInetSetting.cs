/*
 * Shows a fixed dialog for editing TCP/IP, DNS cache and Internet Explorer connection values that
 * SystemLib.MTUSetting reads and writes. On Load, RefMTUSetting creates an MTUSetting, calls
 * LoadSetting and copies each property into a control, turning numeric codes into checkbox and
 * radio states. The controls that ApplicationSettings.platID marks as not applying are then
 * disabled. cmdSet_Click does the reverse mapping into a fresh MTUSetting and calls SetSetting.
 * cmdSetDefault_Click asks first, then calls SetDefault, reloads the controls, resets
 * ApplicationSettings.valInetSelect to 0, saves the application settings and closes the form.
 */
namespace xtune
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// frmInetSetting の概要の説明です。
	/// </summary>
	public class frmInetSetting : System.Windows.Forms.Form
	{
		/// <summary>
		/// cmdSet carries DialogResult.OK and cmdCancel carries DialogResult.Cancel, so in a modal
		/// display either button ends the dialog; cmdSet's Click handler runs before the form
		/// closes.
		/// </summary>
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdSet;
		/// <summary>
		/// Has no DialogResult, so cmdSetDefault_Click closes the form itself.
		/// </summary>
		private System.Windows.Forms.Button cmdSetDefault;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.Label label36;
		/// <summary>
		/// Range is 0 to 50, the default Minimum and a designer Maximum of 50.
		/// </summary>
		private System.Windows.Forms.NumericUpDown nudMaxConnections;
		private System.Windows.Forms.GroupBox grpInetSettingNT;
		/// <summary>
		/// Limited to 68 through 1500 and starts at 1500 until RefMTUSetting overwrites it.
		/// </summary>
		private System.Windows.Forms.NumericUpDown nudMaxMTU;
		private System.Windows.Forms.NumericUpDown nudDefaultSendWindow;
		private System.Windows.Forms.NumericUpDown nudTCPWindowSize;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox chkPMTUBHDetect;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.NumericUpDown nudLargeBufferSize;
		private System.Windows.Forms.NumericUpDown nudMidiumBufferSize;
		private System.Windows.Forms.NumericUpDown nudSmallBufferSize;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.CheckBox chkWindowScaling;
		private System.Windows.Forms.CheckBox chkTimeStamps;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.NumericUpDown nudDefaultReceiveWindow;
		private System.Windows.Forms.NumericUpDown nudDefaultTTL;
		private System.Windows.Forms.Label label14;
		/// <summary>
		/// This pair sits alone in groupBox1, so checking one clears the other; cmdSet_Click turns
		/// them into TransmitWorker 0x10 or 0x20.
		/// </summary>
		private System.Windows.Forms.RadioButton rdoTransmitWorker_0x10;
		private System.Windows.Forms.RadioButton rdoTransmitWorker_0x20;
		private System.Windows.Forms.GroupBox grpDNSCacheTime;
		private System.Windows.Forms.CheckBox chkSackOpts;
		/// <summary>
		/// The three share groupBox8 and map to MaxDupAcks 1, 2 or 3.
		/// </summary>
		private System.Windows.Forms.RadioButton rdoMaxDupAcks_1;
		private System.Windows.Forms.RadioButton rdoMaxDupAcks_2;
		private System.Windows.Forms.RadioButton rdoMaxDupAcks_3;
		private System.Windows.Forms.NumericUpDown nudDNSCacheTime;
		/// <summary>
		/// These four share grpDNSCacheTime; nudDNSCacheTime is read only while the custom button
		/// is checked.
		/// </summary>
		private System.Windows.Forms.RadioButton rdoDNSCacheTime_disable;
		private System.Windows.Forms.RadioButton rdoDNSCacheTime_day;
		private System.Windows.Forms.RadioButton rdoDNSCacheTime_week;
		private System.Windows.Forms.RadioButton rdoDNSCacheTime_custom;
		private System.Windows.Forms.CheckBox chkPMTUDiscovery;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Label label13;
		/// <summary>
		/// Limited to 1 through 3; it is the only control disabled on Win32NT.
		/// </summary>
		private System.Windows.Forms.NumericUpDown nudSmallMediumLarge;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// 必要なコンストラクタ関数です。
		/// </summary>
		public frmInetSetting()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}
		/// <summary>
		/// クリーンアップ: 使用されているすべてのリソースをクリアします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer never assigns components, so it stays null and only base.Dispose
			// releases the child controls.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmInetSetting));
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdSet = new System.Windows.Forms.Button();
			this.cmdSetDefault = new System.Windows.Forms.Button();
			this.label26 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.label35 = new System.Windows.Forms.Label();
			this.label36 = new System.Windows.Forms.Label();
			this.nudMaxConnections = new System.Windows.Forms.NumericUpDown();
			grpInetSettingNT = new System.Windows.Forms.GroupBox();
			this.label14 = new System.Windows.Forms.Label();
			this.nudDefaultTTL = new System.Windows.Forms.NumericUpDown();
			this.nudTCPWindowSize = new System.Windows.Forms.NumericUpDown();
			this.nudMaxMTU = new System.Windows.Forms.NumericUpDown();
			this.nudDefaultReceiveWindow = new System.Windows.Forms.NumericUpDown();
			this.nudDefaultSendWindow = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.chkPMTUDiscovery = new System.Windows.Forms.CheckBox();
			this.chkPMTUBHDetect = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rdoTransmitWorker_0x20 = new System.Windows.Forms.RadioButton();
			this.rdoTransmitWorker_0x10 = new System.Windows.Forms.RadioButton();
			this.label4 = new System.Windows.Forms.Label();
			this.nudLargeBufferSize = new System.Windows.Forms.NumericUpDown();
			this.nudMidiumBufferSize = new System.Windows.Forms.NumericUpDown();
			this.nudSmallBufferSize = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.grpDNSCacheTime = new System.Windows.Forms.GroupBox();
			this.rdoDNSCacheTime_custom = new System.Windows.Forms.RadioButton();
			this.rdoDNSCacheTime_week = new System.Windows.Forms.RadioButton();
			this.rdoDNSCacheTime_day = new System.Windows.Forms.RadioButton();
			this.rdoDNSCacheTime_disable = new System.Windows.Forms.RadioButton();
			this.nudDNSCacheTime = new System.Windows.Forms.NumericUpDown();
			this.label9 = new System.Windows.Forms.Label();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.chkTimeStamps = new System.Windows.Forms.CheckBox();
			this.chkWindowScaling = new System.Windows.Forms.CheckBox();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.label11 = new System.Windows.Forms.Label();
			this.chkSackOpts = new System.Windows.Forms.CheckBox();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.label12 = new System.Windows.Forms.Label();
			this.rdoMaxDupAcks_3 = new System.Windows.Forms.RadioButton();
			this.rdoMaxDupAcks_2 = new System.Windows.Forms.RadioButton();
			this.rdoMaxDupAcks_1 = new System.Windows.Forms.RadioButton();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.nudSmallMediumLarge = new System.Windows.Forms.NumericUpDown();
			this.label13 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.nudMaxConnections)).BeginInit();
			grpInetSettingNT.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudDefaultTTL)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTCPWindowSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudMaxMTU)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudDefaultReceiveWindow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudDefaultSendWindow)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudLargeBufferSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudMidiumBufferSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudSmallBufferSize)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.grpDNSCacheTime.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudDNSCacheTime)).BeginInit();
			this.groupBox6.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.groupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudSmallMediumLarge)).BeginInit();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(584, 440);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(104, 24);
			this.cmdCancel.TabIndex = 48;
			this.cmdCancel.Text = "キャンセル";
			// 
			// cmdSet
			// 
			this.cmdSet.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdSet.Location = new System.Drawing.Point(480, 440);
			this.cmdSet.Name = "cmdSet";
			this.cmdSet.Size = new System.Drawing.Size(104, 24);
			this.cmdSet.TabIndex = 47;
			this.cmdSet.Text = "高速化";
			this.cmdSet.Click += new System.EventHandler(this.cmdSet_Click);
			// 
			// cmdSetDefault
			// 
			this.cmdSetDefault.Location = new System.Drawing.Point(352, 440);
			this.cmdSetDefault.Name = "cmdSetDefault";
			this.cmdSetDefault.Size = new System.Drawing.Size(104, 24);
			this.cmdSetDefault.TabIndex = 46;
			this.cmdSetDefault.Text = "既定値に戻す";
			this.cmdSetDefault.Click += new System.EventHandler(this.cmdSetDefault_Click);
			// 
			// label26
			// 
			this.label26.AutoSize = true;
			this.label26.Location = new System.Drawing.Point(8, 16);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(106, 15);
			this.label26.TabIndex = 19;
			this.label26.Text = "DefaultSendWindow";
			// 
			// label28
			// 
			this.label28.AutoSize = true;
			this.label28.Location = new System.Drawing.Point(8, 35);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(88, 15);
			this.label28.TabIndex = 17;
			this.label28.Text = "TCPWindowSize";
			// 
			// label35
			// 
			this.label35.AutoSize = true;
			this.label35.Location = new System.Drawing.Point(8, 72);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(121, 15);
			this.label35.TabIndex = 2;
			this.label35.Text = "DefaultReceiveWindow";
			// 
			// label36
			// 
			this.label36.AutoSize = true;
			this.label36.Location = new System.Drawing.Point(8, 16);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(29, 15);
			this.label36.TabIndex = 1;
			this.label36.Text = "MTU";
			// 
			// nudMaxConnections
			// 
			this.nudMaxConnections.Location = new System.Drawing.Point(272, 16);
			this.nudMaxConnections.Maximum = new System.Decimal(new int[] {
												50,
												0,
												0,
												0});
			this.nudMaxConnections.Name = "nudMaxConnections";
			this.nudMaxConnections.Size = new System.Drawing.Size(56, 19);
			this.nudMaxConnections.TabIndex = 49;
			// 
			// grpInetSettingNT
			// 
			grpInetSettingNT.Controls.Add(this.label14);
			grpInetSettingNT.Controls.Add(this.nudDefaultTTL);
			grpInetSettingNT.Controls.Add(this.nudTCPWindowSize);
			grpInetSettingNT.Controls.Add(this.nudMaxMTU);
			grpInetSettingNT.Controls.Add(this.label28);
			grpInetSettingNT.Controls.Add(this.label36);
			grpInetSettingNT.Controls.Add(this.nudDefaultReceiveWindow);
			grpInetSettingNT.Controls.Add(this.label35);
			grpInetSettingNT.Location = new System.Drawing.Point(8, 8);
			grpInetSettingNT.Name = "grpInetSettingNT";
			grpInetSettingNT.Size = new System.Drawing.Size(216, 104);
			grpInetSettingNT.TabIndex = 39;
			grpInetSettingNT.TabStop = false;
			grpInetSettingNT.Text = "MTU/RWIN (98/Me/2000/XP)";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(8, 54);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(63, 15);
			this.label14.TabIndex = 62;
			this.label14.Text = "DefaultTTL";
			// 
			// nudDefaultTTL
			// 
			this.nudDefaultTTL.Location = new System.Drawing.Point(144, 54);
			this.nudDefaultTTL.Maximum = new System.Decimal(new int[] {
												 255,
												 0,
												 0,
												 0});
			this.nudDefaultTTL.Minimum = new System.Decimal(new int[] {
												 1,
												 0,
												 0,
												 0});
			this.nudDefaultTTL.Name = "nudDefaultTTL";
			this.nudDefaultTTL.Size = new System.Drawing.Size(56, 19);
			this.nudDefaultTTL.TabIndex = 61;
			this.nudDefaultTTL.Value = new System.Decimal(new int[] {
												128,
												0,
												0,
												0});
			// 
			// nudTCPWindowSize
			// 
			this.nudTCPWindowSize.Location = new System.Drawing.Point(144, 35);
			this.nudTCPWindowSize.Maximum = new System.Decimal(new int[] {
												  999999,
												  0,
												  0,
												  0});
			this.nudTCPWindowSize.Name = "nudTCPWindowSize";
			this.nudTCPWindowSize.Size = new System.Drawing.Size(56, 19);
			this.nudTCPWindowSize.TabIndex = 60;
			this.nudTCPWindowSize.Value = new System.Decimal(new int[] {
												 8760,
												 0,
												 0,
												 0});
			// 
			// nudMaxMTU
			// 
			this.nudMaxMTU.Location = new System.Drawing.Point(144, 16);
			this.nudMaxMTU.Maximum = new System.Decimal(new int[] {
											   1500,
											   0,
											   0,
											   0});
			this.nudMaxMTU.Minimum = new System.Decimal(new int[] {
											   68,
											   0,
											   0,
											   0});
			this.nudMaxMTU.Name = "nudMaxMTU";
			this.nudMaxMTU.Size = new System.Drawing.Size(56, 19);
			this.nudMaxMTU.TabIndex = 52;
			this.nudMaxMTU.Value = new System.Decimal(new int[] {
												  1500,
												  0,
												  0,
												  0});
			// 
			// nudDefaultReceiveWindow
			// 
			this.nudDefaultReceiveWindow.Location = new System.Drawing.Point(144, 73);
			this.nudDefaultReceiveWindow.Maximum = new System.Decimal(new int[] {
													  999999,
													  0,
													  0,
													  0});
			this.nudDefaultReceiveWindow.Name = "nudDefaultReceiveWindow";
			this.nudDefaultReceiveWindow.Size = new System.Drawing.Size(56, 19);
			this.nudDefaultReceiveWindow.TabIndex = 51;
			// 
			// nudDefaultSendWindow
			// 
			this.nudDefaultSendWindow.Location = new System.Drawing.Point(136, 16);
			this.nudDefaultSendWindow.Maximum = new System.Decimal(new int[] {
													999999,
													0,
													0,
													0});
			this.nudDefaultSendWindow.Name = "nudDefaultSendWindow";
			this.nudDefaultSendWindow.Size = new System.Drawing.Size(56, 19);
			this.nudDefaultSendWindow.TabIndex = 61;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 32);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(320, 32);
			this.label3.TabIndex = 74;
			this.label3.Text = "経路途中の最小MTUを検索し、パケットサイズを最適化して通信します。パケットの分断化を防止し、通信効率が上がります。";
			// 
			// chkPMTUDiscovery
			// 
			this.chkPMTUDiscovery.Location = new System.Drawing.Point(8, 16);
			this.chkPMTUDiscovery.Name = "chkPMTUDiscovery";
			this.chkPMTUDiscovery.Size = new System.Drawing.Size(320, 16);
			this.chkPMTUDiscovery.TabIndex = 73;
			this.chkPMTUDiscovery.Text = "Path MTU Discovery";
			// 
			// chkPMTUBHDetect
			// 
			this.chkPMTUBHDetect.Location = new System.Drawing.Point(8, 64);
			this.chkPMTUBHDetect.Name = "chkPMTUBHDetect";
			this.chkPMTUBHDetect.Size = new System.Drawing.Size(320, 16);
			this.chkPMTUBHDetect.TabIndex = 72;
			this.chkPMTUBHDetect.Text = "Path MTU Black Hole Detection";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 80);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(320, 64);
			this.label2.TabIndex = 71;
			this.label2.Text = "Path MTU Discoveryを有効にした場合、同機能に対するエラーを返さないルータ（ブラックホールルータ）があると、一部のインターネットサーバと通信できなくなってしまう問題を解消します。ブラックホールルータが存在する可能性が低いのと、有効にした場合、パケット送信回数が増えて通信が遅くなるため、無効を推奨。";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rdoTransmitWorker_0x20);
			this.groupBox1.Controls.Add(this.rdoTransmitWorker_0x10);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Location = new System.Drawing.Point(8, 400);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(336, 112);
			this.groupBox1.TabIndex = 75;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "TransmitWorker (2000/XP)";
			// 
			// rdoTransmitWorker_0x20
			// 
			this.rdoTransmitWorker_0x20.Location = new System.Drawing.Point(104, 16);
			this.rdoTransmitWorker_0x20.Name = "rdoTransmitWorker_0x20";
			this.rdoTransmitWorker_0x20.Size = new System.Drawing.Size(48, 24);
			this.rdoTransmitWorker_0x20.TabIndex = 1;
			this.rdoTransmitWorker_0x20.Text = "0ｘ20";
			// 
			// rdoTransmitWorker_0x10
			// 
			this.rdoTransmitWorker_0x10.Location = new System.Drawing.Point(16, 16);
			this.rdoTransmitWorker_0x10.Name = "rdoTransmitWorker_0x10";
			this.rdoTransmitWorker_0x10.Size = new System.Drawing.Size(88, 24);
			this.rdoTransmitWorker_0x10.TabIndex = 0;
			this.rdoTransmitWorker_0x10.Text = "0ｘ10（標準）";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 40);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(320, 64);
			this.label4.TabIndex = 76;
			this.label4.Text = "0x10の場合、AFDは長いTransmitFile要求があった時のI/O実行にシステムスレッドを使用します。0x20の場合、AFDはカーネルモードAPCをI/Oに使用し、すべての処理を同一スレッドのコンテキストで実行します。長いTransmitFile要求に含まれるコンテキスト切り替えを減らすことでパフォーマンスを向上できます。";
			// 
			// nudLargeBufferSize
			// 
			this.nudLargeBufferSize.Location = new System.Drawing.Point(136, 35);
			this.nudLargeBufferSize.Maximum = new System.Decimal(new int[] {
													999999,
													0,
													0,
													0});
			this.nudLargeBufferSize.Name = "nudLargeBufferSize";
			this.nudLargeBufferSize.Size = new System.Drawing.Size(56, 19);
			this.nudLargeBufferSize.TabIndex = 76;
			// 
			// nudMidiumBufferSize
			// 
			this.nudMidiumBufferSize.Location = new System.Drawing.Point(136, 54);
			this.nudMidiumBufferSize.Maximum = new System.Decimal(new int[] {
													 999999,
													 0,
													 0,
													 0});
			this.nudMidiumBufferSize.Name = "nudMidiumBufferSize";
			this.nudMidiumBufferSize.Size = new System.Drawing.Size(56, 19);
			this.nudMidiumBufferSize.TabIndex = 77;
			// 
			// nudSmallBufferSize
			// 
			this.nudSmallBufferSize.Location = new System.Drawing.Point(136, 73);
			this.nudSmallBufferSize.Maximum = new System.Decimal(new int[] {
													999999,
													0,
													0,
													0});
			this.nudSmallBufferSize.Name = "nudSmallBufferSize";
			this.nudSmallBufferSize.Size = new System.Drawing.Size(56, 19);
			this.nudSmallBufferSize.TabIndex = 78;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(8, 35);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(87, 15);
			this.label5.TabIndex = 79;
			this.label5.Text = "LargeBufferSize";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(8, 54);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(98, 15);
			this.label6.TabIndex = 80;
			this.label6.Text = "MediumBufferSize";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(8, 72);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(86, 15);
			this.label7.TabIndex = 81;
			this.label7.Text = "SmallBufferSize";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 16);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(256, 24);
			this.label8.TabIndex = 82;
			this.label8.Text = "Internet Explorer で同一サーバから同時にダウンロードできる数（コネクション数）を設定します。";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.nudMaxConnections);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Location = new System.Drawing.Point(352, 384);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(336, 48);
			this.groupBox2.TabIndex = 83;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Internet Explorer 最大コネクション数 (98/Me/2000/XP)";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label3);
			this.groupBox3.Controls.Add(this.chkPMTUDiscovery);
			this.groupBox3.Controls.Add(this.chkPMTUBHDetect);
			this.groupBox3.Controls.Add(this.label2);
			this.groupBox3.Location = new System.Drawing.Point(352, 120);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(336, 152);
			this.groupBox3.TabIndex = 84;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Path MTU Discovery (98/Me/2000/XP)";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.label7);
			this.groupBox4.Controls.Add(this.nudSmallBufferSize);
			this.groupBox4.Controls.Add(this.nudLargeBufferSize);
			this.groupBox4.Controls.Add(this.nudDefaultSendWindow);
			this.groupBox4.Controls.Add(this.nudMidiumBufferSize);
			this.groupBox4.Controls.Add(this.label6);
			this.groupBox4.Controls.Add(this.label26);
			this.groupBox4.Controls.Add(this.label5);
			this.groupBox4.Location = new System.Drawing.Point(232, 8);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(200, 104);
			this.groupBox4.TabIndex = 85;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "(2000/XP)";
			// 
			// grpDNSCacheTime
			// 
			this.grpDNSCacheTime.Controls.Add(this.rdoDNSCacheTime_custom);
			this.grpDNSCacheTime.Controls.Add(this.rdoDNSCacheTime_week);
			this.grpDNSCacheTime.Controls.Add(this.rdoDNSCacheTime_day);
			this.grpDNSCacheTime.Controls.Add(this.rdoDNSCacheTime_disable);
			this.grpDNSCacheTime.Controls.Add(this.nudDNSCacheTime);
			this.grpDNSCacheTime.Controls.Add(this.label9);
			this.grpDNSCacheTime.Location = new System.Drawing.Point(352, 280);
			this.grpDNSCacheTime.Name = "grpDNSCacheTime";
			this.grpDNSCacheTime.Size = new System.Drawing.Size(336, 96);
			this.grpDNSCacheTime.TabIndex = 86;
			this.grpDNSCacheTime.TabStop = false;
			this.grpDNSCacheTime.Text = "DNSキャッシュ（2000/XP）";
			// 
			// rdoDNSCacheTime_custom
			// 
			this.rdoDNSCacheTime_custom.Location = new System.Drawing.Point(208, 16);
			this.rdoDNSCacheTime_custom.Name = "rdoDNSCacheTime_custom";
			this.rdoDNSCacheTime_custom.Size = new System.Drawing.Size(64, 16);
			this.rdoDNSCacheTime_custom.TabIndex = 86;
			this.rdoDNSCacheTime_custom.Text = "カスタム";
			// 
			// rdoDNSCacheTime_week
			// 
			this.rdoDNSCacheTime_week.Location = new System.Drawing.Point(152, 16);
			this.rdoDNSCacheTime_week.Name = "rdoDNSCacheTime_week";
			this.rdoDNSCacheTime_week.Size = new System.Drawing.Size(56, 16);
			this.rdoDNSCacheTime_week.TabIndex = 85;
			this.rdoDNSCacheTime_week.Text = "1週間";
			// 
			// rdoDNSCacheTime_day
			// 
			this.rdoDNSCacheTime_day.Location = new System.Drawing.Point(56, 16);
			this.rdoDNSCacheTime_day.Name = "rdoDNSCacheTime_day";
			this.rdoDNSCacheTime_day.Size = new System.Drawing.Size(104, 16);
			this.rdoDNSCacheTime_day.TabIndex = 84;
			this.rdoDNSCacheTime_day.Text = "24時間（標準）";
			// 
			// rdoDNSCacheTime_disable
			// 
			this.rdoDNSCacheTime_disable.Location = new System.Drawing.Point(8, 16);
			this.rdoDNSCacheTime_disable.Name = "rdoDNSCacheTime_disable";
			this.rdoDNSCacheTime_disable.Size = new System.Drawing.Size(48, 16);
			this.rdoDNSCacheTime_disable.TabIndex = 83;
			this.rdoDNSCacheTime_disable.Text = "無効";
			// 
			// nudDNSCacheTime
			// 
			this.nudDNSCacheTime.Location = new System.Drawing.Point(272, 16);
			this.nudDNSCacheTime.Maximum = new System.Decimal(new int[] {
													2147483647,
													0,
													0,
													0});
			this.nudDNSCacheTime.Name = "nudDNSCacheTime";
			this.nudDNSCacheTime.Size = new System.Drawing.Size(56, 19);
			this.nudDNSCacheTime.TabIndex = 49;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 40);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(320, 48);
			this.label9.TabIndex = 82;
			this.label9.Text = "クライアント側DNSキャッシュのTTL（保存期間）を設定します。頻繁にIPアドレスが変更されるサーバにアクセスする場合はTTLを短く、逆に、IPアドレスがほとんど変更されないサーバに頻繁にアクセスする場合は、TTLが長いほうが速度向上につながります。";
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.label10);
			this.groupBox6.Controls.Add(this.label1);
			this.groupBox6.Controls.Add(this.chkTimeStamps);
			this.groupBox6.Controls.Add(this.chkWindowScaling);
			this.groupBox6.Location = new System.Drawing.Point(8, 120);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(336, 96);
			this.groupBox6.TabIndex = 87;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Tcp1323Opts (98/Me/2000/XP)";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 64);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(320, 24);
			this.label10.TabIndex = 3;
			this.label10.Text = "TCPWindowsSizeの値が大きい場合、有効にすると通信が安定する。ただし、TCPヘッダが増加するため、速度は若干低下する。";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(320, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "TCPWindowsSizeが65536以上の場合、有効にする。";
			// 
			// chkTimeStamps
			// 
			this.chkTimeStamps.Location = new System.Drawing.Point(8, 48);
			this.chkTimeStamps.Name = "chkTimeStamps";
			this.chkTimeStamps.Size = new System.Drawing.Size(320, 16);
			this.chkTimeStamps.TabIndex = 1;
			this.chkTimeStamps.Text = "Time Stamps";
			// 
			// chkWindowScaling
			// 
			this.chkWindowScaling.Location = new System.Drawing.Point(8, 16);
			this.chkWindowScaling.Name = "chkWindowScaling";
			this.chkWindowScaling.Size = new System.Drawing.Size(320, 16);
			this.chkWindowScaling.TabIndex = 0;
			this.chkWindowScaling.Text = "Window Scaling";
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.label11);
			this.groupBox7.Controls.Add(this.chkSackOpts);
			this.groupBox7.Location = new System.Drawing.Point(8, 224);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(336, 72);
			this.groupBox7.TabIndex = 88;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Selective ACK (98/Me/2000/XP)";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(8, 40);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(320, 24);
			this.label11.TabIndex = 1;
			this.label11.Text = "通信に失敗したデータだけの再送信を可能にします。無効にすると、エラー時の再送効率が低下し、通信速度が低下します。";
			// 
			// chkSackOpts
			// 
			this.chkSackOpts.Location = new System.Drawing.Point(8, 16);
			this.chkSackOpts.Name = "chkSackOpts";
			this.chkSackOpts.Size = new System.Drawing.Size(320, 24);
			this.chkSackOpts.TabIndex = 0;
			this.chkSackOpts.Text = "SackOpts";
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.label12);
			this.groupBox8.Controls.Add(this.rdoMaxDupAcks_3);
			this.groupBox8.Controls.Add(this.rdoMaxDupAcks_2);
			this.groupBox8.Controls.Add(this.rdoMaxDupAcks_1);
			this.groupBox8.Location = new System.Drawing.Point(8, 304);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(336, 88);
			this.groupBox8.TabIndex = 89;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "MaxDupAcks (98/Me/2000/XP)";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(8, 40);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(320, 40);
			this.label12.TabIndex = 3;
			this.label12.Text = "何らかの原因でパケットデータが紛失して相手に届かなかった事を、相手からの同じ応答を何回連続して受信したかで判断します。その受信回数を指定することで、送受信を最適化します。";
			// 
			// rdoMaxDupAcks_3
			// 
			this.rdoMaxDupAcks_3.Location = new System.Drawing.Point(104, 16);
			this.rdoMaxDupAcks_3.Name = "rdoMaxDupAcks_3";
			this.rdoMaxDupAcks_3.Size = new System.Drawing.Size(32, 16);
			this.rdoMaxDupAcks_3.TabIndex = 2;
			this.rdoMaxDupAcks_3.Text = "3";
			// 
			// rdoMaxDupAcks_2
			// 
			this.rdoMaxDupAcks_2.Location = new System.Drawing.Point(40, 16);
			this.rdoMaxDupAcks_2.Name = "rdoMaxDupAcks_2";
			this.rdoMaxDupAcks_2.Size = new System.Drawing.Size(72, 16);
			this.rdoMaxDupAcks_2.TabIndex = 1;
			this.rdoMaxDupAcks_2.Text = "2（標準）";
			// 
			// rdoMaxDupAcks_1
			// 
			this.rdoMaxDupAcks_1.Location = new System.Drawing.Point(8, 16);
			this.rdoMaxDupAcks_1.Name = "rdoMaxDupAcks_1";
			this.rdoMaxDupAcks_1.Size = new System.Drawing.Size(32, 16);
			this.rdoMaxDupAcks_1.TabIndex = 0;
			this.rdoMaxDupAcks_1.Text = "1";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.nudSmallMediumLarge);
			this.groupBox5.Controls.Add(this.label13);
			this.groupBox5.Location = new System.Drawing.Point(440, 8);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(200, 48);
			this.groupBox5.TabIndex = 90;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "(98/Me)";
			// 
			// nudSmallMediumLarge
			// 
			this.nudSmallMediumLarge.Location = new System.Drawing.Point(136, 16);
			this.nudSmallMediumLarge.Maximum = new System.Decimal(new int[] {
												     3,
												     0,
												     0,
												     0});
			this.nudSmallMediumLarge.Minimum = new System.Decimal(new int[] {
												     1,
												     0,
												     0,
												     0});
			this.nudSmallMediumLarge.Name = "nudSmallMediumLarge";
			this.nudSmallMediumLarge.Size = new System.Drawing.Size(56, 19);
			this.nudSmallMediumLarge.TabIndex = 63;
			this.nudSmallMediumLarge.Value = new System.Decimal(new int[] {
												     1,
												     0,
												     0,
												     0});
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(8, 16);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(113, 15);
			this.label13.TabIndex = 62;
			this.label13.Text = "Small/Medium/Large";
			// 
			// frmInetSetting
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(696, 520);
			this.Controls.Add(this.groupBox5);
			this.Controls.Add(this.groupBox8);
			this.Controls.Add(this.groupBox7);
			this.Controls.Add(this.groupBox6);
			this.Controls.Add(this.grpDNSCacheTime);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdSet);
			this.Controls.Add(this.cmdSetDefault);
			this.Controls.Add(grpInetSettingNT);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmInetSetting";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "インターネット高速化 詳細設定";
			this.Load += new System.EventHandler(this.frmInetSetting_Load);
			((System.ComponentModel.ISupportInitialize)(this.nudMaxConnections)).EndInit();
			grpInetSettingNT.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudDefaultTTL)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTCPWindowSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudMaxMTU)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudDefaultReceiveWindow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudDefaultSendWindow)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudLargeBufferSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudMidiumBufferSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudSmallBufferSize)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.grpDNSCacheTime.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudDNSCacheTime)).EndInit();
			this.groupBox6.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.groupBox8.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudSmallMediumLarge)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void cmdSet_Click(object sender, System.EventArgs e)
		{
			// Every property is taken from its control whatever its Enabled state, so values of
			// controls disabled on Load are sent as well.
			SystemLib.MTUSetting objMTUSetting = new SystemLib.MTUSetting();
			
			// The decimal-to-int casts fit because no NumericUpDown here goes above int.MaxValue.
			objMTUSetting.MaxMTU = (int) nudMaxMTU.Value;
			objMTUSetting.TCPWindowsSize = (int) nudTCPWindowSize.Value;
			objMTUSetting.DefaultTTL = (int) nudDefaultTTL.Value;
			objMTUSetting.DefaultReceiveWindow = (int) nudDefaultReceiveWindow.Value;
			objMTUSetting.DefaultSendWindow = (int) nudDefaultSendWindow.Value;
			objMTUSetting.LargeBufferSize = (int) nudLargeBufferSize.Value;
			objMTUSetting.MediumBufferSize = (int) nudMidiumBufferSize.Value;
			objMTUSetting.SmallBufferSize = (int) nudSmallBufferSize.Value;
			objMTUSetting.SmallMediumLarge = (int) nudSmallMediumLarge.Value;
			// If neither button is checked, TransmitWorker is not assigned and keeps what a new
			// MTUSetting holds; after Load one of them is always checked.
			if (rdoTransmitWorker_0x10.Checked == true) {
				objMTUSetting.TransmitWorker = 0x10;
			}
			else if (rdoTransmitWorker_0x20.Checked == true) {
				objMTUSetting.TransmitWorker = 0x20;
			}
			// Window Scaling is bit 0x01 and Time Stamps is bit 0x02; the four branches cover
			// every combination, e.g. Time Stamps alone gives 0x02.
			if (chkWindowScaling.Checked == false && chkTimeStamps.Checked == false) {
				objMTUSetting.Tcp1323Opts = 0x00;
			}
			else if (chkWindowScaling.Checked == true && chkTimeStamps.Checked == false) {
				objMTUSetting.Tcp1323Opts = 0x01;
			}
			else if (chkWindowScaling.Checked == false && chkTimeStamps.Checked == true) {
				objMTUSetting.Tcp1323Opts = 0x02;
			}
			else if (chkWindowScaling.Checked == true &&  chkTimeStamps.Checked == true) {
				objMTUSetting.Tcp1323Opts = 0x03;
			}
			if (chkSackOpts.Checked == true)
				objMTUSetting.SackOpts = 1;
			else
				objMTUSetting.SackOpts = 0;
			if (rdoMaxDupAcks_1.Checked == true)
				objMTUSetting.MaxDupAcks = 1;
			else if (rdoMaxDupAcks_2.Checked == true)
				objMTUSetting.MaxDupAcks = 2;
			else if (rdoMaxDupAcks_3.Checked == true)
				objMTUSetting.MaxDupAcks = 3;
			if (chkPMTUBHDetect.Checked == true)
				objMTUSetting.PMTUBHDetect = 1;
			else
				objMTUSetting.PMTUBHDetect = 0;
			if (chkPMTUDiscovery.Checked == true)
				objMTUSetting.PMTUDiscovery = 1;
			else
				objMTUSetting.PMTUDiscovery = 0;
			// Disable stores 1 rather than 0; a day is 60*60*24 = 86400 and a week 86400*7 =
			// 604800, the same constants RefMTUSetting matches when reloading.
			if (rdoDNSCacheTime_disable.Checked == true)
				objMTUSetting.DNSCacheTime = 1;
			else if (rdoDNSCacheTime_day.Checked == true)
				objMTUSetting.DNSCacheTime = 60 * 60 * 24;
			else if (rdoDNSCacheTime_week.Checked == true)
				objMTUSetting.DNSCacheTime = 60 * 60 * 24 * 7;
			else if (rdoDNSCacheTime_custom.Checked == true)
				objMTUSetting.DNSCacheTime = (int) nudDNSCacheTime.Value;
			objMTUSetting.MaxConnections = (int) nudMaxConnections.Value;

			// 送信
			objMTUSetting.SetSetting();
		}
		/// <summary>
		/// キー値を読み込み、表示を更新する
		/// </summary>
		private void RefMTUSetting()
		{
			// LoadSetting must run before the properties are read, and every loaded value has to
			// lie within its control's Minimum and Maximum, since the NumericUpDown.Value setter
			// throws ArgumentOutOfRangeException otherwise.
			SystemLib.MTUSetting objMTUSetting = new SystemLib.MTUSetting();
			objMTUSetting.LoadSetting();
			nudMaxMTU.Value = objMTUSetting.MaxMTU;
			nudTCPWindowSize.Value = objMTUSetting.TCPWindowsSize;
			nudDefaultTTL.Value = objMTUSetting.DefaultTTL;
			nudDefaultReceiveWindow.Value = objMTUSetting.DefaultReceiveWindow;
			nudDefaultSendWindow.Value = objMTUSetting.DefaultSendWindow;
			nudLargeBufferSize.Value = objMTUSetting.LargeBufferSize;
			nudMidiumBufferSize.Value = objMTUSetting.MediumBufferSize;
			nudSmallBufferSize.Value = objMTUSetting.SmallBufferSize;
			nudSmallMediumLarge.Value = objMTUSetting.SmallMediumLarge;
			// Any value other than 0x20 shows as 0x10, so saving unchanged afterwards writes 0x10.
			switch (objMTUSetting.TransmitWorker) {
				case 0x20:
					rdoTransmitWorker_0x10.Checked = false;
					rdoTransmitWorker_0x20.Checked = true;
					break;
				case 0x10:
				default:
					rdoTransmitWorker_0x10.Checked = true;
					rdoTransmitWorker_0x20.Checked = false;
					break;
			}
			// Reverses the bit mapping of cmdSet_Click; a value outside 0 to 3 clears both boxes,
			// and saving unchanged then writes 0x00.
			switch (objMTUSetting.Tcp1323Opts) {
				case 0x01:
					chkWindowScaling.Checked = true;
					chkTimeStamps.Checked = false;
					break;
				case 0x02:
					chkWindowScaling.Checked = false;
					chkTimeStamps.Checked = true;
					break;
				case 0x03:
					chkWindowScaling.Checked = true;
					chkTimeStamps.Checked = true;
					break;
				case 0x00:
				default:
					chkWindowScaling.Checked = false;
					chkTimeStamps.Checked = false;
					break;
			}
			// Unknown values turn SackOpts and PMTUDiscovery on and PMTUBHDetect off, and they
			// select 3 for MaxDupAcks.
			switch (objMTUSetting.SackOpts) {
				case 0:
					chkSackOpts.Checked = false;
					break;
				case 1:
				default:
					chkSackOpts.Checked = true;
					break;
			}
			switch (objMTUSetting.MaxDupAcks) {
				case 1:
					rdoMaxDupAcks_1.Checked = true;
					rdoMaxDupAcks_2.Checked = false;
					rdoMaxDupAcks_3.Checked = false;
					break;
				case 2:
					rdoMaxDupAcks_1.Checked = false;
					rdoMaxDupAcks_2.Checked = true;
					rdoMaxDupAcks_3.Checked = false;
					break;
				case 3:
				default:
					rdoMaxDupAcks_1.Checked = false;
					rdoMaxDupAcks_2.Checked = false;
					rdoMaxDupAcks_3.Checked = true;
					break;
			}
			switch (objMTUSetting.PMTUDiscovery) {
				case 0:
					chkPMTUDiscovery.Checked = false;
					break;
				case 1:
				default:
					chkPMTUDiscovery.Checked = true;
					break;
			}
			switch (objMTUSetting.PMTUBHDetect) {
				case 1:
					chkPMTUBHDetect.Checked = true;
					break;
				case 0:
				default:
					chkPMTUBHDetect.Checked = false;
					break;
			}
			// Only the exact values 1, 86400 and 604800 select a preset; anything else, e.g. 3600,
			// selects custom and puts 3600 in the number box. A custom entry of 86400 therefore
			// reloads as the 24 hour button.
			switch (objMTUSetting.DNSCacheTime) {
				case 1:
					rdoDNSCacheTime_disable.Checked = true;
					rdoDNSCacheTime_day.Checked = false;
					rdoDNSCacheTime_week.Checked = false;
					rdoDNSCacheTime_custom.Checked = false;
					break;
				case 86400:
					rdoDNSCacheTime_disable.Checked = false;
					rdoDNSCacheTime_day.Checked = true;
					rdoDNSCacheTime_week.Checked = false;
					rdoDNSCacheTime_custom.Checked = false;
					break;
				case 604800:
					rdoDNSCacheTime_disable.Checked = false;
					rdoDNSCacheTime_day.Checked = false;
					rdoDNSCacheTime_week.Checked = true;
					rdoDNSCacheTime_custom.Checked = false;
					break;
				default:
					rdoDNSCacheTime_disable.Checked = false;
					rdoDNSCacheTime_day.Checked = false;
					rdoDNSCacheTime_week.Checked = false;
					rdoDNSCacheTime_custom.Checked = true;
					nudDNSCacheTime.Value = objMTUSetting.DNSCacheTime;
					break;
			}
			nudMaxConnections.Value = objMTUSetting.MaxConnections;
		}
		private void frmInetSetting_Load(object sender, System.EventArgs e)
		{
			// 設定の取得
			RefMTUSetting();
			// Win32NT disables only the Small/Medium/Large setting; Win32Windows disables the send
			// window, buffer size, TransmitWorker and DNS cache controls. Any other platform
			// leaves all controls enabled.
			switch (ApplicationSettings.platID) {
				case System.PlatformID.Win32NT:
					nudSmallMediumLarge.Enabled = false;
					break;
				case System.PlatformID.Win32Windows:
					nudDefaultSendWindow.Enabled = false;
					nudLargeBufferSize.Enabled = false;
					nudMidiumBufferSize.Enabled = false;
					nudSmallBufferSize.Enabled = false;
					rdoTransmitWorker_0x10.Enabled = false;
					rdoTransmitWorker_0x20.Enabled = false;
					rdoDNSCacheTime_disable.Enabled = false;
					rdoDNSCacheTime_day.Enabled = false;
					rdoDNSCacheTime_week.Enabled = false;
					rdoDNSCacheTime_custom.Enabled = false;
					nudDNSCacheTime.Enabled = false;
					break;
			}
		}

		private void cmdSetDefault_Click(object sender, System.EventArgs e)
		{
			// Choosing No leaves every stored value and the form untouched.
			if (MessageBox.Show("通信設定を既定値に戻します", "確認",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question)
				== DialogResult.No) {
				return;
			} 
			// SetDefault runs on its own instance, and RefMTUSetting then shows the stored values
			// through a separate LoadSetting.
			SystemLib.MTUSetting objMTUSetting = new SystemLib.MTUSetting();

			objMTUSetting.SetDefault();
			RefMTUSetting();
			// valInetSelect is reset to 0, and SaveSettings on a new ApplicationSettings instance
			// stores that change.
			ApplicationSettings.valInetSelect = 0;
			ApplicationSettings app = new ApplicationSettings();
			app.SaveSettings();
			MessageBox.Show("通信設定を既定値に戻しました");
			// Closing a modal form this way gives its caller DialogResult.Cancel, because this
			// button sets no DialogResult.
			this.Close();

		}
	}
}
