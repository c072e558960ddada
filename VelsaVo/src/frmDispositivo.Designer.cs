namespace VelsaVo
{
    partial class frmDispositivo
    {
        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice. I campi dei controlli sono dichiarati
        /// in frmDispositivoScanner.cs, region "CONTROLLI FORM".
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.PanelBackToolbar = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.ButtonScansioneGSM900MHz = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ButtonScansioneUMTS900Mhz = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ButtonScansioneGSM_UMTS900MHz = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.ButtonScansioneUMTS2100Mhz = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.ButtonScansioneDCS1900Mhz = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.ButtonScansioneDCS1900_UMTS2100MHz = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.PanelBackGrafici = new System.Windows.Forms.Panel();
            this.PanelGraficoGSM = new System.Windows.Forms.Panel();
            this.PanelGraficoUMTS = new System.Windows.Forms.Panel();
            this.lbTitoloBanda900MHz = new System.Windows.Forms.Label();
            this.lbPowerBandwidth900MHz = new System.Windows.Forms.Label();
            this.PanelBackLegendaGSM = new System.Windows.Forms.Panel();
            this.PanelLegendaGSM = new System.Windows.Forms.Panel();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lbTitoloBanda2100MHz = new System.Windows.Forms.Label();
            this.lbPowerBandwidth2100MHz = new System.Windows.Forms.Label();
            this.PanelBackLegendaUMTS = new System.Windows.Forms.Panel();
            this.PanelLegendaUMTS = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label9 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label8 = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label7 = new System.Windows.Forms.Label();
            this.PicBocCircularProgress = new System.Windows.Forms.PictureBox();
            this.lbTitoloGrafico = new System.Windows.Forms.Label();
            this.lbdBm = new System.Windows.Forms.Label();
            this.lbEtichetta = new System.Windows.Forms.Label();
            this.lbCanale = new System.Windows.Forms.Label();
            this.lbPotenza = new System.Windows.Forms.Label();
            this.lbGSMUMTS = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicBocCircularProgress)).BeginInit();
            this.PanelBackToolbar.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.PanelBackGrafici.SuspendLayout();
            this.PanelGraficoGSM.SuspendLayout();
            this.PanelGraficoUMTS.SuspendLayout();
            this.PanelLegendaGSM.SuspendLayout();
            this.PanelLegendaUMTS.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelBackToolbar
            // 
            this.PanelBackToolbar.Controls.Add(this.toolStrip1);
            this.PanelBackToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelBackToolbar.Location = new System.Drawing.Point(0, 0);
            this.PanelBackToolbar.Name = "PanelBackToolbar";
            this.PanelBackToolbar.Size = new System.Drawing.Size(1184, 27);
            this.PanelBackToolbar.TabIndex = 1;
            this.PanelBackToolbar.Paint += new System.Windows.Forms.PaintEventHandler(this.PanelBackToolbar_Paint);
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ButtonScansioneGSM900MHz,
            this.toolStripSeparator1,
            this.ButtonScansioneUMTS900Mhz,
            this.toolStripSeparator2,
            this.ButtonScansioneGSM_UMTS900MHz,
            this.toolStripSeparator5,
            this.ButtonScansioneUMTS2100Mhz,
            this.toolStripSeparator10,
            this.ButtonScansioneDCS1900Mhz,
            this.toolStripSeparator11,
            this.ButtonScansioneDCS1900_UMTS2100MHz,
            this.toolStripSeparator6,
            this.toolStripButton4});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1184, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // ButtonScansioneGSM900MHz
            // 
            this.ButtonScansioneGSM900MHz.Name = "ButtonScansioneGSM900MHz";
            this.ButtonScansioneGSM900MHz.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ButtonScansioneGSM900MHz.Text = "GSM 900MHz";
            this.ButtonScansioneGSM900MHz.Click += new System.EventHandler(this.ButtonScansioneGSM900MHz_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // ButtonScansioneUMTS900Mhz
            // 
            this.ButtonScansioneUMTS900Mhz.Name = "ButtonScansioneUMTS900Mhz";
            this.ButtonScansioneUMTS900Mhz.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ButtonScansioneUMTS900Mhz.Text = "UMTS 900MHz";
            this.ButtonScansioneUMTS900Mhz.Click += new System.EventHandler(this.ButtonScansioneUMTS900Mhz_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // ButtonScansioneGSM_UMTS900MHz
            // 
            this.ButtonScansioneGSM_UMTS900MHz.Name = "ButtonScansioneGSM_UMTS900MHz";
            this.ButtonScansioneGSM_UMTS900MHz.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ButtonScansioneGSM_UMTS900MHz.Text = "GSM+UMTS 900MHz";
            this.ButtonScansioneGSM_UMTS900MHz.Click += new System.EventHandler(this.ButtonScansioneGSM_UMTS900MHz_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // ButtonScansioneUMTS2100Mhz
            // 
            this.ButtonScansioneUMTS2100Mhz.Name = "ButtonScansioneUMTS2100Mhz";
            this.ButtonScansioneUMTS2100Mhz.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ButtonScansioneUMTS2100Mhz.Text = "UMTS 2100MHz";
            this.ButtonScansioneUMTS2100Mhz.Click += new System.EventHandler(this.ButtonScansioneUMTS2100Mhz_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
            // 
            // ButtonScansioneDCS1900Mhz
            // 
            this.ButtonScansioneDCS1900Mhz.Name = "ButtonScansioneDCS1900Mhz";
            this.ButtonScansioneDCS1900Mhz.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ButtonScansioneDCS1900Mhz.Text = "DCS 1900MHz";
            this.ButtonScansioneDCS1900Mhz.Click += new System.EventHandler(this.ButtonScansioneDCS1900Mhz_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 25);
            // 
            // ButtonScansioneDCS1900_UMTS2100MHz
            // 
            this.ButtonScansioneDCS1900_UMTS2100MHz.Name = "ButtonScansioneDCS1900_UMTS2100MHz";
            this.ButtonScansioneDCS1900_UMTS2100MHz.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ButtonScansioneDCS1900_UMTS2100MHz.Text = "DCS 1900+UMTS 2100MHz";
            this.ButtonScansioneDCS1900_UMTS2100MHz.Click += new System.EventHandler(this.ButtonScansioneDCS1900_UMTS2100MHz_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton4.Text = "Chiudi";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // PanelBackGrafici
            // 
            this.PanelBackGrafici.Controls.Add(this.PanelGraficoUMTS);
            this.PanelBackGrafici.Controls.Add(this.PanelGraficoGSM);
            this.PanelBackGrafici.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelBackGrafici.Location = new System.Drawing.Point(0, 27);
            this.PanelBackGrafici.Name = "PanelBackGrafici";
            this.PanelBackGrafici.Size = new System.Drawing.Size(1184, 734);
            this.PanelBackGrafici.TabIndex = 0;
            this.PanelBackGrafici.SizeChanged += new System.EventHandler(this.PanelBackGrafici_SizeChanged);
            this.PanelBackGrafici.Paint += new System.Windows.Forms.PaintEventHandler(this.PanelBackGrafici_Paint);
            // 
            // PanelGraficoGSM
            // 
            this.PanelGraficoGSM.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.PanelGraficoGSM.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.PanelGraficoGSM.Controls.Add(this.lbTitoloBanda900MHz);
            this.PanelGraficoGSM.Controls.Add(this.lbPowerBandwidth900MHz);
            this.PanelGraficoGSM.Controls.Add(this.PanelBackLegendaGSM);
            this.PanelGraficoGSM.Controls.Add(this.PanelLegendaGSM);
            this.PanelGraficoGSM.Controls.Add(this.PicBocCircularProgress);
            this.PanelGraficoGSM.Controls.Add(this.lbTitoloGrafico);
            this.PanelGraficoGSM.Controls.Add(this.lbdBm);
            this.PanelGraficoGSM.Controls.Add(this.lbEtichetta);
            this.PanelGraficoGSM.Controls.Add(this.lbCanale);
            this.PanelGraficoGSM.Controls.Add(this.lbPotenza);
            this.PanelGraficoGSM.Controls.Add(this.lbGSMUMTS);
            this.PanelGraficoGSM.Controls.Add(this.button1);
            this.PanelGraficoGSM.Location = new System.Drawing.Point(0, 0);
            this.PanelGraficoGSM.Name = "PanelGraficoGSM";
            this.PanelGraficoGSM.Size = new System.Drawing.Size(1184, 367);
            this.PanelGraficoGSM.TabIndex = 0;
            this.PanelGraficoGSM.SizeChanged += new System.EventHandler(this.PanelGraficoGSM_SizeChanged);
            this.PanelGraficoGSM.EnabledChanged += new System.EventHandler(this.PanelGraficoGSM_EnabledChanged);
            this.PanelGraficoGSM.Paint += new System.Windows.Forms.PaintEventHandler(this.PanelGraficoGSM_Paint);
            this.PanelGraficoGSM.DoubleClick += new System.EventHandler(this.PanelGraficoGSM_DoubleClick);
            this.PanelGraficoGSM.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PanelGraficoGSM_MouseMove);
            // 
            // lbTitoloBanda900MHz
            // 
            this.lbTitoloBanda900MHz.BackColor = System.Drawing.Color.Transparent;
            this.lbTitoloBanda900MHz.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbTitoloBanda900MHz.Location = new System.Drawing.Point(492, 4);
            this.lbTitoloBanda900MHz.Name = "lbTitoloBanda900MHz";
            this.lbTitoloBanda900MHz.Size = new System.Drawing.Size(200, 32);
            this.lbTitoloBanda900MHz.Text = "Banda 900MHz";
            this.lbTitoloBanda900MHz.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbPowerBandwidth900MHz
            // 
            this.lbPowerBandwidth900MHz.AutoSize = true;
            this.lbPowerBandwidth900MHz.BackColor = System.Drawing.Color.Transparent;
            this.lbPowerBandwidth900MHz.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPowerBandwidth900MHz.ForeColor = System.Drawing.Color.DimGray;
            this.lbPowerBandwidth900MHz.Location = new System.Drawing.Point(760, 12);
            this.lbPowerBandwidth900MHz.Name = "lbPowerBandwidth900MHz";
            this.lbPowerBandwidth900MHz.Text = "(Bandwidth Power: 0 dBm)";
            this.lbPowerBandwidth900MHz.Visible = false;
            // 
            // PanelBackLegendaGSM
            // 
            this.PanelBackLegendaGSM.BackColor = System.Drawing.Color.Transparent;
            this.PanelBackLegendaGSM.Location = new System.Drawing.Point(442, 52);
            this.PanelBackLegendaGSM.Name = "PanelBackLegendaGSM";
            this.PanelBackLegendaGSM.Size = new System.Drawing.Size(300, 29);
            // 
            // PanelLegendaGSM
            // 
            this.PanelLegendaGSM.BackColor = System.Drawing.Color.Transparent;
            this.PanelLegendaGSM.Controls.Add(this.pictureBox8);
            this.PanelLegendaGSM.Controls.Add(this.label2);
            this.PanelLegendaGSM.Controls.Add(this.pictureBox7);
            this.PanelLegendaGSM.Controls.Add(this.label3);
            this.PanelLegendaGSM.Controls.Add(this.pictureBox5);
            this.PanelLegendaGSM.Controls.Add(this.label5);
            this.PanelLegendaGSM.Controls.Add(this.pictureBox6);
            this.PanelLegendaGSM.Controls.Add(this.label4);
            this.PanelLegendaGSM.Location = new System.Drawing.Point(100, 8);
            this.PanelLegendaGSM.Name = "PanelLegendaGSM";
            this.PanelLegendaGSM.Size = new System.Drawing.Size(340, 24);
            // 
            // pictureBox8
            // 
            this.pictureBox8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox8.Location = new System.Drawing.Point(0, 2);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(20, 20);
            this.pictureBox8.TabStop = false;
            this.pictureBox8.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox8_Paint);
            this.pictureBox8.Click += new System.EventHandler(this.pictureBox8_Click);
            this.pictureBox8.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox8_MouseClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(22, 4);
            this.label2.Name = "label2";
            this.label2.Text = "TIM";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            this.label2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label2_MouseClick);
            // 
            // pictureBox7
            // 
            this.pictureBox7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox7.Location = new System.Drawing.Point(85, 2);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(20, 20);
            this.pictureBox7.TabStop = false;
            this.pictureBox7.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox7_Paint);
            this.pictureBox7.Click += new System.EventHandler(this.pictureBox7_Click);
            this.pictureBox7.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox7_MouseClick);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(107, 4);
            this.label3.Name = "label3";
            this.label3.Text = "Vodafone";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            this.label3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label3_MouseClick);
            // 
            // pictureBox5
            // 
            this.pictureBox5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox5.Location = new System.Drawing.Point(170, 2);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(20, 20);
            this.pictureBox5.TabStop = false;
            this.pictureBox5.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox5_Paint);
            this.pictureBox5.Click += new System.EventHandler(this.pictureBox5_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label5.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(192, 4);
            this.label5.Name = "label5";
            this.label5.Text = "WIND";
            this.label5.Click += new System.EventHandler(this.label5_Click);
            // 
            // pictureBox6
            // 
            this.pictureBox6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox6.Location = new System.Drawing.Point(255, 2);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(20, 20);
            this.pictureBox6.TabStop = false;
            this.pictureBox6.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox6_Paint);
            this.pictureBox6.Click += new System.EventHandler(this.pictureBox6_Click);
            this.pictureBox6.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox6_MouseClick);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(277, 4);
            this.label4.Name = "label4";
            this.label4.Text = "TRE";
            this.label4.Click += new System.EventHandler(this.label4_Click);
            this.label4.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label4_MouseClick);
            // 
            // PanelGraficoUMTS
            // 
            this.PanelGraficoUMTS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.PanelGraficoUMTS.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.PanelGraficoUMTS.Controls.Add(this.lbTitoloBanda2100MHz);
            this.PanelGraficoUMTS.Controls.Add(this.lbPowerBandwidth2100MHz);
            this.PanelGraficoUMTS.Controls.Add(this.PanelBackLegendaUMTS);
            this.PanelGraficoUMTS.Controls.Add(this.PanelLegendaUMTS);
            this.PanelGraficoUMTS.Location = new System.Drawing.Point(0, 367);
            this.PanelGraficoUMTS.Name = "PanelGraficoUMTS";
            this.PanelGraficoUMTS.Size = new System.Drawing.Size(1184, 367);
            this.PanelGraficoUMTS.TabIndex = 1;
            this.PanelGraficoUMTS.SizeChanged += new System.EventHandler(this.PanelGraficoUMTS_SizeChanged);
            this.PanelGraficoUMTS.EnabledChanged += new System.EventHandler(this.PanelGraficoUMTS_EnabledChanged);
            this.PanelGraficoUMTS.Paint += new System.Windows.Forms.PaintEventHandler(this.PanelGraficoUMTS_Paint);
            this.PanelGraficoUMTS.DoubleClick += new System.EventHandler(this.PanelGraficoUMTS_DoubleClick);
            this.PanelGraficoUMTS.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PanelGraficoUMTS_MouseMove);
            // 
            // lbTitoloBanda2100MHz
            // 
            this.lbTitoloBanda2100MHz.BackColor = System.Drawing.Color.Transparent;
            this.lbTitoloBanda2100MHz.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbTitoloBanda2100MHz.Location = new System.Drawing.Point(492, 4);
            this.lbTitoloBanda2100MHz.Name = "lbTitoloBanda2100MHz";
            this.lbTitoloBanda2100MHz.Size = new System.Drawing.Size(200, 32);
            this.lbTitoloBanda2100MHz.Text = "Banda 2100MHz";
            this.lbTitoloBanda2100MHz.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbPowerBandwidth2100MHz
            // 
            this.lbPowerBandwidth2100MHz.AutoSize = true;
            this.lbPowerBandwidth2100MHz.BackColor = System.Drawing.Color.Transparent;
            this.lbPowerBandwidth2100MHz.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPowerBandwidth2100MHz.ForeColor = System.Drawing.Color.DimGray;
            this.lbPowerBandwidth2100MHz.Location = new System.Drawing.Point(760, 12);
            this.lbPowerBandwidth2100MHz.Name = "lbPowerBandwidth2100MHz";
            this.lbPowerBandwidth2100MHz.Text = "(Bandwidth Power: 0 dBm)";
            this.lbPowerBandwidth2100MHz.Visible = false;
            // 
            // PanelBackLegendaUMTS
            // 
            this.PanelBackLegendaUMTS.BackColor = System.Drawing.Color.Transparent;
            this.PanelBackLegendaUMTS.Location = new System.Drawing.Point(442, 52);
            this.PanelBackLegendaUMTS.Name = "PanelBackLegendaUMTS";
            this.PanelBackLegendaUMTS.Size = new System.Drawing.Size(300, 29);
            // 
            // PanelLegendaUMTS
            // 
            this.PanelLegendaUMTS.BackColor = System.Drawing.Color.Transparent;
            this.PanelLegendaUMTS.Controls.Add(this.pictureBox1);
            this.PanelLegendaUMTS.Controls.Add(this.label9);
            this.PanelLegendaUMTS.Controls.Add(this.pictureBox2);
            this.PanelLegendaUMTS.Controls.Add(this.label8);
            this.PanelLegendaUMTS.Controls.Add(this.pictureBox4);
            this.PanelLegendaUMTS.Controls.Add(this.label6);
            this.PanelLegendaUMTS.Controls.Add(this.pictureBox3);
            this.PanelLegendaUMTS.Controls.Add(this.label7);
            this.PanelLegendaUMTS.Location = new System.Drawing.Point(100, 8);
            this.PanelLegendaUMTS.Name = "PanelLegendaUMTS";
            this.PanelLegendaUMTS.Size = new System.Drawing.Size(340, 24);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Location = new System.Drawing.Point(0, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 20);
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            this.pictureBox1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseClick);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label9.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(22, 4);
            this.label9.Name = "label9";
            this.label9.Text = "TIM";
            this.label9.Click += new System.EventHandler(this.label9_Click);
            this.label9.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label9_MouseClick);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox2.Location = new System.Drawing.Point(85, 2);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(20, 20);
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox2_Paint);
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            this.pictureBox2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox2_MouseClick);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label8.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(107, 4);
            this.label8.Name = "label8";
            this.label8.Text = "Vodafone";
            this.label8.Click += new System.EventHandler(this.label8_Click);
            this.label8.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label8_MouseClick);
            // 
            // pictureBox4
            // 
            this.pictureBox4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox4.Location = new System.Drawing.Point(170, 2);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(20, 20);
            this.pictureBox4.TabStop = false;
            this.pictureBox4.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox4_Paint);
            this.pictureBox4.Click += new System.EventHandler(this.pictureBox4_Click);
            this.pictureBox4.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox4_MouseClick);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label6.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(192, 4);
            this.label6.Name = "label6";
            this.label6.Text = "WIND";
            this.label6.Click += new System.EventHandler(this.label6_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox3.Location = new System.Drawing.Point(255, 2);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(20, 20);
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox3_Paint);
            this.pictureBox3.Click += new System.EventHandler(this.pictureBox3_Click);
            this.pictureBox3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox3_MouseClick);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label7.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(277, 4);
            this.label7.Name = "label7";
            this.label7.Text = "TRE";
            this.label7.Click += new System.EventHandler(this.label7_Click);
            this.label7.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label7_MouseClick);
            // 
            // PicBocCircularProgress
            // 
            this.PicBocCircularProgress.BackColor = System.Drawing.Color.White;
            this.PicBocCircularProgress.Location = new System.Drawing.Point(496, 85);
            this.PicBocCircularProgress.Name = "PicBocCircularProgress";
            this.PicBocCircularProgress.Size = new System.Drawing.Size(192, 196);
            this.PicBocCircularProgress.TabStop = false;
            this.PicBocCircularProgress.Visible = false;
            this.PicBocCircularProgress.Click += new System.EventHandler(this.PicBocCircularProgress_Click);
            this.PicBocCircularProgress.Paint += new System.Windows.Forms.PaintEventHandler(this.PicBocCircularProgress_Paint);
            this.PicBocCircularProgress.VisibleChanged += new System.EventHandler(this.PicBocCircularProgress_VisibleChanged);
            // 
            // lbTitoloGrafico
            // 
            this.lbTitoloGrafico.AutoSize = true;
            this.lbTitoloGrafico.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTitoloGrafico.Name = "lbTitoloGrafico";
            this.lbTitoloGrafico.Text = "lbTitolo";
            this.lbTitoloGrafico.Visible = false;
            // 
            // lbdBm
            // 
            this.lbdBm.AutoSize = true;
            this.lbdBm.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbdBm.Name = "lbdBm";
            this.lbdBm.Text = "dBm";
            this.lbdBm.Visible = false;
            // 
            // lbEtichetta
            // 
            this.lbEtichetta.AutoSize = true;
            this.lbEtichetta.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbEtichetta.Name = "lbEtichetta";
            this.lbEtichetta.Text = "lbEtichetta";
            this.lbEtichetta.Visible = false;
            // 
            // lbCanale
            // 
            this.lbCanale.AutoSize = true;
            this.lbCanale.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCanale.Name = "lbCanale";
            this.lbCanale.Text = "lbCanale";
            this.lbCanale.Visible = false;
            // 
            // lbPotenza
            // 
            this.lbPotenza.AutoSize = true;
            this.lbPotenza.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPotenza.Name = "lbPotenza";
            this.lbPotenza.Text = "lbPotenza";
            this.lbPotenza.Visible = false;
            // 
            // lbGSMUMTS
            // 
            this.lbGSMUMTS.AutoSize = true;
            this.lbGSMUMTS.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbGSMUMTS.Name = "lbGSMUMTS";
            this.lbGSMUMTS.Text = "lbGSMUMTS";
            this.lbGSMUMTS.Visible = false;
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Name = "button1";
            this.button1.Text = "button1";
            this.button1.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 100;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // frmDispositivo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1184, 761);
            this.Controls.Add(this.PanelBackGrafici);
            this.Controls.Add(this.PanelBackToolbar);
            this.Name = "frmDispositivo";
            this.Text = "Dispositivo";
            this.Load += new System.EventHandler(this.frmDispositivo_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDispositivo_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDispositivo_FormClosed);
            this.Shown += new System.EventHandler(this.frmDispositivo_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicBocCircularProgress)).EndInit();
            this.PanelBackToolbar.ResumeLayout(false);
            this.PanelBackToolbar.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.PanelBackGrafici.ResumeLayout(false);
            this.PanelBackGrafici.PerformLayout();
            this.PanelGraficoGSM.ResumeLayout(false);
            this.PanelGraficoGSM.PerformLayout();
            this.PanelGraficoUMTS.ResumeLayout(false);
            this.PanelGraficoUMTS.PerformLayout();
            this.PanelLegendaGSM.ResumeLayout(false);
            this.PanelLegendaGSM.PerformLayout();
            this.PanelLegendaUMTS.ResumeLayout(false);
            this.PanelLegendaUMTS.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
