namespace SoltaBex
{
    partial class Main
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.typeComboBox = new System.Windows.Forms.ComboBox();
            this.NameComboBox = new System.Windows.Forms.Label();
            this.settingsGrid = new System.Windows.Forms.PropertyGrid();
            this.btnStart = new System.Windows.Forms.Button();
            this.textBox = new System.Windows.Forms.TextBox();
            this.NameTextBox = new System.Windows.Forms.Label();
            this.textBoxLog = new System.Windows.Forms.TextBox();
            this.loaderImage = new System.Windows.Forms.PictureBox();
            this.btnFolderLog = new System.Windows.Forms.Button();
            this.btnFolderCacher = new System.Windows.Forms.Button();
            this.btnFolderExport = new System.Windows.Forms.Button();
            this.btnFolderImport = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.loaderImage)).BeginInit();
            this.SuspendLayout();
            // 
            // typeComboBox
            // 
            this.typeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.typeComboBox.FormattingEnabled = true;
            this.typeComboBox.Location = new System.Drawing.Point(105, 6);
            this.typeComboBox.Name = "typeComboBox";
            this.typeComboBox.Size = new System.Drawing.Size(295, 21);
            this.typeComboBox.TabIndex = 0;
            // 
            // NameComboBox
            // 
            this.NameComboBox.AutoSize = true;
            this.NameComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.NameComboBox.Location = new System.Drawing.Point(6, 9);
            this.NameComboBox.Name = "NameComboBox";
            this.NameComboBox.Size = new System.Drawing.Size(99, 15);
            this.NameComboBox.TabIndex = 2;
            this.NameComboBox.Text = "Тип обращения:";
            // 
            // settingsGrid
            // 
            this.settingsGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.settingsGrid.Location = new System.Drawing.Point(404, 4);
            this.settingsGrid.Name = "settingsGrid";
            this.settingsGrid.Size = new System.Drawing.Size(397, 347);
            this.settingsGrid.TabIndex = 9;
            this.settingsGrid.ToolbarVisible = false;
            // 
            // btnStart
            // 
            this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStart.Location = new System.Drawing.Point(725, 357);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(76, 42);
            this.btnStart.TabIndex = 10;
            this.btnStart.Text = "Отправить обращение";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.BtnStart_Click);
            // 
            // textBox
            // 
            this.textBox.AcceptsReturn = true;
            this.textBox.AcceptsTab = true;
            this.textBox.AllowDrop = true;
            this.textBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBox.Location = new System.Drawing.Point(4, 46);
            this.textBox.Multiline = true;
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(396, 305);
            this.textBox.TabIndex = 14;
            // 
            // NameTextBox
            // 
            this.NameTextBox.AutoSize = true;
            this.NameTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.NameTextBox.Location = new System.Drawing.Point(7, 29);
            this.NameTextBox.Name = "NameTextBox";
            this.NameTextBox.Size = new System.Drawing.Size(111, 15);
            this.NameTextBox.TabIndex = 16;
            this.NameTextBox.Text = "Текст обращения:";
            // 
            // textBoxLog
            // 
            this.textBoxLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxLog.BackColor = System.Drawing.SystemColors.Menu;
            this.textBoxLog.Cursor = System.Windows.Forms.Cursors.Default;
            this.textBoxLog.ForeColor = System.Drawing.SystemColors.InfoText;
            this.textBoxLog.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBoxLog.Location = new System.Drawing.Point(4, 354);
            this.textBoxLog.Multiline = true;
            this.textBoxLog.Name = "textBoxLog";
            this.textBoxLog.ReadOnly = true;
            this.textBoxLog.Size = new System.Drawing.Size(396, 45);
            this.textBoxLog.TabIndex = 19;
            // 
            // loaderImage
            // 
            this.loaderImage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.loaderImage.Image = global::SoltaBex.Properties.Resources.loader;
            this.loaderImage.Location = new System.Drawing.Point(367, 362);
            this.loaderImage.Name = "loaderImage";
            this.loaderImage.Size = new System.Drawing.Size(32, 32);
            this.loaderImage.TabIndex = 20;
            this.loaderImage.TabStop = false;
            // 
            // btnFolderLog
            // 
            this.btnFolderLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFolderLog.Location = new System.Drawing.Point(640, 357);
            this.btnFolderLog.Name = "btnFolderLog";
            this.btnFolderLog.Size = new System.Drawing.Size(82, 42);
            this.btnFolderLog.TabIndex = 21;
            this.btnFolderLog.Text = "Папка Логирования ";
            this.btnFolderLog.UseVisualStyleBackColor = true;
            this.btnFolderLog.Click += new System.EventHandler(this.BtnFolderLog_Click);
            // 
            // btnFolderCacher
            // 
            this.btnFolderCacher.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFolderCacher.Location = new System.Drawing.Point(483, 357);
            this.btnFolderCacher.Name = "btnFolderCacher";
            this.btnFolderCacher.Size = new System.Drawing.Size(76, 42);
            this.btnFolderCacher.TabIndex = 22;
            this.btnFolderCacher.Text = "Папка Кэша";
            this.btnFolderCacher.UseVisualStyleBackColor = true;
            this.btnFolderCacher.Click += new System.EventHandler(this.BtnFolderCacher_Click);
            // 
            // btnFolderExport
            // 
            this.btnFolderExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFolderExport.Location = new System.Drawing.Point(404, 357);
            this.btnFolderExport.Name = "btnFolderExport";
            this.btnFolderExport.Size = new System.Drawing.Size(76, 42);
            this.btnFolderExport.TabIndex = 23;
            this.btnFolderExport.Text = "Папка Выгрузки";
            this.btnFolderExport.UseVisualStyleBackColor = true;
            this.btnFolderExport.Click += new System.EventHandler(this.BtnFolderExport_Click);
            // 
            // btnFolderImport
            // 
            this.btnFolderImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFolderImport.Location = new System.Drawing.Point(562, 357);
            this.btnFolderImport.Name = "btnFolderImport";
            this.btnFolderImport.Size = new System.Drawing.Size(76, 42);
            this.btnFolderImport.TabIndex = 24;
            this.btnFolderImport.Text = "Папка Загрузки";
            this.btnFolderImport.UseVisualStyleBackColor = true;
            this.btnFolderImport.Click += new System.EventHandler(this.BtnFolderImport_Click);
            // 
            // Main
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            // Not auto-sized: Mono shrinks an auto-sized form to a strip (controls overlap, closing hangs).
            this.AutoSize = false;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(805, 405);
            this.Controls.Add(this.btnFolderImport);
            this.Controls.Add(this.btnFolderExport);
            this.Controls.Add(this.btnFolderCacher);
            this.Controls.Add(this.btnFolderLog);
            this.Controls.Add(this.loaderImage);
            this.Controls.Add(this.textBoxLog);
            this.Controls.Add(this.NameTextBox);
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.settingsGrid);
            this.Controls.Add(this.NameComboBox);
            this.Controls.Add(this.typeComboBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Обратная связь";
            ((System.ComponentModel.ISupportInitialize)(this.loaderImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox typeComboBox;
        private System.Windows.Forms.Label NameComboBox;
        public System.Windows.Forms.PropertyGrid settingsGrid;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.TextBox textBox;
        private System.Windows.Forms.Label NameTextBox;
        private System.Windows.Forms.TextBox textBoxLog;
        private System.Windows.Forms.PictureBox loaderImage;
        private System.Windows.Forms.Button btnFolderLog;
        private System.Windows.Forms.Button btnFolderCacher;
        private System.Windows.Forms.Button btnFolderExport;
        private System.Windows.Forms.Button btnFolderImport;
    }
}
