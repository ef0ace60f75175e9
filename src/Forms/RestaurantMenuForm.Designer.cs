namespace Point_of_sale
{
    partial class RestaurantMenuForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Button btnLogout;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.FlowLayoutPanel pnlFoodItems;
        private System.Windows.Forms.Panel panelCategories;
        private System.Windows.Forms.Button btnAll;
        private System.Windows.Forms.Panel panelOrderSummary;
        private System.Windows.Forms.Label lblTable;
        private System.Windows.Forms.ComboBox cmbTable;
        private System.Windows.Forms.Panel panelOrderItems;
        private System.Windows.Forms.DataGridView dgvOrder;
        private System.Windows.Forms.Panel panelOrderTotals;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Label lblTax;
        private System.Windows.Forms.Label lblDiscount;
        private System.Windows.Forms.Label lblSubtotal;
        private System.Windows.Forms.Panel panelOrderActions;
        private System.Windows.Forms.Button btnPayCard;
        private System.Windows.Forms.Button btnPayCash;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnOpenDrawer;
        private System.Windows.Forms.Button btnRefund;
        private System.Windows.Forms.Label lblOrderTitle;
        private System.Windows.Forms.PictureBox pictureBoxBrand;
        private System.Windows.Forms.Label lblHelpHint;
        private System.Windows.Forms.Button btnPayMobile;
        private System.Windows.Forms.Button btnBackToCategories;
        private System.Windows.Forms.Label lblCurrentCategory;
        private System.Windows.Forms.Button btnHoldSale;
        private System.Windows.Forms.Button btnSaveSale;
        private System.Windows.Forms.Button btnLoadHeld;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RestaurantMenuForm));
            this.panelHeader = new System.Windows.Forms.Panel();
            this.btnLogout = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pictureBoxBrand = new System.Windows.Forms.PictureBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pnlFoodItems = new System.Windows.Forms.FlowLayoutPanel();
            this.panelCategories = new System.Windows.Forms.Panel();
            this.btnAll = new System.Windows.Forms.Button();
            this.btnBackToCategories = new System.Windows.Forms.Button();
            this.lblCurrentCategory = new System.Windows.Forms.Label();
            this.btnHoldSale = new System.Windows.Forms.Button();
            this.btnSaveSale = new System.Windows.Forms.Button();
            this.btnLoadHeld = new System.Windows.Forms.Button();
            this.txtQuantity = new System.Windows.Forms.TextBox();
            this.lblQty = new System.Windows.Forms.Label();
            this.panelOrderSummary = new System.Windows.Forms.Panel();
            this.panelOrderItems = new System.Windows.Forms.Panel();
            this.dgvOrder = new System.Windows.Forms.DataGridView();
            this.panelOrderTotals = new System.Windows.Forms.Panel();
            this.lblTotal = new System.Windows.Forms.Label();
            this.lblTax = new System.Windows.Forms.Label();
            this.lblSubtotal = new System.Windows.Forms.Label();
            this.lblDiscount = new System.Windows.Forms.Label();
            this.panelOrderActions = new System.Windows.Forms.Panel();
            this.btnPayCard = new System.Windows.Forms.Button();
            this.btnPayCash = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.cmbTable = new System.Windows.Forms.ComboBox();
            this.lblTable = new System.Windows.Forms.Label();
            this.lblOrderTitle = new System.Windows.Forms.Label();
            this.btnOpenDrawer = new System.Windows.Forms.Button();
            this.btnRefund = new System.Windows.Forms.Button();
            this.lblHelpHint = new System.Windows.Forms.Label();
            this.btnPayMobile = new System.Windows.Forms.Button();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBrand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelCategories.SuspendLayout();
            this.panelOrderSummary.SuspendLayout();
            this.panelOrderItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrder)).BeginInit();
            this.panelOrderTotals.SuspendLayout();
            this.panelOrderActions.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.BackColor = System.Drawing.Color.FromArgb(34, 49, 63);
            this.panelHeader.Controls.Add(this.btnOpenDrawer);
            this.panelHeader.Controls.Add(this.lblHelpHint);
            this.panelHeader.Controls.Add(this.btnLogout);
            this.panelHeader.Controls.Add(this.lblTitle);
            this.panelHeader.Controls.Add(this.pictureBoxBrand);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(1200, 60);
            this.panelHeader.TabIndex = 0;
            // 
            // btnLogout
            // 
            this.btnLogout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLogout.BackColor = System.Drawing.Color.FromArgb(231, 76, 60);
            this.btnLogout.FlatAppearance.BorderSize = 0;
            this.btnLogout.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLogout.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLogout.ForeColor = System.Drawing.Color.White;
            this.btnLogout.Location = new System.Drawing.Point(1088, 12);
            this.btnLogout.Name = "btnLogout";
            this.btnLogout.Size = new System.Drawing.Size(100, 36);
            this.btnLogout.TabIndex = 2;
            this.btnLogout.Text = "LOGOUT";
            this.btnLogout.UseVisualStyleBackColor = false;
            this.btnLogout.Click += new System.EventHandler(this.btnLogout_Click);
            // 
            // btnOpenDrawer
            // 
            this.btnOpenDrawer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenDrawer.BackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnOpenDrawer.FlatAppearance.BorderSize = 0;
            this.btnOpenDrawer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpenDrawer.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnOpenDrawer.ForeColor = System.Drawing.Color.White;
            this.btnOpenDrawer.Location = new System.Drawing.Point(970, 12);
            this.btnOpenDrawer.Name = "btnOpenDrawer";
            this.btnOpenDrawer.Size = new System.Drawing.Size(110, 36);
            this.btnOpenDrawer.TabIndex = 5;
            this.btnOpenDrawer.Text = "DRAWER (F9)";
            this.btnOpenDrawer.UseVisualStyleBackColor = false;
            this.btnOpenDrawer.Click += new System.EventHandler(this.btnOpenDrawer_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(60, 14);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(171, 32);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "DORVADEX POS";
            // 
            // pictureBoxBrand
            // 
            this.pictureBoxBrand.Location = new System.Drawing.Point(12, 12);
            this.pictureBoxBrand.Name = "pictureBoxBrand";
            this.pictureBoxBrand.Size = new System.Drawing.Size(36, 36);
            this.pictureBoxBrand.TabIndex = 3;
            this.pictureBoxBrand.TabStop = false;
            // 
            // lblHelpHint
            // 
            this.lblHelpHint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHelpHint.AutoSize = true;
            this.lblHelpHint.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblHelpHint.ForeColor = System.Drawing.Color.FromArgb(236, 240, 241);
            this.lblHelpHint.Location = new System.Drawing.Point(860, 22);
            this.lblHelpHint.Name = "lblHelpHint";
            this.lblHelpHint.Size = new System.Drawing.Size(100, 19);
            this.lblHelpHint.TabIndex = 4;
            this.lblHelpHint.Text = "⌨\uFE0F F1 for Help";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 60);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.pnlFoodItems);
            this.splitContainer1.Panel1.Controls.Add(this.panelCategories);
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.White;
            this.splitContainer1.Panel2.Controls.Add(this.panelOrderSummary);
            this.splitContainer1.Size = new System.Drawing.Size(1200, 660);
            this.splitContainer1.SplitterDistance = 800;
            this.splitContainer1.TabIndex = 1;
            // 
            // pnlFoodItems
            // 
            this.pnlFoodItems.AutoScroll = true;
            this.pnlFoodItems.BackColor = System.Drawing.Color.FromArgb(236, 240, 241);
            this.pnlFoodItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFoodItems.Location = new System.Drawing.Point(0, 50);
            this.pnlFoodItems.Name = "pnlFoodItems";
            this.pnlFoodItems.Padding = new System.Windows.Forms.Padding(10);
            this.pnlFoodItems.Size = new System.Drawing.Size(800, 610);
            this.pnlFoodItems.TabIndex = 1;
            // 
            // panelCategories
            // 
            this.panelCategories.BackColor = System.Drawing.Color.White;
            this.panelCategories.Controls.Add(this.lblCurrentCategory);
            this.panelCategories.Controls.Add(this.btnBackToCategories);
            this.panelCategories.Controls.Add(this.btnAll);
            this.panelCategories.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCategories.Location = new System.Drawing.Point(0, 0);
            this.panelCategories.Name = "panelCategories";
            this.panelCategories.Size = new System.Drawing.Size(800, 50);
            this.panelCategories.TabIndex = 0;
            // 
            // btnBackToCategories
            // 
            this.btnBackToCategories.BackColor = System.Drawing.Color.FromArgb(231, 76, 60);
            this.btnBackToCategories.FlatAppearance.BorderSize = 0;
            this.btnBackToCategories.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBackToCategories.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.btnBackToCategories.ForeColor = System.Drawing.Color.White;
            this.btnBackToCategories.Location = new System.Drawing.Point(0, 0);
            this.btnBackToCategories.Name = "btnBackToCategories";
            this.btnBackToCategories.Size = new System.Drawing.Size(120, 50);
            this.btnBackToCategories.TabIndex = 3;
            this.btnBackToCategories.Text = "⬅\uFE0F BACK";
            this.btnBackToCategories.UseVisualStyleBackColor = false;
            this.btnBackToCategories.Visible = false;
            this.btnBackToCategories.Click += new System.EventHandler(this.btnBackToCategories_Click);
            // 
            // lblCurrentCategory
            // 
            this.lblCurrentCategory.AutoSize = true;
            this.lblCurrentCategory.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblCurrentCategory.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.lblCurrentCategory.Location = new System.Drawing.Point(130, 15);
            this.lblCurrentCategory.Name = "lblCurrentCategory";
            this.lblCurrentCategory.Size = new System.Drawing.Size(149, 21);
            this.lblCurrentCategory.TabIndex = 4;
            this.lblCurrentCategory.Text = "Select a Category";
            this.lblCurrentCategory.Visible = false;
            // 
            // btnAll
            // 
            this.btnAll.BackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnAll.FlatAppearance.BorderSize = 0;
            this.btnAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAll.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.btnAll.ForeColor = System.Drawing.Color.White;
            this.btnAll.Location = new System.Drawing.Point(0, 0);
            this.btnAll.Name = "btnAll";
            this.btnAll.Size = new System.Drawing.Size(90, 50);
            this.btnAll.TabIndex = 0;
            this.btnAll.Text = "ALL";
            this.btnAll.UseVisualStyleBackColor = false;
            this.btnAll.Click += new System.EventHandler(this.btnAll_Click);
            // 
            // panelOrderSummary
            // 
            this.panelOrderSummary.Controls.Add(this.panelOrderItems);
            this.panelOrderSummary.Controls.Add(this.panelOrderTotals);
            this.panelOrderSummary.Controls.Add(this.panelOrderActions);
            this.panelOrderSummary.Controls.Add(this.cmbTable);
            this.panelOrderSummary.Controls.Add(this.lblTable);
            this.panelOrderSummary.Controls.Add(this.lblOrderTitle);
            this.panelOrderSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOrderSummary.Location = new System.Drawing.Point(0, 0);
            this.panelOrderSummary.Name = "panelOrderSummary";
            this.panelOrderSummary.Padding = new System.Windows.Forms.Padding(10);
            this.panelOrderSummary.Size = new System.Drawing.Size(396, 660);
            this.panelOrderSummary.TabIndex = 0;
            // 
            // panelOrderItems
            // 
            this.panelOrderItems.Controls.Add(this.dgvOrder);
            this.panelOrderItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOrderItems.Location = new System.Drawing.Point(10, 80);
            this.panelOrderItems.Name = "panelOrderItems";
            this.panelOrderItems.Size = new System.Drawing.Size(376, 380);
            this.panelOrderItems.TabIndex = 5;
            // 
            // dgvOrder
            // 
            this.dgvOrder.AllowUserToAddRows = false;
            this.dgvOrder.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvOrder.BackgroundColor = System.Drawing.Color.White;
            this.dgvOrder.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvOrder.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvOrder.Location = new System.Drawing.Point(0, 0);
            this.dgvOrder.Name = "dgvOrder";
            this.dgvOrder.ReadOnly = true;
            this.dgvOrder.RowHeadersVisible = false;
            this.dgvOrder.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrder.Size = new System.Drawing.Size(376, 380);
            this.dgvOrder.TabIndex = 0;
            this.dgvOrder.AutoGenerateColumns = false;
            System.Windows.Forms.DataGridViewTextBoxColumn colItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colItem.DataPropertyName = "ProductName";
            colItem.HeaderText = "Item";
            colItem.Name = "colItem";
            colItem.ReadOnly = true;
            this.dgvOrder.Columns.Add(colItem);
            System.Windows.Forms.DataGridViewTextBoxColumn colQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colQty.DataPropertyName = "Quantity";
            colQty.HeaderText = "Qty";
            colQty.Name = "colQty";
            colQty.ReadOnly = true;
            colQty.Width = 50;
            this.dgvOrder.Columns.Add(colQty);
            System.Windows.Forms.DataGridViewTextBoxColumn colPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colPrice.DataPropertyName = "UnitPrice";
            colPrice.HeaderText = "Price";
            colPrice.Name = "colPrice";
            colPrice.ReadOnly = true;
            colPrice.DefaultCellStyle.Format = "N2";
            this.dgvOrder.Columns.Add(colPrice);
            System.Windows.Forms.DataGridViewTextBoxColumn colTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colTotal.DataPropertyName = "TotalPrice";
            colTotal.HeaderText = "Total";
            colTotal.Name = "colTotal";
            colTotal.ReadOnly = true;
            colTotal.DefaultCellStyle.Format = "N2";
            this.dgvOrder.Columns.Add(colTotal);
            // 
            // panelOrderTotals
            // 
            this.panelOrderTotals.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelOrderTotals.Controls.Add(this.txtQuantity);
            this.panelOrderTotals.Controls.Add(this.lblQty);
            this.panelOrderTotals.Controls.Add(this.lblDiscount);
            this.panelOrderTotals.Controls.Add(this.lblTotal);
            this.panelOrderTotals.Controls.Add(this.lblTax);
            this.panelOrderTotals.Controls.Add(this.lblSubtotal);
            this.panelOrderTotals.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelOrderTotals.Location = new System.Drawing.Point(10, 400);
            this.panelOrderTotals.Name = "panelOrderTotals";
            this.panelOrderTotals.Size = new System.Drawing.Size(376, 120);
            this.panelOrderTotals.TabIndex = 4;
            // 
            // lblQty
            // 
            this.lblQty.AutoSize = true;
            this.lblQty.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblQty.Location = new System.Drawing.Point(5, 10);
            this.lblQty.Name = "lblQty";
            this.lblQty.Size = new System.Drawing.Size(30, 15);
            this.lblQty.TabIndex = 4;
            this.lblQty.Text = "Qty:";
            // 
            // txtQuantity
            // 
            this.txtQuantity.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtQuantity.Location = new System.Drawing.Point(5, 30);
            this.txtQuantity.Name = "txtQuantity";
            this.txtQuantity.Size = new System.Drawing.Size(50, 25);
            this.txtQuantity.TabIndex = 5;
            this.txtQuantity.Text = "1";
            this.txtQuantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblTotal
            // 
            this.lblTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotal.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            this.lblTotal.ForeColor = System.Drawing.Color.FromArgb(46, 204, 113);
            this.lblTotal.Location = new System.Drawing.Point(10, 80);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(356, 30);
            this.lblTotal.TabIndex = 2;
            this.lblTotal.Text = "K0.00";
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTax
            // 
            this.lblTax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTax.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblTax.ForeColor = System.Drawing.Color.Gray;
            this.lblTax.Location = new System.Drawing.Point(10, 45);
            this.lblTax.Name = "lblTax";
            this.lblTax.Size = new System.Drawing.Size(356, 20);
            this.lblTax.TabIndex = 1;
            this.lblTax.Text = "Tax (16%): K0.00";
            this.lblTax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSubtotal
            // 
            this.lblSubtotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSubtotal.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblSubtotal.Location = new System.Drawing.Point(10, 15);
            this.lblSubtotal.Name = "lblSubtotal";
            this.lblSubtotal.Size = new System.Drawing.Size(356, 20);
            this.lblSubtotal.TabIndex = 0;
            this.lblSubtotal.Text = "Subtotal: K0.00";
            this.lblSubtotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDiscount
            // 
            this.lblDiscount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDiscount.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblDiscount.ForeColor = System.Drawing.Color.FromArgb(46, 204, 113);
            this.lblDiscount.Location = new System.Drawing.Point(10, 35);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.Size = new System.Drawing.Size(356, 20);
            this.lblDiscount.TabIndex = 3;
            this.lblDiscount.Text = "Discount: K0.00";
            this.lblDiscount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDiscount.Visible = false;
            // 
            // panelOrderActions
            // 
            this.panelOrderActions.Controls.Add(this.btnLoadHeld);
            this.panelOrderActions.Controls.Add(this.btnSaveSale);
            this.panelOrderActions.Controls.Add(this.btnHoldSale);
            this.panelOrderActions.Controls.Add(this.btnPayMobile);
            this.panelOrderActions.Controls.Add(this.btnRefund);
            this.panelOrderActions.Controls.Add(this.btnPayCard);
            this.panelOrderActions.Controls.Add(this.btnPayCash);
            this.panelOrderActions.Controls.Add(this.btnClear);
            this.panelOrderActions.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelOrderActions.Location = new System.Drawing.Point(10, 520);
            this.panelOrderActions.Name = "panelOrderActions";
            this.panelOrderActions.Padding = new System.Windows.Forms.Padding(5);
            this.panelOrderActions.Size = new System.Drawing.Size(376, 130);
            this.panelOrderActions.TabIndex = 3;
            // 
            // btnPayMobile
            // 
            this.btnPayMobile.BackColor = System.Drawing.Color.FromArgb(155, 89, 182);
            this.btnPayMobile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPayMobile.FlatAppearance.BorderSize = 0;
            this.btnPayMobile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPayMobile.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btnPayMobile.ForeColor = System.Drawing.Color.White;
            this.btnPayMobile.Location = new System.Drawing.Point(175, 5);
            this.btnPayMobile.Name = "btnPayMobile";
            this.btnPayMobile.Size = new System.Drawing.Size(80, 60);
            this.btnPayMobile.TabIndex = 2;
            this.btnPayMobile.Text = "📱 Mobile (F12)";
            this.btnPayMobile.UseVisualStyleBackColor = false;
            this.btnPayMobile.Click += new System.EventHandler(this.btnPayMobile_Click);
            // 
            // btnRefund
            // 
            this.btnRefund.BackColor = System.Drawing.Color.FromArgb(231, 76, 60);
            this.btnRefund.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRefund.FlatAppearance.BorderSize = 0;
            this.btnRefund.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefund.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btnRefund.ForeColor = System.Drawing.Color.White;
            this.btnRefund.Location = new System.Drawing.Point(260, 5);
            this.btnRefund.Name = "btnRefund";
            this.btnRefund.Size = new System.Drawing.Size(80, 60);
            this.btnRefund.TabIndex = 3;
            this.btnRefund.Text = "🔙 Refund\r\n(F8)";
            this.btnRefund.UseVisualStyleBackColor = false;
            this.btnRefund.Click += new System.EventHandler(this.btnRefund_Click);
            // 
            // btnPayCard
            // 
            this.btnPayCard.BackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnPayCard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPayCard.FlatAppearance.BorderSize = 0;
            this.btnPayCard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPayCard.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btnPayCard.ForeColor = System.Drawing.Color.White;
            this.btnPayCard.Location = new System.Drawing.Point(90, 5);
            this.btnPayCard.Name = "btnPayCard";
            this.btnPayCard.Size = new System.Drawing.Size(80, 60);
            this.btnPayCard.TabIndex = 1;
            this.btnPayCard.Text = "💳 Card (F11)";
            this.btnPayCard.UseVisualStyleBackColor = false;
            this.btnPayCard.Click += new System.EventHandler(this.btnPayCard_Click);
            // 
            // btnPayCash
            // 
            this.btnPayCash.BackColor = System.Drawing.Color.FromArgb(46, 204, 113);
            this.btnPayCash.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPayCash.FlatAppearance.BorderSize = 0;
            this.btnPayCash.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPayCash.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btnPayCash.ForeColor = System.Drawing.Color.White;
            this.btnPayCash.Location = new System.Drawing.Point(5, 5);
            this.btnPayCash.Name = "btnPayCash";
            this.btnPayCash.Size = new System.Drawing.Size(80, 60);
            this.btnPayCash.TabIndex = 0;
            this.btnPayCash.Text = "💵 Cash (F10)";
            this.btnPayCash.UseVisualStyleBackColor = false;
            this.btnPayCash.Click += new System.EventHandler(this.btnPayCash_Click);
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.Color.FromArgb(149, 165, 166);
            this.btnClear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClear.FlatAppearance.BorderSize = 0;
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btnClear.ForeColor = System.Drawing.Color.White;
            this.btnClear.Location = new System.Drawing.Point(345, 5);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(80, 60);
            this.btnClear.TabIndex = 4;
            this.btnClear.Text = "🧹 Clear (F6)";
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnHoldSale
            // 
            this.btnHoldSale.BackColor = System.Drawing.Color.FromArgb(230, 126, 34);
            this.btnHoldSale.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHoldSale.FlatAppearance.BorderSize = 0;
            this.btnHoldSale.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHoldSale.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btnHoldSale.ForeColor = System.Drawing.Color.White;
            this.btnHoldSale.Location = new System.Drawing.Point(5, 70);
            this.btnHoldSale.Name = "btnHoldSale";
            this.btnHoldSale.Size = new System.Drawing.Size(80, 55);
            this.btnHoldSale.TabIndex = 5;
            this.btnHoldSale.Text = "⏸\uFE0F Hold\r\nSale";
            this.btnHoldSale.UseVisualStyleBackColor = false;
            this.btnHoldSale.Click += new System.EventHandler(this.btnHoldSale_Click);
            // 
            // btnSaveSale
            // 
            this.btnSaveSale.BackColor = System.Drawing.Color.FromArgb(46, 204, 113);
            this.btnSaveSale.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSaveSale.FlatAppearance.BorderSize = 0;
            this.btnSaveSale.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveSale.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btnSaveSale.ForeColor = System.Drawing.Color.White;
            this.btnSaveSale.Location = new System.Drawing.Point(90, 70);
            this.btnSaveSale.Name = "btnSaveSale";
            this.btnSaveSale.Size = new System.Drawing.Size(80, 55);
            this.btnSaveSale.TabIndex = 6;
            this.btnSaveSale.Text = "💾 Save\r\nQuote";
            this.btnSaveSale.UseVisualStyleBackColor = false;
            this.btnSaveSale.Click += new System.EventHandler(this.btnSaveSale_Click);
            // 
            // btnLoadHeld
            // 
            this.btnLoadHeld.BackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnLoadHeld.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLoadHeld.FlatAppearance.BorderSize = 0;
            this.btnLoadHeld.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLoadHeld.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btnLoadHeld.ForeColor = System.Drawing.Color.White;
            this.btnLoadHeld.Location = new System.Drawing.Point(175, 70);
            this.btnLoadHeld.Name = "btnLoadHeld";
            this.btnLoadHeld.Size = new System.Drawing.Size(80, 55);
            this.btnLoadHeld.TabIndex = 7;
            this.btnLoadHeld.Text = "📂 Recall\r\nHeld";
            this.btnLoadHeld.UseVisualStyleBackColor = false;
            this.btnLoadHeld.Click += new System.EventHandler(this.btnLoadHeld_Click);
            // 
            // cmbTable
            // 
            this.cmbTable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTable.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.cmbTable.FormattingEnabled = true;
            this.cmbTable.Items.AddRange(new object[] {
            "Table 1",
            "Table 2",
            "Table 3",
            "Table 4",
            "Table 5",
            "Table 6",
            "Table 7",
            "Table 8",
            "Table 9",
            "Table 10"});
            this.cmbTable.Location = new System.Drawing.Point(80, 46);
            this.cmbTable.Name = "cmbTable";
            this.cmbTable.Size = new System.Drawing.Size(306, 29);
            this.cmbTable.TabIndex = 2;
            // 
            // lblTable
            // 
            this.lblTable.AutoSize = true;
            this.lblTable.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblTable.Location = new System.Drawing.Point(10, 50);
            this.lblTable.Name = "lblTable";
            this.lblTable.Size = new System.Drawing.Size(53, 19);
            this.lblTable.TabIndex = 1;
            this.lblTable.Text = "Active:";
            // 
            // lblOrderTitle
            // 
            this.lblOrderTitle.AutoSize = true;
            this.lblOrderTitle.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.lblOrderTitle.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.lblOrderTitle.Location = new System.Drawing.Point(10, 10);
            this.lblOrderTitle.Name = "lblOrderTitle";
            this.lblOrderTitle.Size = new System.Drawing.Size(143, 25);
            this.lblOrderTitle.TabIndex = 0;
            this.lblOrderTitle.Text = "Current Order";
            // 
            // RestaurantMenuForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(248, 249, 250);
            this.ClientSize = new System.Drawing.Size(1200, 720);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panelHeader);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "RestaurantMenuForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DORVADEX POS - Restaurant";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panelCategories.ResumeLayout(false);
            this.panelOrderSummary.ResumeLayout(false);
            this.panelOrderSummary.PerformLayout();
            this.panelOrderItems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrder)).EndInit();
            this.panelOrderTotals.ResumeLayout(false);
            this.panelOrderTotals.PerformLayout();
            this.panelOrderActions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBrand)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
