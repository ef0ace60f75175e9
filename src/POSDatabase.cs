/*
 * Sets up and reads a SQLite point-of-sale database kept in a folder under the current user's
 * ApplicationData directory. InitializeDatabase creates the folder and file if they are absent and
 * opens one connection. On that connection it turns on WAL journaling and a busy timeout, runs
 * every CREATE TABLE IF NOT EXISTS helper, then calls CheckAndMigrateTables to add columns that
 * older database files lack. The creation helpers pass that shared open connection into
 * ExecuteNonQuery, which opens and disposes a connection of its own only when it is handed none.
 * The product, DataTable and setting methods each open a fresh pooled connection per call, and a
 * separate class draws a placeholder JPEG into the same folder.
 */
using System;
using System.Data.SQLite;
using System.IO;

namespace Point_of_sale
{
    /// <summary>
    /// Database initialization, schema migration and data access helper
    /// </summary>
    public static class DatabaseHelper
    {
        /// <summary>
        /// Recomputed on every read, so DbFile, ConnectionString and the image path in
        /// FoodImageGenerator all follow the current user's ApplicationData folder rather than a
        /// cached value.
        /// </summary>
        public static string DataDirectory => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DORVADEX_POS");
        public static string DbFile => Path.Combine(DataDirectory, "POSDatabase.db");
        public static string ConnectionString => $"Data Source={DbFile};Version=3;Pooling=True;Max Pool Size=100;Timeout=30;Journal Mode=WAL;";
        
        /// <summary>
        /// Initialize database and create tables if not exist
        /// </summary>
        public static void InitializeDatabase()
        {
            // Ensure data folder exists
            if (!Directory.Exists(DataDirectory))
            {
                // The folder must exist before CreateFile runs, because creating the database file
                // does not create missing parent directories.
                Directory.CreateDirectory(DataDirectory);
            }

            // Ensure database file exists
            if (!File.Exists(DbFile))
            {
                // CreateFile writes an empty file and would truncate an existing one. Guarding it
                // with File.Exists is what keeps an existing database's data intact on every
                // startup.
                SQLiteConnection.CreateFile(DbFile);
            }

             // Create tables
            using (var conn = GetConnection())
            {
                // One open connection serves every creation helper and the migration, so the whole
                // schema setup costs a single open.
                conn.Open();
                
                // Enable Write-Ahead Logging for better concurrency
                using (var cmd = new SQLiteCommand("PRAGMA journal_mode=WAL;", conn))
                {
                    // WAL mode is stored in the database file itself, so it persists for later
                    // connections. It lets readers keep reading while one writer commits.
                    cmd.ExecuteNonQuery();
                }

                // Set busy timeout to wait if DB is locked (30 seconds)
                using (var cmd = new SQLiteCommand("PRAGMA busy_timeout=30000;", conn))
                {
                    // busy_timeout is a per-connection setting in milliseconds, so 30000 waits up
                    // to 30 seconds for a lock. It affects only this setup connection, not the
                    // connections later returned by GetConnection.
                    cmd.ExecuteNonQuery();
                }

                // Each helper uses IF NOT EXISTS, so repeated startups leave existing tables and
                // rows alone. A table that already exists keeps its old column set even if the
                // statement here lists more columns, which is why CheckAndMigrateTables runs
                // afterwards.
                CreateUsersTable(conn);
                CreateSettingsTable(conn);
                CreateProductsTable(conn);
                CreateSalesTables(conn);
                CreateRefundTables(conn);
                CreateInventoryLogTable(conn);
                CreatePurchasesTables(conn);
                CreateShiftsTable(conn);
                CreateImportLogsTable(conn);
                CreatePromotionTables(conn);
                CreateLicenseHistoryTable(conn);
                CreateMenuCategoriesTable(conn);
                CreateHeldSalesTables(conn);
                CreateSavedSalesTables(conn);
                
                // Check for and migrate missing columns
                CheckAndMigrateTables(conn);
            }
        }

        #region Table Creation - Promotion

