using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObmeVio.Controls
{
	/// <summary>
	/// Экран выгрузки: страница выбора и страницы "Реформа ЖКХ (882)", "ГИС ЖКХ", "ГИС ЖКХ (АПИ)", "Обратная связь"
	/// </summary>
	public partial class ExportControl
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// Журналы экрана отключаются вместе с ним
			if (disposing) loggers.ForEach(l => FenveVik.AppSettings.AppContextHelper.Context.LogSystem.DeleteLog(l));
			base.Dispose(disposing);
		}

		private TablessControl tablessControl1;
		private TabPage tabPageMain;
		private TabPage tabPageReforma;
		private TabPage tabPageGisHttp;
		private TabPage tabPageGisApi;
		private TabPage tabPageFeedBack;

		private Button btnOpenReforma;
		private Button btnOpenGisHttp;
		private Button btnOpenGisApi;
		private Button btnOpenFeedBack;
		private Button btnReturn;

		private TextBox tbLogin;
		private TextBox tbPassword;
		private PropertyGrid propertyGridReforma;
		private Button btnReformaStart;
		private Button btnReformaPause;
		private Button btnReformaApi;
		private MyTextBox myTextBox1;

		private PropertyGrid propertyGridGisHttp;
		private Button btnGisHttpStart;
		private MyTextBox tbLogGisHttp;
		private MyTextBox tbLogGisHttpDebug;

		private PropertyGrid propertyGridGisApi;
		private Button btnGisApiStart;
		private Button btnGisExcel;
		private MyTextBox tbLogGisGkh;

		private TextBox textBox1;
		private TextBox textBox2;
		private TextBox textBox3;
		private DataGridView dataGridViewAttachment;
		private Button btnAddAttachment;
		private Button btnDeleteAttachment;
		private Button btnSendFeedBack;

		private static Button NewButton(string text, EventHandler click)
		{
			var button = new Button { Text = text, AutoSize = true, MinimumSize = new Size(120, 28) };
			button.Click += click;
			return button;
		}

		private static MyTextBox NewLog()
		{
			return new MyTextBox { Multiline = true, Dock = DockStyle.Fill, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, BackColor = Color.White, Font = new Font(FontFamily.GenericMonospace, 9F) };
		}

		/// <summary>
		/// Страница: слева таблица настроек, справа журнал, внизу кнопки и "Назад"
		/// </summary>
		private TabPage NewPage(string text, Control top, PropertyGrid grid, Control log, params Button[] buttons)
		{
			var page = new TabPage(text) { BackColor = SystemColors.Control, Padding = new Padding(3) };
			var panelButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
			panelButtons.Controls.Add(NewButton("Назад", btnBack_Click));
			panelButtons.Controls.AddRange(buttons);
			grid.Dock = DockStyle.Left;
			grid.Width = 420;
			var groupLog = new GroupBox { Dock = DockStyle.Fill, Text = "Окно вывода" };
			// Журнал - в панели: Mono не растягивает поле, лежащее прямо в GroupBox на ещё не показанной вкладке
			var panelLog = new Panel { Dock = DockStyle.Fill };
			panelLog.Controls.Add(log);
			groupLog.Controls.Add(panelLog);
			page.Controls.Add(groupLog);
			page.Controls.Add(grid);
			if (top != null)
			{
				page.Controls.Add(top);
			}
			page.Controls.Add(panelButtons);
			return page;
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tablessControl1 = new TablessControl { Dock = DockStyle.Fill, ShowTabs = false };

			// Выбор выгрузки
			this.btnOpenReforma = NewButton("Реформа ЖКХ (Приказ 882)", (s, e) => OpenPage(tabPageReforma));
			this.btnOpenGisHttp = NewButton("ГИС ЖКХ", (s, e) => OpenPage(tabPageGisHttp));
			this.btnOpenGisApi = NewButton("ГИС ЖКХ (АПИ)", (s, e) => OpenPage(tabPageGisApi));
			this.btnOpenFeedBack = NewButton("Обратная связь", (s, e) => OpenPage(tabPageFeedBack));
			this.btnReturn = NewButton("Вернуться", btnReturn_Click);
			this.tabPageMain = new TabPage("Выгрузка") { BackColor = SystemColors.Control };
			var panelMain = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(20) };
			foreach (var button in new[] { btnOpenReforma, btnOpenGisHttp, btnOpenGisApi, btnOpenFeedBack, btnReturn })
			{
				button.MinimumSize = new Size(260, 40);
				panelMain.Controls.Add(button);
			}
			this.tabPageMain.Controls.Add(panelMain);

			// Реформа ЖКХ: вход на сайт, настройки 882, пуск и пауза
			this.tbLogin = new TextBox { Width = 200 };
			this.tbPassword = new TextBox { Width = 200, PasswordChar = '*' };
			var panelLogin = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
			panelLogin.Controls.AddRange(new Control[] { new Label { Text = "Логин:", AutoSize = true, Padding = new Padding(0, 6, 0, 0) }, tbLogin, new Label { Text = "Пароль:", AutoSize = true, Padding = new Padding(0, 6, 0, 0) }, tbPassword });
			this.propertyGridReforma = new PropertyGrid();
			this.myTextBox1 = NewLog();
			this.btnReformaStart = NewButton("Начать", btnReformaStart_Click);
			this.btnReformaPause = NewButton("Пауза", btnReformaPause_Click);
			this.btnReformaPause.Enabled = false;
			this.btnReformaApi = NewButton("Выгрузить через АПИ", btnReformaApi_Click);
			this.tabPageReforma = NewPage("Реформа ЖКХ", panelLogin, propertyGridReforma, myTextBox1, btnReformaPause, btnReformaStart, btnReformaApi);

			// ГИС ЖКХ через сайт (HTTP): журнал и отладочный журнал
			this.propertyGridGisHttp = new PropertyGrid();
			this.tbLogGisHttp = NewLog();
			this.tbLogGisHttpDebug = NewLog();
			var splitGisHttp = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
			splitGisHttp.Panel1.Controls.Add(tbLogGisHttp);
			splitGisHttp.Panel2.Controls.Add(tbLogGisHttpDebug);
			this.btnGisHttpStart = NewButton("Начать", btnGisHttpStart_Click);
			this.tabPageGisHttp = NewPage("ГИС ЖКХ", null, propertyGridGisHttp, splitGisHttp, btnGisHttpStart);

			// ГИС ЖКХ через АПИ и заполнение шаблона ГИС ЖКХ.xlsx
			this.propertyGridGisApi = new PropertyGrid();
			this.tbLogGisGkh = NewLog();
			this.btnGisApiStart = NewButton("Начать", btnGisApiStart_Click);
			this.btnGisExcel = NewButton("Заполнить шаблон ГИС ЖКХ.xlsx", btnGisExcel_Click);
			this.tabPageGisApi = NewPage("ГИС ЖКХ (АПИ)", null, propertyGridGisApi, tbLogGisGkh, btnGisApiStart, btnGisExcel);

			// Обратная связь: тема, контакты, текст и вложения
			this.textBox1 = new TextBox { Dock = DockStyle.Top };
			this.textBox3 = new TextBox { Dock = DockStyle.Top };
			this.textBox2 = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical };
			this.dataGridViewAttachment = new DataGridView { Dock = DockStyle.Bottom, Height = 120, AllowUserToAddRows = false, ReadOnly = true, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
			this.dataGridViewAttachment.Columns.Add("FileName", "Вложения");
			this.btnAddAttachment = NewButton("Добавить вложение", btnAddAttachment_Click);
			this.btnDeleteAttachment = NewButton("Удалить вложение", btnDeleteAttachment_Click);
			this.btnSendFeedBack = NewButton("Отправить", btnSendFeedBack_Click);
			this.tabPageFeedBack = new TabPage("Обратная связь") { BackColor = SystemColors.Control, Padding = new Padding(3) };
			var panelFeedBackButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
			panelFeedBackButtons.Controls.AddRange(new Control[] { NewButton("Назад", btnBack_Click), btnSendFeedBack, btnDeleteAttachment, btnAddAttachment });
			this.tabPageFeedBack.Controls.Add(textBox2);
			this.tabPageFeedBack.Controls.Add(new Label { Text = "Текст сообщения:", Dock = DockStyle.Top });
			this.tabPageFeedBack.Controls.Add(textBox3);
			this.tabPageFeedBack.Controls.Add(new Label { Text = "Контактные данные:", Dock = DockStyle.Top });
			this.tabPageFeedBack.Controls.Add(textBox1);
			this.tabPageFeedBack.Controls.Add(new Label { Text = "Тема:", Dock = DockStyle.Top });
			this.tabPageFeedBack.Controls.Add(dataGridViewAttachment);
			this.tabPageFeedBack.Controls.Add(panelFeedBackButtons);

			this.tablessControl1.Controls.AddRange(new Control[] { tabPageMain, tabPageReforma, tabPageGisHttp, tabPageGisApi, tabPageFeedBack });
			this.Controls.Add(this.tablessControl1);
			this.Name = "ExportControl";
			this.Size = new Size(909, 500);
			this.Load += new System.EventHandler(this.ExportControl_Load);
		}
	}
}
