namespace Point_of_sale
{
    partial class SalesManagementForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Panel panelDashboard;
        private System.Windows.Forms.GroupBox grpStats;
        private System.Windows.Forms.Label lblTotalProfit;
        private System.Windows.Forms.Label lblTotalTransactions;
        private System.Windows.Forms.Label lblMonthSales;
        private System.Windows.Forms.Label lblWeekSales;
        private System.Windows.Forms.Label lblTodaySales;
        private System.Windows.Forms.GroupBox grpPaymentBreakdown;
        private System.Windows.Forms.Label lblCardPercentage;
        private System.Windows.Forms.Label lblMobilePercentage;
        private System.Windows.Forms.Label lblCashPercentage;
        private System.Windows.Forms.Panel panelFilters;
        private System.Windows.Forms.GroupBox grpFilters;
        private System.Windows.Forms.ComboBox cmbPaymentMethod;
        private System.Windows.Forms.DateTimePicker dtpToDate;
        private System.Windows.Forms.DateTimePicker dtpFromDate;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Button btnViewDetails;
        private System.Windows.Forms.Panel panelData;
        private System.Windows.Forms.DataGridView dgvSales;
        private System.Windows.Forms.Panel panelFooter;
        private System.Windows.Forms.Button btnPrintReport;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblTotalRefunds;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.panelHeader = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.panelMain = new System.Windows.Forms.Panel();
            this.panelData = new System.Windows.Forms.Panel();
            this.dgvSales = new System.Windows.Forms.DataGridView();
            this.panelFilters = new System.Windows.Forms.Panel();
            this.btnViewDetails = new System.Windows.Forms.Button();
            this.grpFilters = new System.Windows.Forms.GroupBox();
            this.cmbPaymentMethod = new System.Windows.Forms.ComboBox();
            this.dtpToDate = new System.Windows.Forms.DateTimePicker();
            this.dtpFromDate = new System.Windows.Forms.DateTimePicker();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.panelDashboard = new System.Windows.Forms.Panel();
            this.grpPaymentBreakdown = new System.Windows.Forms.GroupBox();
            this.lblCardPercentage = new System.Windows.Forms.Label();
            this.lblMobilePercentage = new System.Windows.Forms.Label();
            this.lblCashPercentage = new System.Windows.Forms.Label();
            this.grpStats = new System.Windows.Forms.GroupBox();
            this.lblTotalTransactions = new System.Windows.Forms.Label();
            this.lblTotalProfit = new System.Windows.Forms.Label();
            this.lblMonthSales = new System.Windows.Forms.Label();
            this.lblWeekSales = new System.Windows.Forms.Label();
            this.lblTodaySales = new System.Windows.Forms.Label();
            this.lblTotalRefunds = new System.Windows.Forms.Label();
            this.panelFooter = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnPrintReport = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.panelHeader.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.panelData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSales)).BeginInit();
            this.panelFilters.SuspendLayout();
            this.grpFilters.SuspendLayout();
            this.panelDashboard.SuspendLayout();
            this.grpPaymentBreakdown.SuspendLayout();
            this.grpStats.SuspendLayout();
            this.panelFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.BackColor = System.Drawing.Color.FromArgb(41, 128, 185);
            this.panelHeader.Controls.Add(this.lblTitle);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(1400, 70);
            this.panelHeader.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(20, 20);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(270, 32);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "📈 Sales Management";
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.Color.FromArgb(248, 249, 250);
            this.panelMain.Controls.Add(this.panelData);
            this.panelMain.Controls.Add(this.panelFilters);
            this.panelMain.Controls.Add(this.panelDashboard);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 70);
            this.panelMain.Name = "panelMain";
            this.panelMain.Padding = new System.Windows.Forms.Padding(10);
            this.panelMain.Size = new System.Drawing.Size(1400, 610);
            this.panelMain.TabIndex = 1;
            // 
            // panelData
            // 
            this.panelData.BackColor = System.Drawing.Color.White;
            this.panelData.Controls.Add(this.dgvSales);
            this.panelData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelData.Location = new System.Drawing.Point(10, 210);
            this.panelData.Name = "panelData";
            this.panelData.Padding = new System.Windows.Forms.Padding(5);
            this.panelData.Size = new System.Drawing.Size(1380, 390);
            this.panelData.TabIndex = 2;
            // 
            // dgvSales
            // 
            this.dgvSales.AllowUserToAddRows = false;
            this.dgvSales.AllowUserToDeleteRows = false;
            this.dgvSales.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSales.BackgroundColor = System.Drawing.Color.White;
            this.dgvSales.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvSales.ColumnHeadersHeight = 35;
            this.dgvSales.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSales.EnableHeadersVisualStyles = false;
            this.dgvSales.Location = new System.Drawing.Point(5, 5);
            this.dgvSales.Name = "dgvSales";
            this.dgvSales.ReadOnly = true;
            this.dgvSales.RowHeadersVisible = false;
            this.dgvSales.RowTemplate.Height = 30;
            this.dgvSales.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSales.Size = new System.Drawing.Size(1370, 380);
            this.dgvSales.TabIndex = 0;

            // 
            // panelFilters
            // 
            this.panelFilters.BackColor = System.Drawing.Color.FromArgb(236, 240, 241);
            this.panelFilters.Controls.Add(this.btnViewDetails);
            this.panelFilters.Controls.Add(this.grpFilters);
            this.panelFilters.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFilters.Location = new System.Drawing.Point(10, 130);
            this.panelFilters.Name = "panelFilters";
            this.panelFilters.Padding = new System.Windows.Forms.Padding(10);
            this.panelFilters.Size = new System.Drawing.Size(1380, 80);
            this.panelFilters.TabIndex = 1;
            // 
            // btnViewDetails
            // 
            this.btnViewDetails.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnViewDetails.BackColor = System.Drawing.Color.FromArgb(230, 126, 34);
            this.btnViewDetails.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnViewDetails.FlatAppearance.BorderSize = 0;
            this.btnViewDetails.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnViewDetails.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.btnViewDetails.ForeColor = System.Drawing.Color.White;
            this.btnViewDetails.Location = new System.Drawing.Point(1230, 25);
            this.btnViewDetails.Name = "btnViewDetails";
            this.btnViewDetails.Size = new System.Drawing.Size(130, 40);
            this.btnViewDetails.TabIndex = 1;
            this.btnViewDetails.Text = "📋 View Details";
            this.btnViewDetails.UseVisualStyleBackColor = false;
            this.btnViewDetails.Click += new System.EventHandler(this.btnViewDetails_Click);
            // 
            // grpFilters
            // 
            this.grpFilters.Controls.Add(this.cmbPaymentMethod);
            this.grpFilters.Controls.Add(this.dtpToDate);
            this.grpFilters.Controls.Add(this.dtpFromDate);
            this.grpFilters.Controls.Add(this.txtSearch);
            this.grpFilters.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.grpFilters.Location = new System.Drawing.Point(10, 10);
            this.grpFilters.Name = "grpFilters";
            this.grpFilters.Size = new System.Drawing.Size(1200, 60);
            this.grpFilters.TabIndex = 0;
            this.grpFilters.TabStop = false;
            this.grpFilters.Text = "🔍 Filters & Search";
            // 
            // cmbPaymentMethod
            // 
            this.cmbPaymentMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPaymentMethod.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.cmbPaymentMethod.FormattingEnabled = true;
            this.cmbPaymentMethod.Items.AddRange(new object[] {
            "All Methods",
            "Cash",
            "Mobile Money",
            "Card"});
            this.cmbPaymentMethod.Location = new System.Drawing.Point(980, 25);
            this.cmbPaymentMethod.Name = "cmbPaymentMethod";
            this.cmbPaymentMethod.Size = new System.Drawing.Size(200, 25);
            this.cmbPaymentMethod.TabIndex = 3;
            this.cmbPaymentMethod.SelectedIndexChanged += new System.EventHandler(this.cmbPaymentMethod_SelectedIndexChanged);
            // 
            // dtpToDate
            // 
            this.dtpToDate.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.dtpToDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpToDate.Location = new System.Drawing.Point(800, 25);
            this.dtpToDate.Name = "dtpToDate";
            this.dtpToDate.Size = new System.Drawing.Size(160, 25);
            this.dtpToDate.TabIndex = 2;
            this.dtpToDate.ValueChanged += new System.EventHandler(this.dtpToDate_ValueChanged);
            // 
            // dtpFromDate
            // 
            this.dtpFromDate.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.dtpFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFromDate.Location = new System.Drawing.Point(620, 25);
            this.dtpFromDate.Name = "dtpFromDate";
            this.dtpFromDate.Size = new System.Drawing.Size(160, 25);
            this.dtpFromDate.TabIndex = 1;
            this.dtpFromDate.ValueChanged += new System.EventHandler(this.dtpFromDate_ValueChanged);
            // 
            // txtSearch
            // 
            this.txtSearch.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtSearch.Location = new System.Drawing.Point(20, 25);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.SetPlaceholder("Search by receipt # or cashier...");
            this.txtSearch.Size = new System.Drawing.Size(580, 25);
            this.txtSearch.TabIndex = 0;
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            // 
            // panelDashboard
            // 
            this.panelDashboard.BackColor = System.Drawing.Color.FromArgb(248, 249, 250);
            this.panelDashboard.Controls.Add(this.grpPaymentBreakdown);
            this.panelDashboard.Controls.Add(this.grpStats);
            this.panelDashboard.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDashboard.Location = new System.Drawing.Point(10, 10);
            this.panelDashboard.Name = "panelDashboard";
            this.panelDashboard.Size = new System.Drawing.Size(1380, 120);
            this.panelDashboard.TabIndex = 0;
            // 
            // grpPaymentBreakdown
            // 
            this.grpPaymentBreakdown.Controls.Add(this.lblCardPercentage);
            this.grpPaymentBreakdown.Controls.Add(this.lblMobilePercentage);
            this.grpPaymentBreakdown.Controls.Add(this.lblCashPercentage);
            this.grpPaymentBreakdown.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.grpPaymentBreakdown.Location = new System.Drawing.Point(710, 10);
            this.grpPaymentBreakdown.Name = "grpPaymentBreakdown";
            this.grpPaymentBreakdown.Size = new System.Drawing.Size(660, 100);
            this.grpPaymentBreakdown.TabIndex = 1;
            this.grpPaymentBreakdown.TabStop = false;
            this.grpPaymentBreakdown.Text = "💳 Payment Methods";
            // 
            // lblCardPercentage
            // 
            this.lblCardPercentage.AutoSize = true;
            this.lblCardPercentage.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblCardPercentage.ForeColor = System.Drawing.Color.FromArgb(155, 89, 182);
            this.lblCardPercentage.Location = new System.Drawing.Point(440, 50);
            this.lblCardPercentage.Name = "lblCardPercentage";
            this.lblCardPercentage.Size = new System.Drawing.Size(140, 21);
            this.lblCardPercentage.TabIndex = 2;
            this.lblCardPercentage.Text = "Card: ZMW 0 (0%)";
            // 
            // lblMobilePercentage
            // 
            this.lblMobilePercentage.AutoSize = true;
            this.lblMobilePercentage.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblMobilePercentage.ForeColor = System.Drawing.Color.FromArgb(46, 204, 113);
            this.lblMobilePercentage.Location = new System.Drawing.Point(220, 50);
            this.lblMobilePercentage.Name = "lblMobilePercentage";
            this.lblMobilePercentage.Size = new System.Drawing.Size(160, 21);
            this.lblMobilePercentage.TabIndex = 1;
            this.lblMobilePercentage.Text = "Mobile: ZMW 0 (0%)";
            // 
            // lblCashPercentage
            // 
            this.lblCashPercentage.AutoSize = true;
            this.lblCashPercentage.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblCashPercentage.ForeColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.lblCashPercentage.Location = new System.Drawing.Point(20, 50);
            this.lblCashPercentage.Name = "lblCashPercentage";
            this.lblCashPercentage.Size = new System.Drawing.Size(140, 21);
            this.lblCashPercentage.TabIndex = 0;
            this.lblCashPercentage.Text = "Cash: ZMW 0 (0%)";
            // 
            // grpStats
            // 
            this.grpStats.Controls.Add(this.lblTotalProfit);
            this.grpStats.Controls.Add(this.lblTotalTransactions);
            this.grpStats.Controls.Add(this.lblMonthSales);
            this.grpStats.Controls.Add(this.lblWeekSales);
            this.grpStats.Controls.Add(this.lblTodaySales);
            this.grpStats.Controls.Add(this.lblTotalRefunds);
            this.grpStats.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.grpStats.Location = new System.Drawing.Point(10, 10);
            this.grpStats.Name = "grpStats";
            this.grpStats.Size = new System.Drawing.Size(690, 100);
            this.grpStats.TabIndex = 0;
            this.grpStats.TabStop = false;
            this.grpStats.Text = "💰 Sales Overview";
            // 
            // lblTotalTransactions
            // 
            this.lblTotalTransactions.AutoSize = true;
            this.lblTotalTransactions.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblTotalTransactions.ForeColor = System.Drawing.Color.FromArgb(41, 128, 185);
            this.lblTotalTransactions.Location = new System.Drawing.Point(20, 60);
            this.lblTotalTransactions.Name = "lblTotalTransactions";
            this.lblTotalTransactions.Size = new System.Drawing.Size(124, 21);
            this.lblTotalTransactions.TabIndex = 3;
            this.lblTotalTransactions.Text = "Transactions: 0";
            // 
            // lblTotalProfit
            // 
            this.lblTotalProfit.AutoSize = true;
            this.lblTotalProfit.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblTotalProfit.ForeColor = System.Drawing.Color.Green;
            this.lblTotalProfit.Location = new System.Drawing.Point(250, 60);
            this.lblTotalProfit.Name = "lblTotalProfit";
            this.lblTotalProfit.Size = new System.Drawing.Size(71, 21);
            this.lblTotalProfit.TabIndex = 4;
            this.lblTotalProfit.Text = "Profit: 0";
            // 
            // lblMonthSales
            // 
            this.lblMonthSales.AutoSize = true;
            this.lblMonthSales.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblMonthSales.ForeColor = System.Drawing.Color.FromArgb(46, 204, 113);
            this.lblMonthSales.Location = new System.Drawing.Point(480, 25);
            this.lblMonthSales.Name = "lblMonthSales";
            this.lblMonthSales.Size = new System.Drawing.Size(113, 21);
            this.lblMonthSales.TabIndex = 2;
            this.lblMonthSales.Text = "This Month: 0";
            // 
            // lblWeekSales
            // 
            this.lblWeekSales.AutoSize = true;
            this.lblWeekSales.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblWeekSales.ForeColor = System.Drawing.Color.FromArgb(241, 196, 15);
            this.lblWeekSales.Location = new System.Drawing.Point(250, 25);
            this.lblWeekSales.Name = "lblWeekSales";
            this.lblWeekSales.Size = new System.Drawing.Size(106, 21);
            this.lblWeekSales.TabIndex = 1;
            this.lblWeekSales.Text = "This Week: 0";
            // 
            // lblTodaySales
            // 
            this.lblTodaySales.AutoSize = true;
            this.lblTodaySales.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblTodaySales.ForeColor = System.Drawing.Color.FromArgb(231, 76, 60);
            this.lblTodaySales.Location = new System.Drawing.Point(20, 25);
            this.lblTodaySales.Name = "lblTodaySales";
            this.lblTodaySales.Size = new System.Drawing.Size(73, 21);
            this.lblTodaySales.TabIndex = 0;
            this.lblTodaySales.Text = "Today: 0";
            // 
            // lblTotalRefunds
            // 
            this.lblTotalRefunds.AutoSize = true;
            this.lblTotalRefunds.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblTotalRefunds.ForeColor = System.Drawing.Color.FromArgb(192, 57, 43);
            this.lblTotalRefunds.Location = new System.Drawing.Point(480, 60);
            this.lblTotalRefunds.Name = "lblTotalRefunds";
            this.lblTotalRefunds.Size = new System.Drawing.Size(127, 21);
            this.lblTotalRefunds.TabIndex = 5;
            this.lblTotalRefunds.Text = "Refunds: ZMW 0";
            // 
            // panelFooter
            // 
            this.panelFooter.BackColor = System.Drawing.Color.FromArgb(52, 73, 94);
            this.panelFooter.Controls.Add(this.btnClose);
            this.panelFooter.Controls.Add(this.btnPrintReport);
            this.panelFooter.Controls.Add(this.btnExport);
            this.panelFooter.Controls.Add(this.btnRefresh);
            this.panelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFooter.Location = new System.Drawing.Point(0, 680);
            this.panelFooter.Name = "panelFooter";
            this.panelFooter.Padding = new System.Windows.Forms.Padding(20, 15, 20, 15);
            this.panelFooter.Size = new System.Drawing.Size(1400, 70);
            this.panelFooter.TabIndex = 2;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(149, 165, 166);
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Location = new System.Drawing.Point(1240, 20);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(140, 40);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "❌ Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnPrintReport
            // 
            this.btnPrintReport.BackColor = System.Drawing.Color.FromArgb(155, 89, 182);
            this.btnPrintReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrintReport.FlatAppearance.BorderSize = 0;
            this.btnPrintReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrintReport.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.btnPrintReport.ForeColor = System.Drawing.Color.White;
            this.btnPrintReport.Location = new System.Drawing.Point(390, 20);
            this.btnPrintReport.Name = "btnPrintReport";
            this.btnPrintReport.Size = new System.Drawing.Size(160, 40);
            this.btnPrintReport.TabIndex = 2;
            this.btnPrintReport.Text = "🖨️ Print Report";
            this.btnPrintReport.UseVisualStyleBackColor = false;
            this.btnPrintReport.Click += new System.EventHandler(this.btnPrintReport_Click);
            // 
            // btnExport
            // 
            this.btnExport.BackColor = System.Drawing.Color.FromArgb(46, 204, 113);
            this.btnExport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExport.FlatAppearance.BorderSize = 0;
            this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExport.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.btnExport.ForeColor = System.Drawing.Color.White;
            this.btnExport.Location = new System.Drawing.Point(210, 20);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(160, 40);
            this.btnExport.TabIndex = 1;
            this.btnExport.Text = "📤 Export";
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.BackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRefresh.FlatAppearance.BorderSize = 0;
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefresh.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.btnRefresh.ForeColor = System.Drawing.Color.White;
            this.btnRefresh.Location = new System.Drawing.Point(30, 20);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(160, 40);
            this.btnRefresh.TabIndex = 0;
            this.btnRefresh.Text = "🔄 Refresh";
            this.btnRefresh.UseVisualStyleBackColor = false;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // SalesManagementForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(248, 249, 250);
            this.ClientSize = new System.Drawing.Size(1400, 750);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelFooter);
            this.Controls.Add(this.panelHeader);
            this.MinimumSize = new System.Drawing.Size(1200, 700);
            this.Name = "SalesManagementForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DORVADEX POS - Sales Management";
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.panelData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSales)).EndInit();
            this.panelFilters.ResumeLayout(false);
            this.grpFilters.ResumeLayout(false);
            this.grpFilters.PerformLayout();
            this.panelDashboard.ResumeLayout(false);
            this.grpPaymentBreakdown.ResumeLayout(false);
            this.grpPaymentBreakdown.PerformLayout();
            this.grpStats.ResumeLayout(false);
            this.grpStats.PerformLayout();
            this.panelFooter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