        /// <summary>
        /// Builds a promotion header plus condition and reward child tables keyed by PromotionId.
        /// ON DELETE CASCADE removes a promotion's conditions and rewards with it only on
        /// connections where SQLite foreign key enforcement is switched on, and this connection
        /// string does not request it.
        /// </summary>
        private static void CreatePromotionTables(SQLiteConnection conn)
        {
            // Promotions Table
            ExecuteNonQuery(@"
                CREATE TABLE IF NOT EXISTS Promotions (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    Name TEXT NOT NULL,
                    Type TEXT NOT NULL, -- Percentage, Fixed, BXGY, Combo
                    StartDate TEXT,
                    EndDate TEXT,
                    StartTime TEXT, -- HH:mm
                    EndTime TEXT,   -- HH:mm
                    Priority INTEGER DEFAULT 0,
                    IsActive INTEGER DEFAULT 1,
                    CanStack INTEGER DEFAULT 0,
                    StoreId INTEGER DEFAULT 1
                )", conn);

            // Promotion Conditions Table
            ExecuteNonQuery(@"
                CREATE TABLE IF NOT EXISTS PromotionConditions (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    PromotionId INTEGER NOT NULL,
                    ConditionType TEXT NOT NULL, -- Product, Category, Quantity, Total
                    Operator TEXT NOT NULL,      -- =, >, IN, BETWEEN
                    Value TEXT NOT NULL,
                    FOREIGN KEY(PromotionId) REFERENCES Promotions(Id) ON DELETE CASCADE
                )", conn);

            // Promotion Rewards Table
            ExecuteNonQuery(@"
                CREATE TABLE IF NOT EXISTS PromotionRewards (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    PromotionId INTEGER NOT NULL,
                    RewardType TEXT NOT NULL,  -- Percent, Amount, FreeItem
                    Value DECIMAL(10,2) NOT NULL,
                    AppliesTo TEXT NOT NULL,   -- Item, Category, Total
                    TargetId INTEGER,          -- ProductId, or the MenuCategories Id of a Category reward
                    FOREIGN KEY(PromotionId) REFERENCES Promotions(Id) ON DELETE CASCADE
                )", conn);
        }
        #endregion

        #region Table Creation - Sales


        /// <summary>
        /// SaleItems rows point at a Sales header through SaleId, and each line stores its own
        /// ProductName, UnitPrice and CostPrice next to ProductId. ReceiptNumber is UNIQUE, so
        /// inserting a repeated non-null receipt number fails with a constraint error, while SQLite
        /// still allows several NULL receipt numbers.
        /// </summary>
        private static void CreateSalesTables(SQLiteConnection conn)
        {
            // Sales Table (Header)
            ExecuteNonQuery(@"
                CREATE TABLE IF NOT EXISTS Sales (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    SaleDate TEXT NOT NULL,
                    TotalAmount DECIMAL(10,2) NOT NULL,
                    PaymentMethod TEXT,
                    CashierName TEXT,
                    ReceiptNumber TEXT UNIQUE,
                    CustomerType TEXT,
                    DiscountAmount DECIMAL(10,2) DEFAULT 0
                )", conn);

            // Sale Items Table (Details)
            ExecuteNonQuery(@"
                CREATE TABLE IF NOT EXISTS SaleItems (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    SaleId INTEGER NOT NULL,
                    ProductId INTEGER,
                    ProductName TEXT,
                    Quantity INTEGER NOT NULL,
                    UnitPrice DECIMAL(10,2) NOT NULL,
                    CostPrice DECIMAL(10,2) DEFAULT 0,
                    TotalPrice DECIMAL(10,2) NOT NULL,
                    Components TEXT,
                    FOREIGN KEY(SaleId) REFERENCES Sales(Id)
                )", conn);
        }

        #endregion

        #region Table Creation - Refunds


        /// <summary>
        /// A refund links to its sale by OriginalSaleId and keeps its own copy of the receipt
        /// number. Each RefundItems row carries RestoreToStock, which defaults to 1 when an insert
        /// omits it.
        /// </summary>
        private static void CreateRefundTables(SQLiteConnection conn)
        {
            // Refunds Table (Header)
            ExecuteNonQuery(@"
                CREATE TABLE IF NOT EXISTS Refunds (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    OriginalSaleId INTEGER NOT NULL,
                    OriginalReceiptNumber TEXT,
                    RefundDate TEXT NOT NULL,
                    RefundAmount DECIMAL(10,2) NOT NULL,
                    RefundMethod TEXT,
                    ProcessedBy TEXT,
                    Reason TEXT,
                    Notes TEXT,
                    FOREIGN KEY(OriginalSaleId) REFERENCES Sales(Id)
                )", conn);

            // Refund Items Table (Details)
            ExecuteNonQuery(@"
                CREATE TABLE IF NOT EXISTS RefundItems (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    RefundId INTEGER NOT NULL,
                    ProductId INTEGER,
                    ProductName TEXT,
                    Quantity INTEGER NOT NULL,
                    UnitPrice DECIMAL(10,2),
                    TotalRefund DECIMAL(10,2),
                    RestoreToStock INTEGER DEFAULT 1,
                    FOREIGN KEY(RefundId) REFERENCES Refunds(Id)
                )", conn);
        }
        #endregion

        #region Table Creation - MenuCategories


        private static void CreateMenuCategoriesTable(SQLiteConnection conn)
        {
            // Name is UNIQUE, so adding a category whose name already exists fails. Color falls
            // back to '#CCCCCC' when an insert omits it.
            ExecuteNonQuery(@"CREATE TABLE IF NOT EXISTS MenuCategories (
                            Id INTEGER PRIMARY KEY AUTOINCREMENT,
                            Name TEXT NOT NULL UNIQUE,
                            DisplayOrder INTEGER DEFAULT 0,
                            Color TEXT DEFAULT '#CCCCCC',
                            Icon TEXT,
                            IsActive INTEGER DEFAULT 1)", conn);
        }

        #endregion

        #region Table Creation - Held Sales

        /// <summary>
        /// HeldSaleItems mirrors the SaleItems line layout, including Components, and points at
        /// HeldSales through HeldSaleId. Its ON DELETE CASCADE depends on SQLite foreign key
        /// enforcement being on for the deleting connection.
        /// </summary>
        private static void CreateHeldSalesTables(SQLiteConnection conn)
        {
            // HeldSales Table
            ExecuteNonQuery(@"CREATE TABLE IF NOT EXISTS HeldSales (
                                Id INTEGER PRIMARY KEY AUTOINCREMENT,
                                HoldName TEXT,
                                CashierName TEXT,
                                CreatedAt TEXT NOT NULL,
                                TotalAmount DECIMAL(10,2),
                                TableNumber TEXT)", conn);

            // HeldSaleItems Table
            ExecuteNonQuery(@"CREATE TABLE IF NOT EXISTS HeldSaleItems (
                                Id INTEGER PRIMARY KEY AUTOINCREMENT,
                                HeldSaleId INTEGER NOT NULL,
                                ProductId INTEGER,
                                ProductName TEXT,
                                Quantity INTEGER NOT NULL,
                                UnitPrice DECIMAL(10,2),
                                TotalPrice DECIMAL(10,2),
                                Components TEXT,
                                FOREIGN KEY(HeldSaleId) REFERENCES HeldSales(Id) ON DELETE CASCADE)", conn);
        }

        #endregion

        #region Table Creation - Saved Sales (Quotations)

        /// <summary>
        /// QuotationNumber is UNIQUE, and Status starts as 'Pending' unless an insert sets it. The
        /// item table repeats the held-sale line layout, keyed by SavedSaleId.
        /// </summary>
        private static void CreateSavedSalesTables(SQLiteConnection conn)
        {
            // SavedSales Table
            ExecuteNonQuery(@"CREATE TABLE IF NOT EXISTS SavedSales (
                                Id INTEGER PRIMARY KEY AUTOINCREMENT,
                                QuotationNumber TEXT UNIQUE,
                                CustomerName TEXT,
                                CashierName TEXT,
                                CreatedAt TEXT NOT NULL,
                                ExpiresAt TEXT,
                                TotalAmount DECIMAL(10,2),
                                Status TEXT DEFAULT 'Pending',
                                Notes TEXT)", conn);

            // SavedSaleItems Table
            ExecuteNonQuery(@"CREATE TABLE IF NOT EXISTS SavedSaleItems (
                                Id INTEGER PRIMARY KEY AUTOINCREMENT,
                                SavedSaleId INTEGER NOT NULL,
                                ProductId INTEGER,
                                ProductName TEXT,
                                Quantity INTEGER NOT NULL,
                                UnitPrice DECIMAL(10,2),
                                TotalPrice DECIMAL(10,2),
                                Components TEXT,
                                FOREIGN KEY(SavedSaleId) REFERENCES SavedSales(Id) ON DELETE CASCADE)", conn);
        }

        #endregion

        #region Migration

        public static void CheckAndMigrateTables(SQLiteConnection conn)
        {
            try
            {
                // Check SaleItems for CostPrice
                bool hasCostPrice = false;
                using (var cmd = new SQLiteCommand("PRAGMA table_info(SaleItems)", conn))
                using (var reader = cmd.ExecuteReader())
                {
                    while(reader.Read())
                    {
                        var colName = reader["name"].ToString();
                        if (colName == "CostPrice") hasCostPrice = true;
                    }
                }

                if (!hasCostPrice)
                {
                    // ADD COLUMN with DEFAULT 0 gives every existing sale line a CostPrice of 0
                    // instead of NULL.
                    ExecuteNonQuery("ALTER TABLE SaleItems ADD COLUMN CostPrice DECIMAL(10,2) DEFAULT 0", conn);
                }

                // Check Products for Components
                bool hasComponents = false;
                using (var cmd = new SQLiteCommand("PRAGMA table_info(Products)", conn))
                using (var reader = cmd.ExecuteReader())
                {
                    while(reader.Read())
                    {
                         if (reader["name"].ToString() == "Components") { hasComponents = true; break; }
                    }
                }
                if (!hasComponents)
                {
                    // No default is given, so existing product rows get NULL in Components.
                    ExecuteNonQuery("ALTER TABLE Products ADD COLUMN Components TEXT", conn);
                }

                // Check RefundItems
                bool hasRefundCost = false;
                using (var cmd = new SQLiteCommand("PRAGMA table_info(RefundItems)", conn))
                using (var reader = cmd.ExecuteReader())
                {
                    while(reader.Read())
                    {
                         if (reader["name"].ToString() == "CostPrice") { hasRefundCost = true; break; }
                    }
                }
                if (!hasRefundCost)
                {
                    // Existing refund lines get CostPrice 0 through the column default.
                    ExecuteNonQuery("ALTER TABLE RefundItems ADD COLUMN CostPrice DECIMAL(10,2) DEFAULT 0", conn);
                }

                // Repeats the Components check across the three line-item tables. For SaleItems
                // and the held and saved item tables, the CREATE statements already include
                // Components, so new databases skip every ALTER here.
                string[] itemTables = { "SaleItems", "HeldSaleItems", "SavedSaleItems" };
                foreach (var table in itemTables)
                {
                    bool hasComp = false;
                    using (var cmd = new SQLiteCommand($"PRAGMA table_info({table})", conn))
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            if (reader["name"].ToString() == "Components") { hasComp = true; break; }
                        }
                    }
                    if (!hasComp)
                    {
                        ExecuteNonQuery($"ALTER TABLE {table} ADD COLUMN Components TEXT", conn);
                    }
                }

                // 1. Remove Duplicates
                ExecuteNonQuery(@"
                    DELETE FROM Settings 
                    WHERE rowid NOT IN (
                        SELECT MAX(rowid) 
                        FROM Settings 
                        GROUP BY SettingKey
                    )", conn);

                // 2. Add Unique Index to prevent future duplicates
                try 
                {
                    // The DELETE just before this keeps only the highest rowid for each
                    // SettingKey, so this unique index can be built. For example, key "Theme" at
                    // rowids 3 and 7 leaves only rowid 7. The empty catch lets the migration go on
                    // if building the index fails.
                    ExecuteNonQuery("CREATE UNIQUE INDEX IF NOT EXISTS idx_settings_key_unique ON Settings(SettingKey)", conn);
                }
                catch { }

                // 3. Check Sales Header for DiscountAmount
                bool hasDiscount = false;
                // DiscountAmount was added to the Sales header later; older files get it here with
                // DEFAULT 0, so past sales read as having no discount.
                using (var cmd = new SQLiteCommand("PRAGMA table_info(Sales)", conn))
                using (var reader = cmd.ExecuteReader())
                {
                    while(reader.Read())
                    {
                        if (reader["name"].ToString() == "DiscountAmount") { hasDiscount = true; break; }
                    }
                }
                if (!hasDiscount)
                {
                    ExecuteNonQuery("ALTER TABLE Sales ADD COLUMN DiscountAmount DECIMAL(10,2) DEFAULT 0", conn);
                }


                // 4. Update Business Type
                ExecuteNonQuery("UPDATE Settings SET SettingValue = 'Retail' WHERE SettingKey = 'BusinessType' AND SettingValue = 'Grocery'", conn);
            }
            catch (Exception)
            {
                // Migration errors are ignored so startup is not blocked
            }
        }

        #endregion
        
        #region Connection Management

        /// <summary>
        /// Returns a new, unopened connection. The caller must call Open and dispose it, and with
        /// pooling enabled, disposing hands the underlying handle back to the pool instead of
        /// closing the file.
        /// </summary>
        public static SQLiteConnection GetConnection()
        {
            return new SQLiteConnection(ConnectionString);
        }

        #endregion

        #region Table Creation - Users


        private static void CreateUsersTable(SQLiteConnection conn)
        {
            // Username is UNIQUE, so creating a second user with the same name fails. CreatedAt
            // defaults to SQLite's CURRENT_TIMESTAMP, which is UTC text in the form YYYY-MM-DD
            // HH:MM:SS.
            ExecuteNonQuery(@"
                CREATE TABLE IF NOT EXISTS Users (
                    UserId INTEGER PRIMARY KEY AUTOINCREMENT,
                    Username TEXT NOT NULL UNIQUE,
                    PasswordHash TEXT NOT NULL,
                    FullName TEXT,
                    Phone TEXT,
                    Role TEXT NOT NULL,
                    IsActive INTEGER NOT NULL DEFAULT 1,
                    CreatedAt TEXT NOT NULL DEFAULT CURRENT_TIMESTAMP,
                    LastLogin TEXT
                )", conn);
        }
        #endregion

        #region Table Creation - Settings


        private static void CreateSettingsTable(SQLiteConnection conn)
        {
            // SettingKey is the primary key, so each key holds one value. SettingValue is NOT
            // NULL, which is why GetSetting never sees a DBNull from an existing row.
            ExecuteNonQuery(@"
                CREATE TABLE IF NOT EXISTS Settings (
                    SettingKey TEXT PRIMARY KEY,
                    SettingValue TEXT NOT NULL
                )", conn);
        }

        #endregion

        #region Table Creation - Products

        private static void CreateProductsTable(SQLiteConnection conn)
        {
            // Barcode has no uniqueness constraint, so two products may share one. Stock is NOT
            // NULL with default 0, and Components is free text also written by AddProduct and
            // UpdateProduct.
            ExecuteNonQuery(@"
                CREATE TABLE IF NOT EXISTS Products (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    Name TEXT NOT NULL,
                    Barcode TEXT,
                    Price DECIMAL(10,2) NOT NULL,
                    CostPrice DECIMAL(10,2) DEFAULT 0,
                    TaxRate DECIMAL(5,2) DEFAULT 0,
                    Stock INTEGER NOT NULL DEFAULT 0,
                    Category TEXT,
                    Description TEXT,
                    ImageName TEXT,
                    Components TEXT,
                    CreatedAt TEXT NOT NULL DEFAULT CURRENT_TIMESTAMP
                )", conn);
        }

        #endregion

        #region Product Methods



        /// <summary>
        /// Add a new product to the database
        /// </summary>
        public static void AddProduct(Product product)
        {
            // Each call opens its own connection and runs a single INSERT with no explicit
            // transaction.
            using (var conn = GetConnection())
            {
                conn.Open();
                using (var cmd = new SQLiteCommand(@"INSERT INTO Products (Name, Barcode, Price, CostPrice, TaxRate, Stock, Category, Description, ImageName, Components) 
                               VALUES (@Name, @Barcode, @Price, @CostPrice, @TaxRate, @Stock, @Category, @Description, @ImageName, @Components)", conn))
                {
                    // Description, ImageName and Components are turned into empty strings when
                    // null, so those columns hold '' rather than NULL for unset values. Name,
                    // Barcode and Category are bound exactly as given.
                    cmd.Parameters.AddWithValue("@Name", product.Name);
                    cmd.Parameters.AddWithValue("@Barcode", product.Barcode);
                    cmd.Parameters.AddWithValue("@Price", product.Price);
                    cmd.Parameters.AddWithValue("@CostPrice", product.CostPrice);
                    cmd.Parameters.AddWithValue("@TaxRate", product.TaxRate);
                    cmd.Parameters.AddWithValue("@Stock", product.Stock);
                    cmd.Parameters.AddWithValue("@Category", product.Category);
                    cmd.Parameters.AddWithValue("@Description", product.Description ?? "");
                    cmd.Parameters.AddWithValue("@ImageName", product.ImageName ?? "");
                    cmd.Parameters.AddWithValue("@Components", product.Components ?? "");
                    // The new row's Id comes from AUTOINCREMENT and is not read back, so
                    // product.Id is left unchanged by this call.
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Update an existing product
        /// </summary>
        public static void UpdateProduct(Product product)
        {
            using (var conn = GetConnection())
            {
                conn.Open();
                // Overwrites every editable column, Stock included, with the values held by the
                // passed object. If no row matches Id, nothing changes and no error is raised,
                // because the affected-row count from ExecuteNonQuery is not checked.
                using (var cmd = new SQLiteCommand(@"UPDATE Products 
                               SET Name = @Name, Barcode = @Barcode, Price = @Price, 
                                   CostPrice = @CostPrice, TaxRate = @TaxRate, Stock = @Stock, 
                                   Category = @Category, Description = @Description, 
                                   ImageName = @ImageName, Components = @Components
                               WHERE Id = @Id", conn))
                {
                    cmd.Parameters.AddWithValue("@Name", product.Name);
                    cmd.Parameters.AddWithValue("@Barcode", product.Barcode);
                    cmd.Parameters.AddWithValue("@Price", product.Price);
                    cmd.Parameters.AddWithValue("@CostPrice", product.CostPrice);
                    cmd.Parameters.AddWithValue("@TaxRate", product.TaxRate);
                    cmd.Parameters.AddWithValue("@Stock", product.Stock);
                    cmd.Parameters.AddWithValue("@Category", product.Category);
                    cmd.Parameters.AddWithValue("@Description", product.Description ?? "");
                    cmd.Parameters.AddWithValue("@ImageName", product.ImageName ?? "");
                    cmd.Parameters.AddWithValue("@Components", product.Components ?? "");
                    cmd.Parameters.AddWithValue("@Id", product.Id);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        #endregion

        #region Table Creation - Purchases


        /// <summary>
        /// Purchase lines link to their header by PurchaseId and store both UnitCost and TotalCost.
        /// The two values are written as given, not computed by the table.
        /// </summary>
        private static void CreatePurchasesTables(SQLiteConnection conn)
        {
            // Purchases Header
            ExecuteNonQuery(@"
                CREATE TABLE IF NOT EXISTS Purchases (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    Supplier TEXT,
                    PurchaseDate TEXT NOT NULL,
                    TotalCost DECIMAL(10,2) NOT NULL,
                    TaxAmount DECIMAL(10,2) DEFAULT 0,
                    Status TEXT,
                    Notes TEXT
                )", conn);

            // Purchase Items
            ExecuteNonQuery(@"
                CREATE TABLE IF NOT EXISTS PurchaseItems (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    PurchaseId INTEGER NOT NULL,
                    ProductId INTEGER,
                    ProductName TEXT,
                    Quantity INTEGER NOT NULL,
                    UnitCost DECIMAL(10,2) NOT NULL,
                    TotalCost DECIMAL(10,2) NOT NULL,
                    FOREIGN KEY(PurchaseId) REFERENCES Purchases(Id)
                )", conn);
        }

        #endregion

        #region Table Creation - Shifts


        private static void CreateShiftsTable(SQLiteConnection conn)
        {
            // Status is NOT NULL and the inline note lists Open and Closed. Difference is a stored
            // column, so whoever closes a shift must write it, since nothing derives it from
            // ClosingBalance and ActualCash.
            ExecuteNonQuery(@"
                CREATE TABLE IF NOT EXISTS Shifts (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    CashierId INTEGER,
                    CashierName TEXT,
                    StartTime TEXT NOT NULL,
                    EndTime TEXT,
                    OpeningBalance DECIMAL(10,2) NOT NULL,
                    ClosingBalance DECIMAL(10,2),
                    ActualCash DECIMAL(10,2),
                    Difference DECIMAL(10,2),
                    Status TEXT NOT NULL, -- Open, Closed
                    Notes TEXT
                )", conn);
        }
        #endregion

        #region Table Creation - Import Logs


        private static void CreateImportLogsTable(SQLiteConnection conn)
        {
            // Each import records its added, updated and failed counts separately, with LogDetails
            // as free text.
            ExecuteNonQuery(@"
                CREATE TABLE IF NOT EXISTS ImportLogs (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    FileName TEXT,
                    ImportDate TEXT NOT NULL,
                    RecordsAdded INTEGER,
                    RecordsUpdated INTEGER,
                    RecordsFailed INTEGER,
                    User TEXT,
                    LogDetails TEXT
                )", conn);
        }
        #endregion

        /// <summary>
        /// Each adjustment stores OldStock and NewStock next to Quantity, so a log row shows the
        /// stock before and after without replaying earlier rows. ProductName is copied in and is
        /// NOT NULL.
        /// </summary>
        private static void CreateInventoryLogTable(SQLiteConnection conn)
        {
            // Inventory Adjustment Log Table
            ExecuteNonQuery(@"
                CREATE TABLE IF NOT EXISTS InventoryLog (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    ProductId INTEGER NOT NULL,
                    ProductName TEXT NOT NULL,
                    AdjustmentType TEXT NOT NULL,
                    Quantity INTEGER NOT NULL,
                    OldStock INTEGER NOT NULL,
                    NewStock INTEGER NOT NULL,
                    Reason TEXT,
                    UserId INTEGER,
                    UserName TEXT,
                    AdjustmentDate TEXT NOT NULL,
                    FOREIGN KEY(ProductId) REFERENCES Products(Id)
                )", conn);
        }

        #region License History

        private static void CreateLicenseHistoryTable(SQLiteConnection conn)
        {
            // All three columns are NOT NULL. Dates are stored as TEXT, like every other date
            // column in this schema.
            ExecuteNonQuery(@"
                CREATE TABLE IF NOT EXISTS LicenseHistory (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    LicenseKey TEXT NOT NULL,
                    ActivationDate TEXT NOT NULL,
                    ExpiryDate TEXT NOT NULL
                )", conn);
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Serves two modes. With a connection passed in, as every creation helper and the
        /// migration do, the statement runs on it and the connection stays open and owned by the
        /// caller. With null, it opens a temporary connection and disposes it in the finally block,
        /// so the connection is released even when the SQL throws.
        /// </summary>
        public static void ExecuteNonQuery(string sql, SQLiteConnection conn = null)
        {
            bool shouldClose = false;
            if (conn == null)
            {
                conn = GetConnection();
                conn.Open();
                shouldClose = true;
            }

            try
            {
                using (var cmd = new SQLiteCommand(sql, conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                if (shouldClose)
                {
                    conn.Dispose(); // Close and dispose the connection we created
                }
            }
        }



        #endregion

        #region DataTable Methods

        /// <summary>
        /// ClearAllPools closes pooled connections that are idle. The collect, wait-for-finalizers,
        /// collect sequence then finalizes connection objects that were dropped without Dispose, so
        /// their handles on the database file are released. Any exception is swallowed.
        /// </summary>
        public static void CloseAllConnections()
        {
            try
            {
                SQLiteConnection.ClearAllPools();
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect(); // Second collection to ensure connections are finalized
            }
            catch (Exception)
            {
                // Error closing connections - non-critical
            }
        }

        /// <summary>
        /// Execute query and return DataTable
        /// </summary>
        public static System.Data.DataTable GetDataTable(string sql, params (string Name, object Value)[] parameters)
        {
            // Parameters are (name, value) tuples bound by name. For example, GetDataTable("SELECT
            // * FROM Products WHERE Id=@Id", ("@Id", 5)) binds 5 to @Id. The filled DataTable
            // stays usable after the connection and adapter are disposed.
            using (var conn = GetConnection())
            {
                conn.Open();
                using (var cmd = new SQLiteCommand(sql, conn))
                using (var adapter = new SQLiteDataAdapter(cmd))
                {
                    // Parameters are added after the adapter wraps cmd but before Fill, which
                    // works because the adapter runs this same command object.
                    foreach (var (name, value) in parameters) cmd.Parameters.AddWithValue(name, value);
                    var dt = new System.Data.DataTable();
                    adapter.Fill(dt);
                    return dt;
                }
            }
        }

        /// <summary>
        /// ExecuteScalar returns null when no row has the key, and the null-coalescing then yields
        /// defaultValue. For example, GetSetting("BusinessType", "Retail") returns "Retail" when
        /// the key is absent. Any exception, such as a missing table or a lock that outlasts the
        /// timeout, also returns defaultValue instead of propagating.
        /// </summary>
        public static string GetSetting(string key, string defaultValue = "")
        {
            try
            {
                using (var conn = GetConnection())
                {
                    conn.Open();
                    using (var cmd = new SQLiteCommand("SELECT SettingValue FROM Settings WHERE SettingKey=@Key", conn))
                    {
                        cmd.Parameters.AddWithValue("@Key", key);
                        var result = cmd.ExecuteScalar();
                        return result?.ToString() ?? defaultValue;
                    }
                }
            }
            catch
            {
                return defaultValue;
            }
        }

        #endregion
    }
    
    /// <summary>
    /// Has a single static method and no state. It draws a fixed 200 by 150 picture and saves it
    /// next to the database file.
    /// </summary>
    public class FoodImageGenerator
    {
        /// <summary>
        /// Creates a simple food placeholder image
        /// </summary>
        public static void CreateFoodImage()
        {
            try
            {
                // The Graphics object is disposed at the end of its inner using block, which
                // flushes the drawing before the bitmap is saved below.
                using (var bitmap = new System.Drawing.Bitmap(200, 150))
                {
                    using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
                    {
                        // Draw food background
                        graphics.Clear(System.Drawing.Color.FromArgb(255, 200, 150));
                        
                        // Draw simple food shapes
                        using var brownBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(139, 69, 19));
                        using var greenBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(34, 139, 34));
                        using var redBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(255, 99, 71));
                        
                        // Draw bun part
                        graphics.FillEllipse(brownBrush, 20, 20, 60, 40);
                        
                        // Draw vegetables
                        graphics.FillRectangle(greenBrush, 90, 30, 80, 60);
                        
                        // Draw bottom part
                        graphics.FillEllipse(redBrush, 50, 80, 40, 40);
                        
                        // Add text
                        using var font = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Bold);
                        graphics.DrawString("FOOD", font, System.Drawing.Brushes.Black, 70, 120);
                    }
                    
                    // The image lands in the same DataDirectory as the database. The directory
                    // check repeats InitializeDatabase's, so this works even if the database has
                    // not been set up yet.
                    string fileName = System.IO.Path.Combine(DatabaseHelper.DataDirectory, "food.jpg");
                    
                    if (!System.IO.Directory.Exists(DatabaseHelper.DataDirectory))
                    {
                        System.IO.Directory.CreateDirectory(DatabaseHelper.DataDirectory);
                    }
                    
                    // Save overwrites any existing food.jpg at that path with a freshly drawn copy
                    // each time.
                    bitmap.Save(fileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                }
            }
            catch (Exception ex)
            {
                // Failures from drawing, creating the folder or saving are only written to the
                // console, so callers get no exception and no file.
                System.Console.WriteLine($"Could not create food image: {ex.Message}");
            }
        }
    }
}
