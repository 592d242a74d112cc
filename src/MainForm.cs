/*
 * Runs a twelve-month calendar for the year in GOD and marks each day with its position in a
 * repeating cycle read from a profile folder beside the executable. When a profile is open, a
 * PnelS day button is placed on each day, coloured by phase and carrying profile notes,
 * holiday-list entries, contact marks and moon markers. MainFormLoad reads the settings files,
 * picks a language and opens the default profile. Menu handlers then change the shared fields
 * (GOD, MenuProfIndex, the four [month, day] tables, the colours) and call ReadFil, which disposes
 * the old buttons and asks for a repaint. MainFormPaint creates new buttons only while start is 1
 * and clears start when it is done. Menus are always addressed by position, and the tray icon
 * shows today's cycle summary from DenCikla and TrayTextIcon.
 */
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
using System.Globalization;
using Microsoft.Win32;

namespace WoCa2_1_1_2
{
	/// <summary>
	/// Description of MainForm .
	/// </summary>
	public class MainForm : Form
	{
		//Global
		int start;
		/// <summary>
		/// Today's month, set in MainFormLoad. Together with DENS it picks the one day button drawn
		/// with seg = 1.
		/// </summary>
		int MESS;
		int DENS;
		/// <summary>
		/// Set to 1 once a profile has been applied. MainFormPaint creates day buttons only while
		/// this is 1 and MenuProfIndex is not negative. Chist and the close-profile path set it
		/// back to 0.
		/// </summary>
		int srokviz;
		/// <summary>
		/// Moon run counter. It is 0 outside a run, then 2, 3 and 4 on the three days after the
		/// minute count wraps past cekcik, and MainFormPaint resets it to 0 after 4. Each value is
		/// copied into the day button's moon field.
		/// </summary>
		int moonsvig;
		/// <summary>
		/// 1 while the moon menu item is checked. It turns on the minute counting in MainFormPaint
		/// and adds that item's caption to the header text.
		/// </summary>
		int MoonStart;
		/// <summary>
		/// Minutes added to minmuun for each drawn day. MainFormPaint sets it to 1440, one day.
		/// </summary>
		int cekden;
		/// <summary>
		/// Minutes already elapsed in the current cekcik-long cycle. It is seeded for 1 January of
		/// GOD and then advanced one day at a time as buttons are made.
		/// </summary>
		int minmuun;
		/// <summary>
		/// Ovul day of the open profile's cycle, where 0 means automatic. With 0, the phase
		/// colouring and the tray use srok/2-1, and the Pol shading uses srokand+4.
		/// </summary>
		int Ovul;
		/// <summary>
		/// 1 while the sex-probability menu item is checked. It enables the PolKnop shading on day
		/// buttons and adds a label to the header.
		/// </summary>
		int Pol;
		/// <summary>
		/// The Ovul day used for the last button drawn: Ovul itself, or srok/2-1 when Ovul is 0.
		/// </summary>
		int ovul2;
		/// <summary>
		/// Set to 3 by the key check or the 30-day window in MainFormLoad, and to 5 by Reg. While
		/// it is non-zero, the current year shows buttons for all twelve months; while it is 0,
		/// only months up to the current one get buttons.
		/// </summary>
		int otde;
		/// <summary>
		/// Name shown in the about box, taken from k.wc or from the registration dialog.
		/// </summary>
		string namreg;
		/// <summary>
		/// Index of the colour theme, 0 to 4, applied by TemsVis and stored per profile in its .t
		/// file.
		/// </summary>
		int temstart;
		/// <summary>
		/// red_den and red_mes (both 1-based), red_den_text and red_den_faz are captured by VidText
		/// on a right-click. The context-menu handlers that run afterwards use them to know which
		/// day they act on.
		/// </summary>
		int red_den;
		int red_mes;
		string red_den_text;
		int red_den_faz;
		/// <summary>
		/// Guard that is 1 while a balloon is being raised or the tray menu is being rebuilt.
		/// MouseTas starts a balloon only while it is 0.
		/// </summary>
		int BallTip_int;
		/// <summary>
		/// 0 until ProfStartLoad has run once. The start-minimized setting is applied only on that
		/// first run.
		/// </summary>
		int newload;
		/// <summary>
		/// 0 until the first language load, which makes FormMaxMin fall back to its built-in
		/// captions. Lang and FormMaxMin set it to 1.
		/// </summary>
		int BallTipVis;
		/// <summary>
		/// Set to 1 in MainFormLoad after the single-instance check passes. FormMaxMin does nothing
		/// until then, because its captions come from myLang.
		/// </summary>
		int FormMaxMinAkt;
		System.ComponentModel.IContainer components;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.ContextMenu contextMenu2;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button1;
		
		/// <summary>
		/// xstart and ystart are the top-left corner of the first month box, and xl and yl are each
		/// box's size in pixels. MainFormPaint lays the twelve boxes out four across and three
		/// down.
		/// </summary>
		int xstart = 10;
		int ystart = 100;
		int xl = 140;
		int yl = 140;
		/// <summary>
		/// Year being displayed. The year buttons keep it between 2000 and 2800, and applying a
		/// profile resets it to the current year.
		/// </summary>
		int GOD = 2006;
		/// <summary>
		/// GODsrok, srokmes and srokden give the date on which a cycle is day 1. Every cycle day
		/// shown in the grid or the tray is counted from this date.
		/// </summary>
		int GODsrok = 2006;
		int srokden = 7;
		int srokmes = 5;
		/// <summary>
		/// Cycle length in days. When it is 0, MainFormPaint and DenCikla take the distance to the
		/// anchor date as the length, so the modulo step has something to divide by.
		/// </summary>
		int srok = 28;
		/// <summary>
		/// Longest and shortest cycle lengths. Viz raises srokmax and lowers srokmin to srok when
		/// needed, then derives srokend and srokand from them.
		/// </summary>
		int srokmax = 30;
		int srokmin = 26;
		/// <summary>
		/// Number of days from day 1 that get phase code 2 in the grid and the first tray icon.
		/// </summary>
		int srokvid = 5;
		/// <summary>
		/// Last day of phase code 1, set by Viz to srokmin - 18, or to srokvid + 1 when that result
		/// is not positive.
		/// </summary>
		int srokand = 8;
		/// <summary>
		/// Last day of the late phase code 3, set by Viz to srokmax - 11.
		/// </summary>
		int srokend = 18;
		/// <summary>
		/// Running cycle day. MainFormPaint seeds it for each month's first day and steps it per
		/// day; DenCikla sets it to today's value for the tray.
		/// </summary>
		int sroknumden = 1;
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// Localized weekday abbreviations (7) and month names (12), taken from myLang by Nedel.
		/// MES is indexed by month - 1.
		/// </summary>
		System.Collections.ArrayList DNI = new System.Collections.ArrayList();
   	 	System.Collections.ArrayList MES = new System.Collections.ArrayList();
    	System.DateTime dt2 = new System.DateTime(); 
   		/// <summary>
   		/// Position of the open profile in the Profile menu, or -1 when none is open. It equals
   		/// MenuProfMax when the no-profile entry was chosen.
   		/// </summary>
   		int MenuProfIndex = -1;
    	string MenuProfName = "";
    	/// <summary>
    	/// Path of the open profile relative to polput, in the form folder\folder.prof. It is empty
    	/// when no profile is open.
    	/// </summary>
    	string MenuProfFile = "";
    	/// <summary>
    	/// Index of the no-profile entry in the Profile menu. MenuProfZag sets it to the profile
    	/// count plus 1, which is the position after the separator.
    	/// </summary>
    	int MenuProfMax = -500;
    	/// <summary>
    	/// Profile notes indexed [month, day, field], where field 0 is the day, 1 the month and 2
    	/// the text. Month and day are 1-based, so row and column 0 stay unused.
    	/// </summary>
    	string[, ,] ProfPrazdnStr = new string[13, 32, 3];
    	/// <summary>
    	/// Position of the chosen state holiday list in its menu, or -1 when none is chosen. The
    	/// entries of that list sit in GosPrazdnStr, laid out like ProfPrazdnStr.
    	/// </summary>
    	int MenuGosIndex = -1;
    	string MenuGosName = "";
    	string[, ,] GosPrazdnStr = new string[13, 32, 3];
    	/// <summary>
    	/// Religion-list counterpart of MenuGosIndex. The entries of the chosen list live in
    	/// ReligPrazdnStr.
    	/// </summary>
    	int MenuReligIndex = -1;
   	 	string MenuReligName = "";
    	System.Collections.ArrayList ReligPrazdn = new System.Collections.ArrayList();
    	string[, ,] ReligPrazdnStr = new string[13, 32, 3];
    	/// <summary>
    	/// Contact marks of the open profile for year GOD, indexed [month, day, field]. The fields
    	/// hold day, month, phase, rating and text as strings, which are parsed back when used.
    	/// </summary>
    	string[, ,] KontaktMassStr = new string[13, 32, 5];  	
    	/// <summary>
    	/// Running count of day buttons made during the current paint, used in their knop_ names.
    	/// </summary>
    	int kolknopok = -1;
    	/// <summary>
    	/// Length in minutes of the cycle the moon marker repeats over. MainFormPaint reduces the
    	/// minutes since its reference moment modulo this value.
    	/// </summary>
    	int cekcik = 42524;
    	string bildname = "WoCa (Female calendar)";
    	string bildver = "1.3.2.0";
        string bilddat = "06.02.2007";
    	string copir = "Copyright © 2006 Garnotra Ilya";
    	/// <summary>
    	/// Folder that holds the executable. Every settings, language, profile and list path is
    	/// built from it, so MainFormLoad sets it before any file is touched.
    	/// </summary>
    	string polput = "";
    	
    	/// <summary>
    	/// Theme colours: color1 fills the header and month title bars, color4 draws header text,
    	/// color2 draws the program name and color5 shades weekend columns. TemsVis replaces the
    	/// whole set at once.
    	/// </summary>
    	System.Drawing.Color color1 = System.Drawing.Color.SteelBlue;
    	System.Drawing.Color color11 = System.Drawing.Color.SteelBlue;
    	System.Drawing.Color color1_2 = System.Drawing.Color.SteelBlue;
    	System.Drawing.Color color2 = System.Drawing.Color.SteelBlue;
    	System.Drawing.Color color3 = System.Drawing.Color.LightSteelBlue;
    	System.Drawing.Color color4 = System.Drawing.Color.White;
    	System.Drawing.Color color5 = System.Drawing.Color.MistyRose;
    	
    	/// <summary>
    	/// Phase and overlay colours handed to day buttons, the legend, the statistics window and
    	/// the mark dialogs.
    	/// </summary>
    	System.Drawing.Color color_z1 = System.Drawing.Color.LightCoral;
    	System.Drawing.Color color_z2 = System.Drawing.Color.IndianRed;
    	System.Drawing.Color color_z3 = System.Drawing.Color.DarkSeaGreen;
    	System.Drawing.Color color_z4 = System.Drawing.Color.SeaGreen;
   	 	System.Drawing.Color color_m1 = System.Drawing.Color.Pink;
    	System.Drawing.Color color_m2 = System.Drawing.Color.SkyBlue;
    	System.Drawing.Color color_m3 = System.Drawing.Color.Cornsilk;
    	System.Drawing.Color color_moon = System.Drawing.Color.Gold;
   	 	System.Drawing.Color color_boy = System.Drawing.Color.CornflowerBlue;
    	System.Drawing.Color color_girl = System.Drawing.Color.Pink;
    	/// <summary>
    	/// Highest theme index that Tems cycles to. It starts at 1, but TemsVis sets it to 4 on its
    	/// first call, which happens at load.
    	/// </summary>
    	int temmax = 1;
    	/// <summary>
    	/// 1 to open normally and 0 to start minimized; the value is mirrored in tr.wc.
    	/// </summary>
    	int formmax = 1;
    	/// <summary>
    	/// langS names the .lng file and the list folder. langShem picks the week layout: 'en' for
    	/// Sunday first (also used for German) and 'rus' for Monday first.
    	/// </summary>
    	string langS = "en";
    	string langShem = "en";
    	/// <summary>
    	/// Lines of the current .lng file, each cut at its first '/'. Texts are looked up by line
    	/// number everywhere, so the files must keep their line order.
    	/// </summary>
    	System.Collections.ArrayList myLang = new System.Collections.ArrayList();
    	private System.Windows.Forms.NotifyIcon notifyIcon1;
    	/// <summary>
    	/// Tray icons chosen by TrayTextIcon from today's cycle day. trik5 is used when no phase
    	/// applies or no profile is open.
    	/// </summary>
    	public System.Drawing.Icon trik1;
		public System.Drawing.Icon trik2;
		public System.Drawing.Icon trik3;
		public System.Drawing.Icon trik4;
		public System.Drawing.Icon trik5;
		/// <summary>
		/// Enables visual styles before any window exists, then runs the message loop with the
		/// single form.
		/// </summary>
		[STAThread]
		public static void Main(string[] args) {
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm());
		}
		
		/// <summary>
		/// Builds the main menu in code, and every later step addresses items by position. Top
		/// level: File 0, Profile 1, State 2, Religion 3, Moon 4, Sex 5, Settings 6, Help 7, with
		/// separators counted inside submenus. Inserting or reordering items here shifts the
		/// indices used by Lang, Chist, ZagrDanProf and others. The Russian captions are replaced
		/// by Lang.
		/// </summary>
		public MainForm()
		{
			InitializeComponent();

			mainMenu1.MenuItems.Add("Файл");
			//
			System.Windows.Forms.MenuItem new_prof = new System.Windows.Forms.MenuItem("Новый профиль", new System.EventHandler(this.NewProf), Shortcut.Ins);
			mainMenu1.MenuItems[0].MenuItems.Add(new_prof);
			System.Windows.Forms.MenuItem red_prof = new System.Windows.Forms.MenuItem("Установки открытого профиля", new System.EventHandler(this.RedProf), Shortcut.CtrlIns);
			mainMenu1.MenuItems[0].MenuItems.Add(red_prof);
			// Profile-deletion submenu at File index 2. MenuProfZag fills it, and ZagrDanProf
			// disables the entry of the open profile.
			mainMenu1.MenuItems[0].MenuItems.Add("Удалить профиль");
			mainMenu1.MenuItems[0].MenuItems.Add("-");
			System.Windows.Forms.MenuItem form_min = new System.Windows.Forms.MenuItem("Сворачивать после старта", new System.EventHandler(this.Tray));
			mainMenu1.MenuItems[0].MenuItems.Add(form_min);
			// Default-profile submenu at File index 5. MenProfStart writes the checked entry's
			// folder to st.wc.
			System.Windows.Forms.MenuItem st_prof = new System.Windows.Forms.MenuItem("Профиль по умолчанию");
			mainMenu1.MenuItems[0].MenuItems.Add(st_prof);
			mainMenu1.MenuItems[0].MenuItems.Add("-");
			System.Windows.Forms.MenuItem startmen = new System.Windows.Forms.MenuItem("Автозагрузка программы", new System.EventHandler(this.AutoZag));
			mainMenu1.MenuItems[0].MenuItems.Add(startmen);
			mainMenu1.MenuItems[0].MenuItems.Add("-");
			System.Windows.Forms.MenuItem closeform = new System.Windows.Forms.MenuItem("Выход из программы", new System.EventHandler(this.CloseForm), Shortcut.CtrlDel);
			mainMenu1.MenuItems[0].MenuItems.Add(closeform);
			//
			mainMenu1.MenuItems.Add("Профиль");
			//
			mainMenu1.MenuItems.Add("Государство");
			//
			mainMenu1.MenuItems.Add("Религия");
			//
			mainMenu1.MenuItems.Add("Луна");
			//
			System.Windows.Forms.MenuItem vidmoons = new System.Windows.Forms.MenuItem("Полнолуние", new System.EventHandler(this.MoonsVid), Shortcut.CtrlM);
			// The moon toggle is MenuItems[4].MenuItems[0]; MoonsVid checks and unchecks it.
			mainMenu1.MenuItems[4].MenuItems.Add(vidmoons);			
			//
			mainMenu1.MenuItems.Add("Пол");
			//
			System.Windows.Forms.MenuItem vidpol = new System.Windows.Forms.MenuItem("Вероятный пол ребёнка", new System.EventHandler(this.PolVid), Shortcut.CtrlS);
			mainMenu1.MenuItems[5].MenuItems.Add(vidpol);
			//
			mainMenu1.MenuItems.Add("Настройки");
		    //
			System.Windows.Forms.MenuItem newspis = new System.Windows.Forms.MenuItem("Новый список праздников", new System.EventHandler(this.NewSpisPr), Shortcut.F5);
			mainMenu1.MenuItems[6].MenuItems.Add(newspis); 
			System.Windows.Forms.MenuItem delspis = new System.Windows.Forms.MenuItem("Удаление списка праздников", new System.EventHandler(this.DelSpisPr), Shortcut.F6);
			mainMenu1.MenuItems[6].MenuItems.Add(delspis);
			System.Windows.Forms.MenuItem redspis = new System.Windows.Forms.MenuItem("Редактирование списка праздников", new System.EventHandler(this.RedSpisPr), Shortcut.F7);
			mainMenu1.MenuItems[6].MenuItems.Add(redspis);
			mainMenu1.MenuItems[6].MenuItems.Add("-");
			System.Windows.Forms.MenuItem temmen = new System.Windows.Forms.MenuItem("Изменить тему", new System.EventHandler(this.Tems), Shortcut.CtrlT);
			mainMenu1.MenuItems[6].MenuItems.Add(temmen);
			mainMenu1.MenuItems[6].MenuItems.Add("-");
			// Language submenu at Settings index 6. LangZagr fills it with one MenLang entry per
			// .lng file.
			System.Windows.Forms.MenuItem langmen = new System.Windows.Forms.MenuItem("Язык");
			mainMenu1.MenuItems[6].MenuItems.Add(langmen);
			//
			mainMenu1.MenuItems.Add("Помощь");
			//
			System.Windows.Forms.MenuItem legend = new System.Windows.Forms.MenuItem("Легенда", new System.EventHandler(this.Legend), Shortcut.F1);
			mainMenu1.MenuItems[7].MenuItems.Add(legend);
			System.Windows.Forms.MenuItem help = new System.Windows.Forms.MenuItem("Помощь", new System.EventHandler(this.Help), Shortcut.F2);
			mainMenu1.MenuItems[7].MenuItems.Add(help);
			mainMenu1.MenuItems[7].MenuItems.Add("-");
			// Register is Help index 3. MainFormLoad or Reg disables it once a registration is
			// accepted.
			mainMenu1.MenuItems[7].MenuItems.Add("Регистрация", new System.EventHandler(this.Reg));
			mainMenu1.MenuItems[7].MenuItems.Add("-");
			System.Windows.Forms.MenuItem oprogr = new System.Windows.Forms.MenuItem("О программе", new System.EventHandler(this.Oprog), Shortcut.F3);
			mainMenu1.MenuItems[7].MenuItems.Add(oprogr);
			System.Windows.Forms.MenuItem newprg = new System.Windows.Forms.MenuItem("Новое в программе", new System.EventHandler(this.NewProg), Shortcut.F4);
			mainMenu1.MenuItems[7].MenuItems.Add(newprg);
			mainMenu1.MenuItems[7].MenuItems.Add("-");
			System.Windows.Forms.MenuItem sitenet = new System.Windows.Forms.MenuItem("Сайт в интернете", new System.EventHandler(this.Sites), Shortcut.CtrlI);
			mainMenu1.MenuItems[7].MenuItems.Add(sitenet);
			mainMenu1.MenuItems[7].MenuItems.Add("-");
			// This caption becomes Help index 10, the submenu that the purchase entries are added
			// to just below.
			mainMenu1.MenuItems[7].MenuItems.Add("Купить программу");
						System.Windows.Forms.MenuItem soft1 = new System.Windows.Forms.MenuItem("SoftKey.ru (Russia)", new System.EventHandler(this.softkey));
						System.Windows.Forms.MenuItem soft3 = new System.Windows.Forms.MenuItem("Allsoft.ru (Russia)", new System.EventHandler(this.allsoft));
						System.Windows.Forms.MenuItem soft4 = new System.Windows.Forms.MenuItem("Emetrix (English)", new System.EventHandler(this.emetrix));
						System.Windows.Forms.MenuItem soft5 = new System.Windows.Forms.MenuItem("share-it (English)", new System.EventHandler(this.shareit));						
						// Purchase entries; each one opens a fixed page in the default browser.
						mainMenu1.MenuItems[7].MenuItems[10].MenuItems.Add(soft4);
						mainMenu1.MenuItems[7].MenuItems[10].MenuItems.Add(soft5);
						mainMenu1.MenuItems[7].MenuItems[10].MenuItems.Add("-");
						mainMenu1.MenuItems[7].MenuItems[10].MenuItems.Add(soft3);
						mainMenu1.MenuItems[7].MenuItems[10].MenuItems.Add(soft1);
		}

		/// <summary>
		/// Disposes the designer container, which owns the tray icon, image list, main menu, timer
		/// and tooltip.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		
		/// <summary>
		/// Designer layout. trik1 to trik5 are 16x16 tray icons from the resources. timer1 fires
		/// after 30 s and then removes tooltip panels. The fixed 612x588 client area is what
		/// MainFormPaint's month-box coordinates assume.
		/// </summary>
		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.contextMenu2 = new System.Windows.Forms.ContextMenu();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.trik1 = new System.Drawing.Icon(((System.Drawing.Icon) (resources.GetObject("icons1"))), 16, 16);
			this.trik2 = new System.Drawing.Icon(((System.Drawing.Icon) (resources.GetObject("icons2"))), 16, 16);
			this.trik3 = new System.Drawing.Icon(((System.Drawing.Icon) (resources.GetObject("icons3"))), 16, 16);
			this.trik4 = new System.Drawing.Icon(((System.Drawing.Icon) (resources.GetObject("icons4"))), 16, 16);
			this.trik5 = new System.Drawing.Icon(((System.Drawing.Icon) (resources.GetObject("icons5"))), 16, 16);
			((System.ComponentModel.ISupportInitialize) (this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.ContextMenu = this.contextMenu2;
			this.notifyIcon1.Icon = ((System.Drawing.Icon) (resources.GetObject("icons5")));
			this.notifyIcon1.Visible = true;
			this.notifyIcon1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseTas);
			this.notifyIcon1.BalloonTipShown += new System.EventHandler(this.BallonClosed);
			this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
			this.notifyIcon1.BalloonTipTitle = "Профиль не выбран";
			this.notifyIcon1.BalloonTipText = " ";
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer) (resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "1.gif");
			this.imageList1.Images.SetKeyName(1, "2.gif");
			this.imageList1.Images.SetKeyName(2, "3.gif");
			this.imageList1.Images.SetKeyName(3, "4.gif");
			this.imageList1.Images.SetKeyName(4, "5.gif");
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.White;
			this.pictureBox1.BackgroundImage = ((System.Drawing.Image) (resources.GetObject("pictureBox1.BackgroundImage")));
			this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pictureBox1.Location = new System.Drawing.Point(11, 31);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(300, 49);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.WaitOnLoad = true;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(550, 31);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(40, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = "+";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.Button1Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(511, 55);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(79, 23);
			this.button2.TabIndex = 2;
			this.button2.Text = "button2";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.Button2Click);
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(511, 31);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(40, 23);
			this.button3.TabIndex = 3;
			this.button3.Text = "-";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.Button3Click);
			// 
			// timer1
			// 
			this.timer1.Interval = 30000;
			this.timer1.Tick += new System.EventHandler(this.Timer1Tick);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(612, 588);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(620, 620);
			this.Menu = this.mainMenu1;
			this.MinimumSize = new System.Drawing.Size(618, 620);
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "WoCa2_1_1_2";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainFormPaint);
			this.SizeChanged += new System.EventHandler(this.FormMaxMin);
			this.Closed += new System.EventHandler(this.MainFormClosed);
			this.Load += new System.EventHandler(this.MainFormLoad);
			((System.ComponentModel.ISupportInitialize) (this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}
		 
		/// <summary>
		/// Loads a language by its file code and refreshes everything that depends on it. The .lng
		/// file is read line by line, so a file with fewer lines throws at the first missing index.
		/// After setting the captions, it regenerates weekday and month names, rebuilds the tray
		/// menu for the current window state and recomputes today's tray summary. It also clears
		/// the list choices, rebuilds the grid, saves the code to lan.l, switches the input
		/// language and reloads the list menus.
		/// </summary>
		void Lang(string lang)
		{
			string fil = polput + "\\" + lang + ".lng";
			myLang.Clear();
			System.IO.StreamReader filer = System.IO.File.OpenText(fil);
			string der3 = "";
			while ((der3 = filer.ReadLine()) != null) {
				string dd = der3;
				// Only the text before the first '/' on each line is kept; anything after it is
				// ignored.
				string[] m = dd.Split('/');
				myLang.Add(m[0]);
			}
			filer.Close();
			this.Text = myLang[76].ToString();
			this.mainMenu1.MenuItems[0].Text = myLang[1].ToString();
			this.mainMenu1.MenuItems[0].MenuItems[0].Text = myLang[2].ToString();
			this.mainMenu1.MenuItems[0].MenuItems[1].Text = myLang[3].ToString();
			this.mainMenu1.MenuItems[0].MenuItems[2].Text = myLang[4].ToString();
			this.mainMenu1.MenuItems[0].MenuItems[4].Text = myLang[5].ToString();
			this.mainMenu1.MenuItems[0].MenuItems[5].Text = myLang[6].ToString();
			this.mainMenu1.MenuItems[0].MenuItems[7].Text = myLang[7].ToString();
			this.mainMenu1.MenuItems[0].MenuItems[9].Text = myLang[8].ToString();
			{
				// Count minus 2 leaves out the separator and the no-profile entry. For example, 3
				// profiles give 5 items and the caption shows (3).
				int dl1 = mainMenu1.MenuItems[1].MenuItems.Count-2;
				string der2 = myLang[9].ToString() +" (" +dl1.ToString()+")";
				this.mainMenu1.MenuItems[1].Text = der2;
				// The last item of the Profile menu is always the no-profile entry.
				this.mainMenu1.MenuItems[1].MenuItems[mainMenu1.MenuItems[1].MenuItems.Count-1].Text = myLang[10].ToString();				
			}
			this.mainMenu1.MenuItems[2].Text = myLang[11].ToString();
			this.mainMenu1.MenuItems[3].Text = myLang[12].ToString();
			this.mainMenu1.MenuItems[4].Text = myLang[13].ToString();
			this.mainMenu1.MenuItems[4].MenuItems[0].Text = myLang[14].ToString();
			this.mainMenu1.MenuItems[5].Text = myLang[15].ToString();
			this.mainMenu1.MenuItems[5].MenuItems[0].Text = myLang[16].ToString();
			this.mainMenu1.MenuItems[6].Text = myLang[17].ToString();
			this.mainMenu1.MenuItems[6].MenuItems[0].Text = myLang[18].ToString();
			this.mainMenu1.MenuItems[6].MenuItems[1].Text = myLang[19].ToString();
			this.mainMenu1.MenuItems[6].MenuItems[2].Text = myLang[20].ToString();
			this.mainMenu1.MenuItems[6].MenuItems[4].Text = myLang[21].ToString();
			this.mainMenu1.MenuItems[6].MenuItems[6].Text = myLang[22].ToString();
			this.mainMenu1.MenuItems[7].Text = myLang[23].ToString();
			this.mainMenu1.MenuItems[7].MenuItems[0].Text = myLang[24].ToString();
			this.mainMenu1.MenuItems[7].MenuItems[1].Text = myLang[25].ToString();
			this.mainMenu1.MenuItems[7].MenuItems[3].Text = myLang[26].ToString();
			this.mainMenu1.MenuItems[7].MenuItems[5].Text = myLang[27].ToString();
			this.mainMenu1.MenuItems[7].MenuItems[6].Text = myLang[28].ToString();
			this.mainMenu1.MenuItems[7].MenuItems[8].Text = myLang[29].ToString();
			this.mainMenu1.MenuItems[7].MenuItems[10].Text = myLang[30].ToString();
			{
				// Checks only the entry whose file code matches. For example, en.lng has FileI
				// 'en'.
				for (int s = 0; s < mainMenu1.MenuItems[6].MenuItems[6].MenuItems.Count; s++) {
					MenLang ds = (MenLang)mainMenu1.MenuItems[6].MenuItems[6].MenuItems[s];
					string lang1 = ds.FileI;
					if ((lang1 == lang)) {
						this.mainMenu1.MenuItems[6].MenuItems[6].MenuItems[s].Checked = true;
					} else {
						this.mainMenu1.MenuItems[6].MenuItems[6].MenuItems[s].Checked = false;
					}
				} 
				// The name lists are cleared first because Nedel only appends.
				this.DNI.Clear();
				this.MES.Clear();
				this.Nedel();
				this.toolTip1.RemoveAll();
				toolTip1.SetToolTip(this.button1, myLang[54].ToString());
				toolTip1.SetToolTip(this.button2, myLang[55].ToString());
				toolTip1.SetToolTip(this.button3, myLang[56].ToString());
				this.button2.Text = myLang[55].ToString();
				// The guard is held while the tray menu is rebuilt and then released. Setting
				// BallTipVis to 1 tells FormMaxMin to use myLang captions from now on.
				BallTip_int = 1;
				// The tray menu offers restore (myLang[119]) when the window is minimized and
				// minimize (myLang[120]) when it is normal. Both call the double-click handler.
				if ((this.WindowState == FormWindowState.Minimized)) {
					this.ShowInTaskbar = false;
					this.contextMenu2.MenuItems.Clear();
					System.Windows.Forms.MenuItem legend1 = new System.Windows.Forms.MenuItem(myLang[24].ToString(), new System.EventHandler(this.Legend));
					this.contextMenu2.MenuItems.Add(legend1);
					System.Windows.Forms.MenuItem help1 = new System.Windows.Forms.MenuItem(myLang[25].ToString(), new System.EventHandler(this.Help));
					this.contextMenu2.MenuItems.Add(help1);
					System.Windows.Forms.MenuItem oprogr1 = new System.Windows.Forms.MenuItem(myLang[27].ToString(), new System.EventHandler(this.Oprog));
					this.contextMenu2.MenuItems.Add(oprogr1);
					this.contextMenu2.MenuItems.Add("-");
					System.Windows.Forms.MenuItem norm_win1 = new System.Windows.Forms.MenuItem(myLang[119].ToString(), new System.EventHandler(this.notifyIcon1_DoubleClick));
					this.contextMenu2.MenuItems.Add(norm_win1);
					this.contextMenu2.MenuItems.Add("-");
					System.Windows.Forms.MenuItem closeform1 = new System.Windows.Forms.MenuItem(myLang[8].ToString(), new System.EventHandler(this.CloseForm));
					this.contextMenu2.MenuItems.Add(closeform1);
				} else 
					if ((this.WindowState == FormWindowState.Normal)) {
						this.ShowInTaskbar = true;
						this.contextMenu2.MenuItems.Clear();
						System.Windows.Forms.MenuItem legend1 = new System.Windows.Forms.MenuItem(myLang[24].ToString(), new System.EventHandler(this.Legend));
						this.contextMenu2.MenuItems.Add(legend1);
						System.Windows.Forms.MenuItem help1 = new System.Windows.Forms.MenuItem(myLang[25].ToString(), new System.EventHandler(this.Help));
						this.contextMenu2.MenuItems.Add(help1);
						System.Windows.Forms.MenuItem oprogr1 = new System.Windows.Forms.MenuItem(myLang[27].ToString(), new System.EventHandler(this.Oprog));
						this.contextMenu2.MenuItems.Add(oprogr1);
						this.contextMenu2.MenuItems.Add("-");
						System.Windows.Forms.MenuItem min_win1 = new System.Windows.Forms.MenuItem(myLang[120].ToString(), new System.EventHandler(this.notifyIcon1_DoubleClick));
						this.contextMenu2.MenuItems.Add(min_win1);
						this.contextMenu2.MenuItems.Add("-");
						System.Windows.Forms.MenuItem closeform1 = new System.Windows.Forms.MenuItem(myLang[8].ToString(), new System.EventHandler(this.CloseForm));
						this.contextMenu2.MenuItems.Add(closeform1);
					} 
				BallTip_int = 0;
				BallTipVis = 1;
				DenCikla();
				TrayTextIcon();
				// List choices are dropped because list files live in a per-language folder and
				// the new folder may not hold the same files.
				this.MenuReligIndex = -1;
				this.MenuReligName = "";
				this.MenuGosIndex = -1;
				this.MenuGosName = "";
				// start = 1 makes the next paint recreate the day buttons with the new captions.
				this.start = 1;
				ReadFil();
				Viz();
				{
					// Remembered for the next start, when MainFormLoad reads lan.l.
					string lanf = polput + "\\lan.l";
					System.IO.StreamWriter lanr = new System.IO.StreamWriter(lanf);
					lanr.WriteLine(lang);
					lanr.Close();
					if ((lang == "en")) {
						System.Windows.Forms.InputLanguage var_en = System.Windows.Forms.InputLanguage.FromCulture(new System.Globalization.CultureInfo("en-US"));
						System.Windows.Forms.InputLanguage.CurrentInputLanguage = var_en;
						this.langS = "en";
						this.langShem = "en";
					}
					if ((lang == "rus")) {
						System.Windows.Forms.InputLanguage var_ru = System.Windows.Forms.InputLanguage.FromCulture(new System.Globalization.CultureInfo("ru-RU"));
						System.Windows.Forms.InputLanguage.CurrentInputLanguage = var_ru;
						this.langS = "rus";
						this.langShem = "rus";
					}
					// German keeps langShem 'en', so the week starts on Sunday and the weekend
					// columns are 0 and 6.
					if ((lang == "de")) {
						System.Windows.Forms.InputLanguage var_en = System.Windows.Forms.InputLanguage.FromCulture(new System.Globalization.CultureInfo("de-DE"));
						System.Windows.Forms.InputLanguage.CurrentInputLanguage = var_en;
						this.langS = "de";
						this.langShem = "en";
					}
					// The list menus are reloaded from polput\langS for the new language.
					MenuGosZag();
					MenuReligZag();
				}
			}
		}
		
		/// <summary>
		/// Fills the language submenu with one entry per .lng file beside the executable. The loop
		/// breaks on its first pass, so nom holds the file's first line, which becomes the display
		/// name. FileI is the file name before the first dot, for example 'rus' for rus.lng; that
		/// is the code Lang receives.
		/// </summary>
		void LangZagr() {
			this.mainMenu1.MenuItems[6].MenuItems[6].MenuItems.Clear();
			DirectoryInfo direct = new DirectoryInfo(polput);
			try{				
				foreach (FileInfo f in direct.GetFiles("*.lng"))
				{
					// On Windows, a three-letter extension pattern can also match longer
					// extensions, so this test keeps exact .lng files only.
					if (f.Extension == ".lng")
					{
						string fil = f.Name;
						string file1 = fil;
						string nom = "";
						System.IO.StreamReader filer = new System.IO.StreamReader(polput + "\\" + file1);
						int s = 0;
						while ((nom = filer.ReadLine()) != null) {
							if ((s == 0)) {
								break;
							}
							s++;
						}
						filer.Close();
						System.Windows.Forms.MenuItem lang1 = new MenLang();
						EventHandler eventhandler1 = new EventHandler(LangMen);
						lang1.Text = nom;
						lang1.Click += eventhandler1;
						string[] m = f.Name.Split('.');
						((MenLang)lang1).FileI = m[0];
						((MenLang)lang1).NameI = nom;
						this.mainMenu1.MenuItems[6].MenuItems[6].MenuItems.Add(lang1);
						lang1 = null;
					}
				}
			} catch {
				// Any failure while listing or reading shows a generic message and leaves the
				// submenu partly filled.
				MessageBox.Show("ops","tttt", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		
		/// <summary>
		/// Click handler of a language entry; it hands the entry's file code to Lang.
		/// </summary>
		void LangMen(System.Object obj, System.EventArgs e) {
			MenLang men1 = (MenLang)obj;
			string name0 = men1.NameI;
			string index0 = men1.FileI;
			Lang(index0);	
		}
	
		/// <summary>
		/// Opens the product site in the default browser through the shell.
		/// </summary>
		void Sites(System.Object obj, EventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.solvivel.example/");
		}
		/// <summary>
		/// This handler and the three below each open a fixed purchase page through the shell.
		/// </summary>
		void softkey(System.Object obj, EventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.softkey.ru/catalog/program.php?ID=22576");
		}
		 void allsoft(System.Object obj, EventArgs e)
		{
			System.Diagnostics.Process.Start("http://allsoft.ru/abasket_add_direct.php?id=112987&price_group_id=209405");
		}
		 void emetrix(System.Object obj, EventArgs e)
		{
			 System.Diagnostics.Process.Start("http://secure.emetrix.com/order/product.asp?pid=10548481");
		}
		 void shareit(System.Object obj, EventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.shareit.com/product.html?productid=300136183&stylefrom=300136183&backlink=http%3a%2f%2fwww.solvivel.example%2f");
		}
		
		 /// <summary>
		 /// A left click on the tray icon shows the balloon text that TrayTextIcon prepared, unless
		 /// the guard says a balloon is already being raised.
		 /// </summary>
		 public void MouseTas(System.Object obj, System.Windows.Forms.MouseEventArgs e) {
			if ((e.Button == MouseButtons.Left & this.BallTip_int == 0)) {
				BallTip_int = 1;
				this.notifyIcon1.GetLifetimeService();
				this.notifyIcon1.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
				// The 20 ms timeout is below the minimum Windows enforces, so the system's own
				// display time applies.
				this.notifyIcon1.ShowBalloonTip(20);
			}
		}
		 
		/// <summary>
		/// Wired to BalloonTipShown, so the guard clears as soon as a balloon appears.
		/// </summary>
		private void BallonClosed(object Sender, EventArgs e) {
			BallTip_int = 0;
			e = null;
		}
		 
		 /// <summary>
		 /// Keeps the tray menu in step with the window. Each resize or state change rebuilds
		 /// contextMenu2 with a restore item when minimized or a minimize item when normal, and
		 /// hides the taskbar button while minimized. Nothing happens until MainFormLoad sets
		 /// FormMaxMinAkt. The second branch uses built-in captions and runs only while BallTipVis
		 /// is 0; it then sets BallTipVis to 1, so later calls take the first branch.
		 /// </summary>
		 private void FormMaxMin(object Sender, EventArgs e) {
			if ((FormMaxMinAkt == 1)) {
				if ((BallTipVis == 1)) {
					BallTip_int = 1;
					if ((this.WindowState == FormWindowState.Minimized)) {
						this.ShowInTaskbar = false;
						this.contextMenu2.MenuItems.Clear();
						System.Windows.Forms.MenuItem legend1 = new System.Windows.Forms.MenuItem(myLang[24].ToString(), new System.EventHandler(this.Legend));
						this.contextMenu2.MenuItems.Add(legend1);
						System.Windows.Forms.MenuItem help1 = new System.Windows.Forms.MenuItem(myLang[25].ToString(), new System.EventHandler(this.Help));
						this.contextMenu2.MenuItems.Add(help1);
						System.Windows.Forms.MenuItem oprogr1 = new System.Windows.Forms.MenuItem(myLang[27].ToString(), new System.EventHandler(this.Oprog));
						this.contextMenu2.MenuItems.Add(oprogr1);
						this.contextMenu2.MenuItems.Add("-");
						System.Windows.Forms.MenuItem norm_win1 = new System.Windows.Forms.MenuItem(myLang[119].ToString(), new System.EventHandler(this.notifyIcon1_DoubleClick));
						this.contextMenu2.MenuItems.Add(norm_win1);
						this.contextMenu2.MenuItems.Add("-");
						System.Windows.Forms.MenuItem closeform1 = new System.Windows.Forms.MenuItem(myLang[8].ToString(), new System.EventHandler(this.CloseForm));
						this.contextMenu2.MenuItems.Add(closeform1);
					} else 
						if ((this.WindowState == FormWindowState.Normal)) {
							this.ShowInTaskbar = true;
							this.contextMenu2.MenuItems.Clear();
							System.Windows.Forms.MenuItem legend1 = new System.Windows.Forms.MenuItem(myLang[24].ToString(), new System.EventHandler(this.Legend));
							this.contextMenu2.MenuItems.Add(legend1);
							System.Windows.Forms.MenuItem help1 = new System.Windows.Forms.MenuItem(myLang[25].ToString(), new System.EventHandler(this.Help));
							this.contextMenu2.MenuItems.Add(help1);
							System.Windows.Forms.MenuItem oprogr1 = new System.Windows.Forms.MenuItem(myLang[27].ToString(), new System.EventHandler(this.Oprog));
							this.contextMenu2.MenuItems.Add(oprogr1);
							this.contextMenu2.MenuItems.Add("-");
							System.Windows.Forms.MenuItem min_win1 = new System.Windows.Forms.MenuItem(myLang[120].ToString(), new System.EventHandler(this.notifyIcon1_DoubleClick));
							this.contextMenu2.MenuItems.Add(min_win1);
							this.contextMenu2.MenuItems.Add("-");
							System.Windows.Forms.MenuItem closeform1 = new System.Windows.Forms.MenuItem(myLang[8].ToString(), new System.EventHandler(this.CloseForm));
							this.contextMenu2.MenuItems.Add(closeform1);
						} 
					BallTip_int = 0;
					// The return keeps the BallTipVis 0 branch below from running in the same
					// call.
					return;
				}
				// This branch is reached only before the first language load, so the captions are
				// fixed text.
				if ((BallTipVis == 0)) {
					BallTip_int = 1;
					if ((this.WindowState == FormWindowState.Minimized)) {
						this.ShowInTaskbar = false;
						this.contextMenu2.MenuItems.Clear();
						System.Windows.Forms.MenuItem legend1 = new System.Windows.Forms.MenuItem("Легенда", new System.EventHandler(this.Legend));
						this.contextMenu2.MenuItems.Add(legend1);
						System.Windows.Forms.MenuItem help1 = new System.Windows.Forms.MenuItem("Помощь", new System.EventHandler(this.Help));
						this.contextMenu2.MenuItems.Add(help1);
						System.Windows.Forms.MenuItem oprogr1 = new System.Windows.Forms.MenuItem("О программе", new System.EventHandler(this.Oprog));
						this.contextMenu2.MenuItems.Add(oprogr1);
						this.contextMenu2.MenuItems.Add("-");
						System.Windows.Forms.MenuItem norm_win1 = new System.Windows.Forms.MenuItem("Развернуть программу", new System.EventHandler(this.notifyIcon1_DoubleClick));
						this.contextMenu2.MenuItems.Add(norm_win1);
						this.contextMenu2.MenuItems.Add("-");
						System.Windows.Forms.MenuItem closeform1 = new System.Windows.Forms.MenuItem("Выход из программы", new System.EventHandler(this.CloseForm));
						this.contextMenu2.MenuItems.Add(closeform1);
					} else 
						if ((this.WindowState == FormWindowState.Normal)) {
							this.ShowInTaskbar = true;
							this.contextMenu2.MenuItems.Clear();
							System.Windows.Forms.MenuItem legend1 = new System.Windows.Forms.MenuItem("Легенда", new System.EventHandler(this.Legend));
							this.contextMenu2.MenuItems.Add(legend1);
							System.Windows.Forms.MenuItem help1 = new System.Windows.Forms.MenuItem("Помощь", new System.EventHandler(this.Help));
							this.contextMenu2.MenuItems.Add(help1);
							System.Windows.Forms.MenuItem oprogr1 = new System.Windows.Forms.MenuItem("О программе", new System.EventHandler(this.Oprog));
							this.contextMenu2.MenuItems.Add(oprogr1);
							this.contextMenu2.MenuItems.Add("-");
							System.Windows.Forms.MenuItem min_win1 = new System.Windows.Forms.MenuItem("Свернуть программу", new System.EventHandler(this.notifyIcon1_DoubleClick));
							this.contextMenu2.MenuItems.Add(min_win1);
							this.contextMenu2.MenuItems.Add("-");
							System.Windows.Forms.MenuItem closeform1 = new System.Windows.Forms.MenuItem("Выход из программы", new System.EventHandler(this.CloseForm));
							this.contextMenu2.MenuItems.Add(closeform1);
						} 
					BallTip_int = 0;
					BallTipVis = 1;
				}
			}
		}
		
		 /// <summary>
		 /// Toggles between minimized and normal. The tray menu's restore/minimize item uses the
		 /// same handler. Activate brings the restored window to the front.
		 /// </summary>
		 private void notifyIcon1_DoubleClick(object Sender, EventArgs e) {
				if ((this.WindowState == FormWindowState.Minimized)) {
					this.WindowState = FormWindowState.Normal;
					this.Activate();
				} else 
					if ((this.WindowState == FormWindowState.Normal)) {
						this.WindowState = FormWindowState.Minimized;
					}
		 }
		 
		 
		 /// <summary>
		 /// Shows statistics over the contact marks loaded for year GOD. Each filled KontaktMassStr
		 /// cell is counted by month (slots 1 to 12 of 13), by phase and by rating (five slots
		 /// each, so values 0 to 4), and by weekday. kol1 is the total count.
		 /// </summary>
		 public void Statkonts(System.Object obj, EventArgs ea) {
			StatKontForm sts = new StatKontForm();
			sts.polput = polput;			 
			sts.ttt = myLang[122].ToString();  
			sts.fs = myLang[123].ToString();
			sts.f1 = myLang[125].ToString();
			sts.f2 = myLang[126].ToString();
			sts.f3 = myLang[127].ToString();
			sts.f4 = myLang[128].ToString();
			sts.f5 = myLang[129].ToString();
			sts.fos = myLang[130].ToString();
			sts.fsm = myLang[131].ToString();
			sts.fsn = myLang[132].ToString();
			sts.color1 = color1;
			sts.color2 = color4;
			sts.color_z1 = color_z1;
			sts.color_z2 = color_z2;
			sts.color_z3 = color_z3; 
			sts.color_z4 = color_z4;
			sts.MES = MES;
			sts.DNI = DNI;
			int[] statmes = new int[13]; 
			int[] statfaz = new int[5]; 
			int[] statocen = new int[5];
			int[] statnedel = new int[7]; 
			int kol1 = 0;
			for (int y = 0; y < 13; y++) {
				for (int x = 0; x < 32; x++) {
					if ((this.KontaktMassStr[y,x,0] != null)) {
						string deg = this.KontaktMassStr[y,x,0];
						string mes = this.KontaktMassStr[y,x,1];
						string faz = this.KontaktMassStr[y,x,2];
						string ocen = this.KontaktMassStr[y,x,3];
						int den = Int32.Parse(deg);
						int mess = Int32.Parse(mes);
						int faze = Int32.Parse(faz);
						int ocenn = Int32.Parse(ocen);
						// The weekday comes from the mark's date in year GOD. The English names
						// can be compared directly because DayOfWeek.ToString does not depend on
						// culture.
						System.DateTime tekD = new System.DateTime(GOD, mess, den);
						string var1=Convert.ToString(tekD.DayOfWeek);
						statmes[mess]++;
						statfaz[faze]++;
						statocen[ocenn]++;
						if ((var1 == "Monday")) {
							statnedel[0]++;
						} else if ((var1 == "Tuesday")) {
							statnedel[1]++;
						} else if ((var1 == "Wednesday")) {
							statnedel[2]++;
						} else if ((var1 == "Thursday")) {
							statnedel[3]++;
						} else if ((var1 == "Friday")) {
							statnedel[4]++;
						} else if ((var1 == "Saturday")) {
							statnedel[5]++;
						} else if ((var1 == "Sunday")) {
							statnedel[6]++;
						}
						kol1++;
					}
				}
			}
			sts.statfaz = statfaz;
			sts.statmes = statmes;
			sts.statocen = statocen;
			sts.obshkol = kol1;
			if (langShem == "en") {
				// Counts are gathered Monday first. The Sunday-first layout moves Sunday to the
				// front; for example, counts {1,2,3,4,5,6,7} for Mon to Sun become
				// {7,1,2,3,4,5,6}.
				statnedel = new int[] {statnedel[6], statnedel[0], statnedel[1], statnedel[2], statnedel[3], statnedel[4], statnedel[5]};
			}
			sts.statnedel = statnedel;
			sts.ShowDialog();
		}
		
		/// <summary>
		/// Advances to the next theme and wraps, for example 3 to 4 to 0 with temmax 4. TemsVis(1)
		/// then applies the theme and saves it for the open profile.
		/// </summary>
		public void Tems(System.Object obj, EventArgs ea) {
			if (temstart >= temmax) {
				temstart = 0;
			} else {
				temstart++;
			}
			TemsVis(1);
		}
		
		/// <summary>
		/// Sets every colour for temstart; a value above 4 leaves the colours as they were. When n
		/// is 1 and a profile is open, temstart is written as one double to the profile's .t file,
		/// which ZagrDanProf reads back. The method then asks for a rebuild with start = 1, so new
		/// buttons pick up the colours.
		/// </summary>
		public void TemsVis(int n) {
			temmax = 4;
			if (temstart == 0) {
				this.color1 = System.Drawing.Color.SteelBlue;
				this.color11 = System.Drawing.Color.SteelBlue;
				this.color1_2 = System.Drawing.Color.SteelBlue;
				this.color2 = System.Drawing.Color.SteelBlue;
				this.color3 = System.Drawing.Color.LightBlue;
				this.color4 = System.Drawing.Color.White;
				this.color5 = System.Drawing.Color.MistyRose;
				
				this.color_z1 = System.Drawing.Color.LightCoral;
				this.color_z2 = System.Drawing.Color.IndianRed;
				this.color_z3 = System.Drawing.Color.DarkSeaGreen;
				this.color_z4 = System.Drawing.Color.SeaGreen;
				this.color_m1 = System.Drawing.Color.Pink;
				this.color_m2 = System.Drawing.Color.SkyBlue;
				this.color_moon = System.Drawing.Color.Gold;
				this.color_m3 = System.Drawing.Color.Cornsilk;
				this.color_boy = System.Drawing.Color.CornflowerBlue;
				this.color_girl = System.Drawing.Color.Pink;
    	}
			if (temstart == 1) {
				this.color1 = System.Drawing.Color.MistyRose;
				this.color11 = System.Drawing.Color.White;
				this.color1_2 = System.Drawing.Color.DarkViolet;
				this.color2 = System.Drawing.Color.DimGray;
				this.color3 = System.Drawing.Color.Black;
				this.color4 = System.Drawing.Color.Black;
				this.color5 = System.Drawing.Color.WhiteSmoke;
				
				this.color_z1 = System.Drawing.Color.MistyRose;
				this.color_z2 = System.Drawing.Color.Pink;
				this.color_z3 = System.Drawing.Color.Thistle;
				this.color_z4 = System.Drawing.Color.Plum;
				this.color_m1 = System.Drawing.Color.Orchid;
				this.color_m2 = System.Drawing.Color.MediumSlateBlue;
				this.color_m3 = System.Drawing.Color.Gold;
				this.color_moon = System.Drawing.Color.Yellow;
				this.color_boy = System.Drawing.Color.MediumPurple;
				this.color_girl = System.Drawing.Color.HotPink;
    	}
			if (temstart == 2) {
				this.color1 = System.Drawing.Color.DimGray;
				this.color11 = System.Drawing.Color.Black;
				this.color1_2 = System.Drawing.Color.DimGray;
				this.color2 = System.Drawing.Color.Black;
				this.color3 = System.Drawing.Color.LightGray;
				this.color4 = System.Drawing.Color.White;
				this.color5 = System.Drawing.Color.Gainsboro;
				
				this.color_z1 = System.Drawing.Color.DarkGray;
				this.color_z2 = System.Drawing.Color.Gray;
				this.color_z3 = System.Drawing.Color.DarkSeaGreen;
				this.color_z4 = System.Drawing.Color.SeaGreen;
				this.color_m1 = System.Drawing.Color.Pink;
				this.color_m2 = System.Drawing.Color.SkyBlue;
				this.color_m3 = System.Drawing.Color.Cornsilk;
				this.color_moon = System.Drawing.Color.Gold;
				this.color_boy = System.Drawing.Color.CornflowerBlue;
				this.color_girl = System.Drawing.Color.Pink;
    	}
			if (temstart == 3) {
				this.color1 = System.Drawing.Color.ForestGreen;
				this.color11 = System.Drawing.Color.DarkGreen;
				this.color1_2 = System.Drawing.Color.DarkGreen;
				this.color2 = System.Drawing.Color.Black;
				this.color3 = System.Drawing.Color.LightGray;
				this.color4 = System.Drawing.Color.White;
				this.color5 = System.Drawing.Color.MistyRose;
				
				this.color_z1 = System.Drawing.Color.LightCoral;
				this.color_z2 = System.Drawing.Color.IndianRed;
				this.color_z3 = System.Drawing.Color.DarkSeaGreen;
				this.color_z4 = System.Drawing.Color.SeaGreen;
				this.color_m1 = System.Drawing.Color.Pink;
				this.color_m2 = System.Drawing.Color.SkyBlue;
				this.color_m3 = System.Drawing.Color.Cornsilk;
				this.color_moon = System.Drawing.Color.Gold;
				this.color_boy = System.Drawing.Color.CornflowerBlue;
				this.color_girl = System.Drawing.Color.Pink;
    	}
			if (temstart == 4) {
				this.color1 = System.Drawing.Color.IndianRed;
				this.color11 = System.Drawing.Color.Brown;
				this.color1_2 = System.Drawing.Color.Brown;
				this.color2 = System.Drawing.Color.Black;
				this.color3 = System.Drawing.Color.LightGray;
				this.color4 = System.Drawing.Color.White;
				this.color5 = System.Drawing.Color.MistyRose;
				
				this.color_z1 = System.Drawing.Color.LightCoral;
				this.color_z2 = System.Drawing.Color.IndianRed;
				this.color_z3 = System.Drawing.Color.DarkSeaGreen;
				this.color_z4 = System.Drawing.Color.SeaGreen;
				this.color_m1 = System.Drawing.Color.Pink;
				this.color_m2 = System.Drawing.Color.SkyBlue;
				this.color_m3 = System.Drawing.Color.Cornsilk;
				this.color_moon = System.Drawing.Color.Gold;
				this.color_boy = System.Drawing.Color.CornflowerBlue;
				this.color_girl = System.Drawing.Color.Pink;
    	}
    	
    	// Saving happens only on a user theme change with a profile open; calls made during
    	// loading pass 0.
    	if(MenuProfFile != "" & n == 1){    	
				// MenuProfFile has the form folder\folder.prof, so m[0] is the profile folder.
				string[] m = MenuProfFile.Split('\\');   		
    			string filer = polput + "\\" + m[0] + "\\" + m[0] + ".t";
    			double ddt = temstart;
    			System.IO.BinaryWriter filew;
				try {				
					filew = new System.IO.BinaryWriter(new System.IO.FileStream(filer, System.IO.FileMode.Create));
    			} catch {
          			return;
    			}
    			try {
          			filew.Write(ddt);
          			filew.Close();
				} catch {
          			return;
				}
    	} 
    	int oo = MenuProfIndex;
    	MenuProfIndex = -1;
    	start = 1;
    	ReadFil();
    	MenuProfIndex = oo;	
		}
		
		/// <summary>
		/// Menu handler that shows the what's-new window.
		/// </summary>
		void NewProg(System.Object obj, EventArgs ea) {
			NewProgVis();
		}

		/// <summary>
		/// Shows the what's-new window, modeless and topmost. Its check box starts checked when
		/// n.wc exists; MainFormLoad opens this window at start only when n.wc is missing. The text
		/// box loads start_&lt;langS&gt;.rtf and falls back to start_en.rtf.
		/// </summary>
		void NewProgVis() {
			OprogForm niv = new OprogForm();
			niv.TopMost = true;
			niv.Text = myLang[57].ToString();
			niv.pictureBox1.BackgroundImage = this.pictureBox1.BackgroundImage;
			niv.l1.Text = myLang[76].ToString()+"  "+bildver;
			niv.CheckBox1.Text = myLang[59].ToString();
			niv.copir = "";
			string t2 = "1. Исправлены ошибки\n2. Уточнены некоторые алгоритмы";
			niv.tb.Text = t2;
			
			string file1 = polput + "\\n.wc";
			if (System.IO.File.Exists(file1)) {
				niv.CheckBox1.Checked = true;
			}
			
			// Target position is the form's horizontal centre plus 150 px, 130 px below its top.
			// The window height is the form height minus 162 px.
			int wl = this.Left+this.Width - this.Width / 2 + 150;
			int wt = this.Top +130;
			int h = this.Height-162;
			System.Drawing.Point location1 = new System.Drawing.Point(wl, wt);
			
			niv.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			
			niv.ClientSize = new System.Drawing.Size(300, h);
			niv.tb.Size = new System.Drawing.Size(niv.ClientSize.Width-4, niv.ClientSize.Height-140);
			niv.CheckBox1.Location = new System.Drawing.Point(10, niv.ClientSize.Height-55);
			niv.b1.Location = new System.Drawing.Point(niv.ClientSize.Width/2-30, niv.ClientSize.Height-30);
			
			niv.tb.Margin = new System.Windows.Forms.Padding(10);
			niv.tb.Clear();
			niv.ControlBox = true;

			// LoadFile throws if the fallback file is missing as well.
			string fl = polput + "\\start_" + langS + ".rtf";
			if (System.IO.File.Exists(fl)) {
				niv.tb.LoadFile(fl);
			} else {
				niv.tb.LoadFile(polput + "\\start_en.rtf");
			}
			niv.Show();
			niv.DesktopLocation = location1;
		}
		
		/// <summary>
		/// Edits one holiday list file in polput\langS. RadioButton3 picks adding or replacing an
		/// entry (vid1 0); otherwise an entry is deleted (vid1 1). A list file holds its title
		/// string and then repeated records of day double, month double and text string. Both paths
		/// read the whole file until EndOfStreamException and rewrite it completely with
		/// FileMode.Create.
		/// </summary>
		void RedSpisPr(System.Object obj, EventArgs ea) {
			DelSpisPrForm redspw = new DelSpisPrForm();
			redspw.MenuGosName = MenuGosName;
			redspw.MenuReligName = MenuReligName;
			redspw.LangS = langS;
			redspw.Text = myLang[134].ToString();
			redspw.b1.Text = "Ok";
			redspw.ClientSize = new System.Drawing.Size(450, 230); 
			redspw.groupBox3.Visible = true;
			redspw.groupBox1.Text = myLang[145].ToString();
			redspw.RadioButton1.Text = myLang[146].ToString();
			redspw.RadioButton2.Text = myLang[147].ToString();
			redspw.groupBox2.Text = myLang[148].ToString();
			redspw.groupBox3.Text = myLang[149].ToString();
			redspw.RadioButton3.Text = myLang[150].ToString();
			redspw.RadioButton4.Text = myLang[151].ToString();
			
			// The list picker must return a selection, because its index is used to find the file
			// name in list.
			if((redspw.ShowDialog() == DialogResult.OK)) {
				int ind1 = redspw.ComboBox1.SelectedIndex;
				string name1 = redspw.ComboBox1.Items[ind1].ToString();
				string fil1 = redspw.list[ind1].ToString();
				int vid1 = 0;
				if(redspw.RadioButton3.Checked) {
					vid1 = 0;
				} else {
					vid1 = 1;
				}
				string filer2 = polput+"\\"+langS+"\\"+fil1;
				if(System.IO.File.Exists(filer2)) {
					if(vid1 == 0) {
						System.Collections.ArrayList mass1 = new System.Collections.ArrayList();
						string nazv = null;
						System.IO.BinaryReader filer1;
						try {				
							filer1 = new System.IO.BinaryReader(new System.IO.FileStream(filer2, System.IO.FileMode.OpenOrCreate));
    					} catch {
							return;
						}
						try {
							int sss1 = 0;
							while (true) {
								if(sss1 == 0) {
									// Record 0 is the list's title and is written back first.
									nazv = filer1.ReadString();	
								} else {
									double del1 = filer1.ReadDouble();
									double mes1 = filer1.ReadDouble();
									string izm1 = filer1.ReadString();
									// Records are held as day|month|text strings and split again
									// when the file is rewritten.
									string str1 = del1+"|"+mes1+"|"+izm1.Trim();
									mass1.Add(str1);
								}
								sss1++;
							}
						}
						catch(System.IO.EndOfStreamException) {
						}
						filer1.Close();
						filer1 = null;
						
						NewPrazForm newpraz = new NewPrazForm();
						newpraz.prazdnfil = filer2;
						string pp = myLang[140].ToString()+": "+name1;
						newpraz.pname = pp;
						newpraz.groupBox1.Text = myLang[141].ToString();
						newpraz.l1.Text = myLang[142].ToString();
						newpraz.l2.Text = myLang[144].ToString();
						newpraz.l3.Text = myLang[143].ToString();
						if((newpraz.ShowDialog() == DialogResult.OK)) {	
							System.IO.BinaryWriter filer = new System.IO.BinaryWriter(new System.IO.FileStream(filer2, System.IO.FileMode.Create));
							try {
								filer.Write(nazv);
								int cko = mass1.Count;
								double newden = double.Parse((newpraz.ud1.Value).ToString());
								double newmes = double.Parse((newpraz.ud2.Value).ToString());
								string newizm = newpraz.t1.Text;
								string tt1 = newizm.Trim();
								int yes1 = 0;
								// Copies every record. A record with the new entry's day and month
								// asks whether to replace it. Either answer sets yes1, so the new
								// entry is not appended a second time below.
								for(int en = 0; en < cko;en++ ) {								
									string row = mass1[en].ToString();
									string[] mm = null;
									mm = row.Split('|');
									double der = double.Parse(mm[0]);
									double der1 = double.Parse(mm[1]);
									string der2 = mm[2];	
									int nnn = 1;
									if(der1 == newmes & der == newden) {
										nnn = 0;
									}
									if(nnn == 1) {
										filer.Write(der);
										filer.Write(der1);
										filer.Write(der2);
									} else {
										if (MessageBox.Show(myLang[136].ToString(),"", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
												filer.Write(newden);
												filer.Write(newmes);
												filer.Write(tt1);
												yes1 = 1;										
											} else {
												filer.Write(der);
												filer.Write(der1);
												filer.Write(der2);
												yes1 = 1;
											}
									}
								}
								// With no clash, the new entry is appended after all existing
								// records.
								if(yes1 == 0) {
									filer.Write(newden);
									filer.Write(newmes);
									filer.Write(tt1);
								}
								MessageBox.Show(myLang[137].ToString(),"", MessageBoxButtons.OK, MessageBoxIcon.Information);
							} catch {
								MessageBox.Show(myLang[138].ToString(),"!", MessageBoxButtons.OK, MessageBoxIcon.Error);       			
          						return;
							}
							filer.Close();
							filer = null;
						}
						newpraz = null;
						mass1.Clear();
						mass1 = null;
					}
					if(vid1 == 1) {
						DelPrazdnForm delprw = new DelPrazdnForm();
						System.Collections.ArrayList list1 = new System.Collections.ArrayList();
						delprw.Text = myLang[166].ToString();
						delprw.groupBox1.Text = myLang[167].ToString();
						string naz = null;
						System.IO.BinaryReader filer1;
						try {				
							filer1 = new System.IO.BinaryReader(new System.IO.FileStream(filer2, System.IO.FileMode.OpenOrCreate));
    					} catch {
							return;
						}
						try {
							int sss1 = 0;
							while (true) {
								if(sss1 == 0) {
									naz = filer1.ReadString();	
								} else {
									double del1 = filer1.ReadDouble();
									double mes1 = filer1.ReadDouble();
									string izm1 = filer1.ReadString();
									string delday1 = del1.ToString();
									string me1 = delday1;
									// The display line pads a one-digit day with two spaces and a
									// one-digit month with a zero. For example, day 5 and month 3
									// give '  5.03    text'; lb.Sorted then orders the lines by
									// this text.
									if (delday1.Length == 1) {
										me1 = "  "+delday1;
									}
									string mesday = mes1.ToString();
									string mesday1 = mesday;
									if (mesday.Length == 1) {
										mesday1 = "0"+mesday;
									}
									string delstr = me1+"."+mesday1+"    "+izm1.Trim();
									delprw.lb.Items.Add((object)delstr);
									string str1 = del1+"|"+mes1+"|"+izm1.Trim();
									list1.Add(str1);
								}
								sss1++;
							}
						}
						catch(System.IO.EndOfStreamException) {
						}
						filer1.Close();
						filer1 = null;
						
						delprw.lb.Sorted = true;
						string pp = delprw.Text+": "+naz;
						delprw.Text = pp;
						if(delprw.ShowDialog() == DialogResult.OK) {
							if(delprw.lb.SelectedIndex >= 0) {
								string sel = delprw.lb.SelectedItem.ToString();
								// Parsing reverses the display form. Trimming gives '5.03
								// text', the first space-separated part is '5.03', and splitting
								// that at '.' gives 5 and 3. Every record with that day and month
								// is left out of the rewrite.
								string sel1 = sel.Trim();
								string[] mass = null;
								mass = sel1.Split(' ');
								string[] mass1 = null;
								mass1 = mass[0].Split('.');
								System.IO.BinaryWriter filer = new System.IO.BinaryWriter(new System.IO.FileStream(filer2, System.IO.FileMode.Create));
								try {
									filer.Write(naz);
									int cko = list1.Count;
									for(int s =0; s < cko; s++) {
										int zap = 1;
										string row = list1[s].ToString();
										string[] mm = null;
										mm = row.Split('|');
										double der = double.Parse(mm[0]);
										double der1 = double.Parse(mm[1]);
										string der2 = mm[2];
										if((der == double.Parse(mass1[0]) && der1 == double.Parse(mass1[1]))) {
											zap = 0;
										}
										if(zap == 1) {
											filer.Write(der);
											filer.Write(der1);
											filer.Write(der2);
										}
									}
								} catch {
									MessageBox.Show(myLang[138].ToString(),"!", MessageBoxButtons.OK, MessageBoxIcon.Error);       			
          							return;
								}
								filer.Close();
								filer = null;
								MessageBox.Show(myLang[139].ToString(),"", MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
						}
						list1.Clear();
						list1 = null;
						delprw = null;
					}
				}
			}
			redspw = null;
		}
		
		/// <summary>
		/// Deletes a chosen holiday list file after confirmation, then rebuilds the state or
		/// religion menu it belonged to. Rebuilding loses the check mark, so the checked entry's
		/// file name is noted first and its check restored afterwards. The loaded holiday table and
		/// MenuGosIndex or MenuReligIndex are left as they were.
		/// </summary>
		void DelSpisPr(System.Object obj, EventArgs ea) {
			DelSpisPrForm del_spiw = new DelSpisPrForm();
			
			del_spiw.MenuGosName = MenuGosName;
			del_spiw.MenuReligName = MenuReligName;
			del_spiw.LangS = langS;
			del_spiw.Text = myLang[135].ToString();
			del_spiw.b1.Text = "Delete";
			del_spiw.groupBox1.Text = myLang[145].ToString();
			del_spiw.RadioButton1.Text = myLang[146].ToString();
			del_spiw.RadioButton2.Text = myLang[147].ToString();
			del_spiw.groupBox2.Text = myLang[148].ToString();
			
			del_spiw.groupBox3.Text = myLang[149].ToString();
			del_spiw.RadioButton3.Text = myLang[150].ToString();
			del_spiw.RadioButton4.Text = myLang[151].ToString();
			del_spiw.ClientSize = new System.Drawing.Size(450, 160); 
			del_spiw.groupBox3.Visible = false;
			if((del_spiw.ShowDialog() == DialogResult.OK)) {
				int ind1 = del_spiw.ComboBox1.SelectedIndex;
				string name1 = del_spiw.ComboBox1.Items[ind1].ToString();
				string fil1 = del_spiw.list[ind1].ToString();
				string filer1 = polput+"\\"+langS+"\\"+fil1;
				if(System.IO.File.Exists(filer1)) {
					// The confirmation shows both the list's title and its file name.
					DialogResult dss = (MessageBox.Show(myLang[201].ToString()+"\n"+name1+"\n ("+fil1+") ?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question));
					if(dss == DialogResult.Yes) {
						System.IO.File.Delete(filer1);
						MessageBox.Show(myLang[202].ToString()+"\n"+name1+"\n ("+fil1+")","", MessageBoxButtons.OK, MessageBoxIcon.Information );
					}
				}
				// RadioButton1 selects state lists (.gos); otherwise religion lists (.rel) are
				// handled.
				if(del_spiw.RadioButton1.Checked) {
					string var1 = "";
					for (int i = 0; i < this.mainMenu1.MenuItems[2].MenuItems.Count; i++) {
						if (this.mainMenu1.MenuItems[2].MenuItems[i].Checked) {
							object obj1 = new object();
							obj1 = this.mainMenu1.MenuItems[2].MenuItems[i];
							MenGos deG = (MenGos)obj1;
							var1 = deG.GosI;
							obj1 = null;
							deG = null;
							break;
						}
					}
					MenuGosZag();
					if (var1 != "") {
						for (int i = 0; i < this.mainMenu1.MenuItems[2].MenuItems.Count; i++) {
							object obj2 = new object();
							obj2 = this.mainMenu1.MenuItems[2].MenuItems[i];
							MenGos de1G = (MenGos)obj2;
							if (var1 == de1G.GosI) {
								this.mainMenu1.MenuItems[2].MenuItems[i].Checked = true;
								obj2 = null;
								de1G = null;
								break;
							}
						}
					}
				} else {
					string inde1 = "";
					for (int i = 0; i < this.mainMenu1.MenuItems[3].MenuItems.Count; i++) {
						if (this.mainMenu1.MenuItems[3].MenuItems[i].Checked) {
							object index = new object();
							index = this.mainMenu1.MenuItems[3].MenuItems[i];
							MenRelig indexRelig = (MenRelig)index;
							inde1 = indexRelig.ReligI;
							index = null;
							indexRelig = null;
							break;
						}
					}
					MenuReligZag();
					if (inde1 != "") {
						for (int i = 0; i < this.mainMenu1.MenuItems[3].MenuItems.Count; i++) {
							object index = new object();
							index = this.mainMenu1.MenuItems[3].MenuItems[i];
							MenRelig indexRelig = (MenRelig)index;
							if (inde1 == indexRelig.ReligI) {
								this.mainMenu1.MenuItems[3].MenuItems[i].Checked = true;
								index = null;
								indexRelig = null;
								break;
							}
						}
					}
				}
			}
			del_spiw = null;
		}
		
		/// <summary>
		/// Creates a holiday list file that holds only its title, which must be at least 3
		/// characters after trimming. The file name joins the current year, month, day, hour,
		/// minute and second without padding, plus .gos or .rel. For example, 14:05:09 on day 6 of
		/// month 2 gives the year followed by 261459. FileMode.Create replaces any file that
		/// already has that name.
		/// </summary>
		void NewSpisPr(System.Object obj, EventArgs ea) {
			NewSpisPrForm newspisw = new NewSpisPrForm();
			newspisw.Text = myLang[152].ToString();
			newspisw.groupBox1.Text = myLang[145].ToString();
			newspisw.RadioButton1.Text = myLang[146].ToString();
			newspisw.RadioButton2.Text = myLang[147].ToString();
			newspisw.groupBox2.Text = myLang[153].ToString();
			if((newspisw.ShowDialog() == DialogResult.OK)) {
				string naz = newspisw.t1.Text.Trim();
				if(naz.Length >= 3) {
					string spisfil3 = null;
					System.DateTime dtn = System.DateTime.Now;
					if(newspisw.RadioButton1.Checked == true) {
						spisfil3 = ".gos";
					} else {
						spisfil3 = ".rel";
					}
					string spisfil2 = dtn.Year +""+ dtn.Month +""+ dtn.Day +""+ dtn.Hour +""+ dtn.Minute +""+ dtn.Second +""+ spisfil3;
					string spisfil1 = polput + "\\" + langS + "\\" +spisfil2;
					string fnaz1 = newspisw.t1.Text.Trim();
					System.IO.BinaryWriter filer;
					try {				
						filer = new System.IO.BinaryWriter(new System.IO.FileStream(spisfil1, System.IO.FileMode.Create));
    				} catch {
						MessageBox.Show(myLang[154].ToString(),"!", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					try {
						filer.Write(naz);
						filer.Close();
					} catch {
          				return;
					}
					// Rebuilds the menu the new file belongs to and restores the current check
					// mark by file name.
					if(newspisw.RadioButton1.Checked == true) {
						string var1 = "";
						for (int i = 0; i < this.mainMenu1.MenuItems[2].MenuItems.Count; i++) {
							if (this.mainMenu1.MenuItems[2].MenuItems[i].Checked) {
								object obj1 = new object();
								obj1 = this.mainMenu1.MenuItems[2].MenuItems[i];
								MenGos deG = (MenGos)obj1;
								var1 = deG.GosI;
								obj1 = null;
								deG = null;
								break;
							}
						}
						MenuGosZag();
						if (var1 != "") {
							for (int i = 0; i < this.mainMenu1.MenuItems[2].MenuItems.Count; i++) {
								object obj2 = new object();
								obj2 = this.mainMenu1.MenuItems[2].MenuItems[i];
								MenGos de1G = (MenGos)obj2;
								if (var1 == de1G.GosI) {
									this.mainMenu1.MenuItems[2].MenuItems[i].Checked = true;
									obj2 = null;
									de1G = null;
									break;
								}
							}
						}
					} else {
						string inde1 = "";
						for (int i = 0; i < this.mainMenu1.MenuItems[3].MenuItems.Count; i++) {
							if (this.mainMenu1.MenuItems[3].MenuItems[i].Checked) {
								object index = new object();
								index = this.mainMenu1.MenuItems[3].MenuItems[i];
								MenRelig indexRelig = (MenRelig)index;
								inde1 = indexRelig.ReligI;
								index = null;
								indexRelig = null;
								break;
							}
						}
						MenuReligZag();
						if (inde1 != "") {
							for (int i = 0; i < this.mainMenu1.MenuItems[3].MenuItems.Count; i++) {
								object index = new object();
								index = this.mainMenu1.MenuItems[3].MenuItems[i];
								MenRelig indexRelig = (MenRelig)index;
								if (inde1 == indexRelig.ReligI) {
									this.mainMenu1.MenuItems[3].MenuItems[i].Checked = true;
									index = null;
									indexRelig = null;
									break;
								}
							}
						}
					}
				} else {
					MessageBox.Show(myLang[155].ToString(),"!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			newspisw = null;
		}
		
		/// <summary>
		/// Shows the about box. After the text is filled in, the first line is made bold by
		/// selecting that line's length plus one character and setting SelectionFont. Select(0, 0)
		/// then removes the visible selection.
		/// </summary>
		void Oprog(System.Object obj, EventArgs ea)
		{
			OprogForm oprg = new OprogForm();
			oprg.Text = myLang[27].ToString();
			oprg.pictureBox1.BackgroundImage = this.pictureBox1.BackgroundImage;
			oprg.l1.Text = "Registered to: "+namreg;
			oprg.copir = copir;
			
			
			string t2 = ""+bildname+"\n \nversion: "+bildver+"\ndate: "+bilddat+"\n";
			t2 += "\nDevelopers: \nGarnotra Ilya- idea, development, programming, design;\n";
			t2 += "\nOur thanks to:\nGarnotraa Svetlana- picture; \n\nUsed programs:\nSharpDevelop 2.0  http://www.sharpdevelop.net/ \nInkscape           http://www.inkscape.org/ \nGIMP                 http://www.gimp.org/ \n \nSupport:\nWebsite: http://www.solvivel.example/\nE-mail:    mailto:info@solvivel.example\n";
			oprg.tb.Text = t2;
			
			int counttb = oprg.tb.Lines[0].Length;
			
			oprg.tb.Size = new System.Drawing.Size(oprg.ClientSize.Width-4, oprg.ClientSize.Height-140);
			oprg.b1.Location = new System.Drawing.Point(oprg.ClientSize.Width/2-30, oprg.ClientSize.Height-30);
			oprg.b1.DialogResult = System.Windows.Forms.DialogResult.OK;
			oprg.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			oprg.tb.Select(0, counttb+1);
			oprg.tb.SelectionFont = new System.Drawing.Font("Tahoma", 9, FontStyle.Bold);
			
			oprg.tb.Select(0, 0);
			oprg.ShowDialog();
		}
		
		/// <summary>
		/// Registration dialog. On OK, otde becomes 5, the name is kept for the about box, the
		/// Register item is disabled and the grid is rebuilt. With otde non-zero, the rebuilt grid
		/// shows buttons for all months of the current year.
		/// </summary>
		void Reg(System.Object obj, EventArgs ea)
		{
			RegForm reg = new RegForm();
			reg.Text = myLang[26].ToString();
			reg.pictureBox1.BackgroundImage = this.pictureBox1.BackgroundImage;
			reg.l1.Text = myLang[157].ToString();
			reg.l2.Text = myLang[158].ToString();
			if((reg.ShowDialog() == DialogResult.OK)) {
				otde = 5;
				namreg = reg.t1.Text.Trim();
				this.mainMenu1.MenuItems[7].MenuItems[3].Enabled = false;
    			this.start = 1;
    			this.srokviz = 1;
				ReadFil();
			}
		}
		
		/// <summary>
		/// Opens help.chm beside the executable with its associated viewer. A missing file or
		/// missing association shows the localized error text.
		/// </summary>
		void Help(System.Object obj, EventArgs ea)
		{
			try{
				System.Diagnostics.Process.Start(polput + "\\help.chm");
			} catch {
				string error1 = myLang[160].ToString();
				MessageBox.Show(error1,"Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}			
		}
		
		/// <summary>
		/// Shows the colour legend. With a real profile open (neither none nor the no-profile
		/// entry), it also passes the cycle values and uses a 280 px window; otherwise it passes
		/// zeros and uses 230 px.
		/// </summary>
		void Legend(object sender, System.EventArgs e)
		{	
			LegendForm leg = new LegendForm();			
			leg.pictureBox1.BackgroundImage = this.pictureBox1.BackgroundImage;
			leg.color_z1 = color_z1;
			leg.color_z2 = color_z2;
			leg.color_z3 = color_z3; 
			leg.color_z4 = color_z4;  
			
			leg.Text = myLang[24].ToString();
			leg.str = myLang[125].ToString();
			leg.str1 = myLang[126].ToString();
			leg.str2 = myLang[162].ToString();
			leg.str3 = myLang[163].ToString();
			leg.str4 = myLang[164].ToString();
			
			// 'Real profile' means an index of 0 or more that is not MenuProfMax.
			if (MenuProfIndex != MenuProfMax & MenuProfIndex >= 0) {
				leg.srokmax = srokmax;
				leg.srokmin = srokmin;
				leg.sroksred = srok;
				leg.srokvidel = srokvid;
				leg.and = srokand;
				leg.end = srokend;
				leg.ovul = Ovul;
				leg.imya = MenuProfName;
				
				leg.ClientSize = new System.Drawing.Size(400, 280);
				leg.b1.Location = new System.Drawing.Point(leg.ClientSize.Width/2-30, leg.ClientSize.Height-30);
			}     
			else {
				leg.srokmax = 0;
				leg.srokmin = 0;
				leg.sroksred = 0;
				leg.srokvidel = 0;
				leg.and = 0;
				leg.end = 0;
				leg.ovul = 0;
				
				leg.ClientSize = new System.Drawing.Size(400, 230);
				leg.b1.Location = new System.Drawing.Point(leg.ClientSize.Width/2-30, leg.ClientSize.Height-30);
			}
			
			if((leg.ShowDialog() == DialogResult.OK)) {
				leg.Close();
			}
		}		
		
		/// <summary>
		/// Edits the open profile. Its .prof file holds the name and the password (empty when
		/// none), then eight doubles: cycle length, longest, shortest, phase-2 days, Ovul (0 for
		/// automatic), anchor year, anchor month and anchor day. The values fill the dialog, and on
		/// OK they are written back in the same order and copied into the live fields. The
		/// profile's caption is updated in three menus before the grid and tray are recomputed.
		/// </summary>
		void RedProf(System.Object sender, System.EventArgs e){
			string filer = polput+"\\"+MenuProfFile;
			string nazn = null;
			string nazn1 = null;
			double yyy1 = 0;
			double yyy2 = 0;
			double yyy3 = 0;
			double yyy4 = 0;
			double yyy5 = 0;
			double yyy6 = 0;
			double yyy7 = 0;
			double yyy8 = 0;
			int yyy10 = 0;
			
			if (System.IO.File.Exists(filer)) {
					try {
						// Any read failure, such as a file with fewer than these ten values,
						// abandons the edit silently.
						System.IO.BinaryReader filew = new System.IO.BinaryReader(new System.IO.FileStream(filer, System.IO.FileMode.Open));
						nazn = filew.ReadString();
						nazn1 = filew.ReadString();
						yyy1 = filew.ReadDouble();
						yyy2 = filew.ReadDouble();
						yyy3 = filew.ReadDouble();
						yyy4 = filew.ReadDouble();
						yyy5 = filew.ReadDouble();
						yyy6 = filew.ReadDouble();
						yyy7 = filew.ReadDouble();
						yyy8 = filew.ReadDouble();
						filew.Close();
					} catch {
						return;
					}
					// A non-empty stored password fills and enables the password box and sets
					// passauto.
					if (nazn1.Trim() == "") {
						yyy10 = 0;
					}
					if (nazn1.Trim() != "") {
						yyy10 = 1;
					}
			}
					
					NewProfForm newprofwr = new NewProfForm();
					newprofwr.t1.Text = nazn;					
					newprofwr.Text = myLang[184].ToString()+": "+nazn;
					newprofwr.groupBox1.Text = myLang[170].ToString();
					newprofwr.l1.Text = myLang[171].ToString();
					newprofwr.l2.Text = myLang[172].ToString();
					newprofwr.l3.Text = myLang[173].ToString();
					newprofwr.l4.Text = myLang[174].ToString();
					newprofwr.groupBox2.Text = myLang[175].ToString();
					newprofwr.CheckBox1.Text = myLang[176].ToString();
					newprofwr.groupBox3.Text = myLang[177].ToString();
					newprofwr.l6.Text = myLang[178].ToString();
					newprofwr.l7.Text = myLang[179].ToString();
					newprofwr.l8.Text = myLang[180].ToString();
					newprofwr.groupBox4.Text = myLang[181].ToString();
					newprofwr.l9.Text = myLang[182].ToString();
					newprofwr.CheckBox2.Text = myLang[183].ToString();
					if (yyy10 == 0) {
						newprofwr.passauto = 0;
						newprofwr.t2.Text = "";
						newprofwr.t2.Enabled = false;
						newprofwr.CheckBox2.Checked = false;
					}
					if (yyy10 == 1) {
						newprofwr.passauto = 1;
						newprofwr.pass = nazn1;
						newprofwr.t2.Text = nazn1;
						newprofwr.t2.Enabled = true;
						newprofwr.CheckBox2.Checked = true;
					}
					// Dialog fields map as follows: ud1 longest, ud2 shortest, ud3 length, ud4
					// phase-2 days, ud6 Ovul, ud7 year, ud8 month, ud9 day. The casts truncate the
					// stored doubles.
					newprofwr.ud1.Value = (decimal)((int)yyy2);
					newprofwr.ud2.Value = (decimal)((int)yyy3);
					newprofwr.ud3.Value = (decimal)((int)yyy1);
					newprofwr.ud4.Value = (decimal)((int)yyy4);
					if (yyy5 == 0) {
						newprofwr.ovulauto = 1;
						newprofwr.CheckBox1.Checked = true;
						newprofwr.ud6.Enabled = false;
					} else {
						newprofwr.ovulauto = 0;
						newprofwr.ovul = (int)yyy5;
						newprofwr.CheckBox1.Checked = false;
						newprofwr.ud6.Value = (decimal)((int)yyy5);
					}
					newprofwr.ud7.Value = (decimal)((int)yyy6);
					newprofwr.ud8.Value = (decimal)((int)yyy7);
					newprofwr.ud9.Value = (decimal)((int)yyy8);					
					if((newprofwr.ShowDialog() == DialogResult.OK)) {
						string nazn2 = newprofwr.t1.Text.Trim();
						string nazn3 = newprofwr.t2.Text.Trim();
						
    					double yyyy1 = 0;
						double yyyy2 = (double)newprofwr.ud1.Value;
						double yyyy3 = (double)newprofwr.ud2.Value;
						double yyyy4 = (double)newprofwr.ud3.Value;
						double yyyy5 = (double)newprofwr.ud4.Value;
    					double yyyy6 = (double)newprofwr.ud7.Value;
    					double yyyy7 = (double)newprofwr.ud8.Value;
    					double yyyy8 = (double)newprofwr.ud9.Value;
    					// With the automatic box unchecked, the chosen Ovul is stored; with it
    					// checked, 0 is stored, meaning automatic.
    					if (!newprofwr.CheckBox1.Checked) {
							yyyy1 = (double)newprofwr.ud6.Value;
						} else {
							yyyy1 = 0;
						}						
						if (newprofwr.CheckBox2.Checked) {
							nazn3 = newprofwr.t2.Text.Trim();
						} else {
							nazn3 = "";
						}
						string passss = "";
						passss = nazn3;
						System.IO.BinaryWriter filew;
						try {				
							filew = new System.IO.BinaryWriter(new System.IO.FileStream(filer, System.IO.FileMode.Create));
    					} catch {
							MessageBox.Show("The File of the profile is not created!", "!", MessageBoxButtons.OK, MessageBoxIcon.Error);       			
          					return;
    					}
    					try {
							// The write order must match the readers here and in ZagrDanProf.
							filew.Write(nazn2);
							filew.Write(passss);
							filew.Write(yyyy4);
							filew.Write(yyyy2);
							filew.Write(yyyy3);
							filew.Write(yyyy5);
							filew.Write(yyyy1);
							filew.Write(yyyy6);
							filew.Write(yyyy7);
							filew.Write(yyyy8);
							filew.Close();
							this.GODsrok = (int)yyyy6;
    						this.srokden = (int)yyyy8;
    						this.srokmes = (int)yyyy7;
    						this.srok = (int)yyyy4;
    						this.srokmax = (int)yyyy2;
    						this.srokmin = (int)yyyy3;
    						this.srokvid = (int)yyyy5;
    						this.Ovul = (int)yyyy1;

							this.MenuProfName = nazn2;
							// The open profile's entry is the checked one in the Profile menu.
							for (int i = 0; i < this.mainMenu1.MenuItems[1].MenuItems.Count; i++) {
								if (this.mainMenu1.MenuItems[1].MenuItems[i].Checked) {
									this.mainMenu1.MenuItems[1].MenuItems[i].Text = nazn2;
									break;
								}
							}
							
							// In the delete menu, the open profile's entry is the one that is
							// disabled.
							for (int i = 0; i < this.mainMenu1.MenuItems[0].MenuItems[2].MenuItems.Count; i++) {
								if (!this.mainMenu1.MenuItems[0].MenuItems[2].MenuItems[i].Enabled) {
									this.mainMenu1.MenuItems[0].MenuItems[2].MenuItems[i].Text = nazn2;
									break;
								}
							}
							
							// Default-profile entries are matched by folder name, which is the
							// first part of MenuProfFile.
							for (int i = 0; i < this.mainMenu1.MenuItems[0].MenuItems[5].MenuItems.Count; i++) {
							    MenProfStartMen prstt = (MenProfStartMen)this.mainMenu1.MenuItems[0].MenuItems[5].MenuItems[i];
							    string[] m = null;
								m = MenuProfFile.Split('\\');
								if (prstt.ProfI == m[0]) {
									this.mainMenu1.MenuItems[0].MenuItems[5].MenuItems[i].Text = nazn2;
									break;
								}
							}
				        
    					} catch {
          					return;
    					}	
    					filew = null;
						start = 1;
						srokviz = 1;
						ReadFil();
						DenCikla();
						TrayTextIcon();
					}
					newprofwr = null;
	        		System.GC.Collect();
					System.GC.WaitForPendingFinalizers();
					System.GC.Collect();    
		}
		
		/// <summary>
		/// Creates a profile folder named from the current timestamp, down to milliseconds. Inside
		/// it go a .prof file in the same layout RedProf uses and an empty .profz notes file. The
		/// three profile menus are then rebuilt. The check on the open profile and its disabled
		/// delete entry are restored by folder name, and MenuProfIndex is re-pointed because
		/// positions can shift.
		/// </summary>
		void NewProf(System.Object sender, System.EventArgs e){
			NewProfForm newprofw = new NewProfForm();
			newprofw.Text = myLang[169].ToString();
			newprofw.groupBox1.Text = myLang[170].ToString();
			newprofw.l1.Text = myLang[171].ToString();
			newprofw.l2.Text = myLang[172].ToString();
			newprofw.l3.Text = myLang[173].ToString();
			newprofw.l4.Text = myLang[174].ToString();
			newprofw.groupBox2.Text = myLang[175].ToString();
			newprofw.CheckBox1.Text = myLang[176].ToString();
			newprofw.groupBox3.Text = myLang[177].ToString();
			newprofw.l6.Text = myLang[178].ToString();
			newprofw.l7.Text = myLang[179].ToString();
			newprofw.l8.Text = myLang[180].ToString();
			
			
			newprofw.groupBox4.Text = myLang[181].ToString();
			newprofw.l9.Text = myLang[182].ToString();
			newprofw.CheckBox2.Text = myLang[183].ToString();

			if((newprofw.ShowDialog() == DialogResult.OK)) {
				System.DateTime dtn = System.DateTime.Now;
 				// For example, 14:05:09.123 on day 6 of month 2 gives a folder named the year
 				// followed by 261459123, since the parts are joined without padding.
 				string spisfil1 = dtn.Year +""+ dtn.Month +""+ dtn.Day +""+ dtn.Hour +""+ dtn.Minute +""+ dtn.Second+""+dtn.Millisecond;
 				
				System.IO.Directory.CreateDirectory(polput+"\\"+spisfil1);
				
				
				string spisfil2 = spisfil1 + ".prof";
				string filer = polput+"\\" + spisfil1 + "\\" +  spisfil2;
				string spisfil3 = spisfil1 + ".profz";
				string filerz = polput+"\\" + spisfil1 + "\\"  + spisfil3;
				string fnaz1 = newprofw.t1.Text.Trim();
				string fnaz2 = newprofw.t2.Text.Trim();
				double yyyy1 = 0;
				double yyyy2 = (double)newprofw.ud1.Value;
				double yyyy3 = (double)newprofw.ud2.Value;
				double yyyy4 = (double)newprofw.ud3.Value;
				double yyyy5 = (double)newprofw.ud4.Value;
				double yyyy6 = (double)newprofw.ud7.Value;
				double yyyy7 = (double)newprofw.ud8.Value;
				double yyyy8 = (double)newprofw.ud9.Value;
    			if (!newprofw.CheckBox1.Checked) {
					yyyy1 = (double)newprofw.ud6.Value;
				} else {
					yyyy1 = 0;
				}
				if (newprofw.CheckBox2.Checked) {
					fnaz2 = newprofw.t2.Text.Trim();
				} else {
					fnaz2 = "";
				}
				string passss = fnaz2;
				System.IO.BinaryWriter filew;
				try {				
					// OpenOrCreate on a newly made folder starts from an empty file.
					filew = new System.IO.BinaryWriter(new System.IO.FileStream(filer, System.IO.FileMode.OpenOrCreate));
    			} catch {
					MessageBox.Show("Файл профиля не создан!", "!", MessageBoxButtons.OK, MessageBoxIcon.Error);       			
          			return;
    			}
    			try {
          			filew.Write(fnaz1);
          			filew.Write(passss);
          			filew.Write(yyyy4);
          			filew.Write(yyyy2);
          			filew.Write(yyyy3);
          			filew.Write(yyyy5);
          			filew.Write(yyyy1);
          			filew.Write(yyyy6);
					filew.Write(yyyy7);
					filew.Write(yyyy8);
          			filew.Close();
				} catch {
          			return;
				}
    			filew = null;
				System.IO.BinaryWriter filews;
				try {				
					filews = new System.IO.BinaryWriter(new System.IO.FileStream(filerz, System.IO.FileMode.OpenOrCreate));
					filews.Close();
    			} catch {
					MessageBox.Show("Файл записей профиля не создан!", "!", MessageBoxButtons.OK, MessageBoxIcon.Error);       			
          			return;
    			}
				filews = null;
				string spss = "";
				for (int i = 0; i < this.mainMenu1.MenuItems[1].MenuItems.Count; i++) {
					if (this.mainMenu1.MenuItems[1].MenuItems[i].Checked) {
						object obj1 = new object();
						obj1 = this.mainMenu1.MenuItems[1].MenuItems[i];
						MenProf deG = (MenProf)obj1;
						spss = deG.ProfI;
						obj1 = null;
						break;
					}
				}
				
				string spss1 = "";
				for (int i = 0; i < this.mainMenu1.MenuItems[0].MenuItems[2].MenuItems.Count; i++) {
					if (!this.mainMenu1.MenuItems[0].MenuItems[2].MenuItems[i].Enabled) {
						object obj1 = new object();
						obj1 = this.mainMenu1.MenuItems[0].MenuItems[2].MenuItems[i];
						MenProfDelMen deG = (MenProfDelMen)obj1;
						spss1 = deG.ProfI;
						obj1 = null;
						break;
					}
				}
				
				this.MenuProfZag();
				if (spss != "") {
					for (int i = 0; i < this.mainMenu1.MenuItems[1].MenuItems.Count; i++) {
						object obj = new object();
						obj = this.mainMenu1.MenuItems[1].MenuItems[i];
						MenProf de1G = (MenProf)obj;
						if (spss == de1G.ProfI) {
							this.mainMenu1.MenuItems[1].MenuItems[i].Checked = true;
							this.MenuProfIndex = i;
							break;
						}
						obj = null;
					}
				}
				if (spss1 != "") {
					for (int i = 0; i < this.mainMenu1.MenuItems[0].MenuItems[2].MenuItems.Count; i++) {
						object obj = new object();
						obj = this.mainMenu1.MenuItems[0].MenuItems[2].MenuItems[i];
						MenProfDelMen de1G = (MenProfDelMen)obj;
						if (spss1 == de1G.ProfI) {
							this.mainMenu1.MenuItems[0].MenuItems[2].MenuItems[i].Enabled = false;
							break;
						}
						obj = null;
					}
				}
			}
			// Refreshes the Profile caption count and the no-profile caption, as Lang does.
			int gmp = mainMenu1.MenuItems[1].MenuItems.Count-2;
			string defglav = myLang[9].ToString() +" (" +gmp.ToString()+")";
			this.mainMenu1.MenuItems[1].Text = defglav;
			this.mainMenu1.MenuItems[1].MenuItems[mainMenu1.MenuItems[1].MenuItems.Count-1].Text = myLang[10].ToString();
		}
		
		/// <summary>
		/// Menu exit. Closing the main form ends Application.Run.
		/// </summary>
		void CloseForm(System.Object obj, System.EventArgs e)
		{
			System.GC.Collect();
			System.GC.WaitForPendingFinalizers();
			System.GC.Collect();
			this.Close();		
		}
		
		/// <summary>
		/// Toggles the sex-probability shading and rebuilds the grid. The shading itself is worked
		/// out per day in MainFormPaint.
		/// </summary>
		void PolVid(System.Object sender, System.EventArgs e)
		{	
			if (Pol == 0) {
				this.mainMenu1.MenuItems[5].MenuItems[0].Checked = true;
				Pol = 1;
			} else {
				this.mainMenu1.MenuItems[5].MenuItems[0].Checked = false;
				Pol = 0;
			}
			start = 1;
    		ReadFil();
		}
		
		/// <summary>
		/// Adds a contact mark for the right-clicked day. The dialog is primed with the day, month,
		/// phase code and localized labels. On OK, a record (day, month, phase and rating as
		/// doubles, then the text) is appended to &lt;GOD&gt;.m in the profile folder and copied
		/// into KontaktMassStr, and the grid is rebuilt. An older record for the same day stays in
		/// the file; KontaktZagr keeps the last one it reads.
		/// </summary>
		void RedMetka(System.Object sender, System.EventArgs e){
			RedMetkaForm redotm = new RedMetkaForm();
			redotm.mes = red_mes;
			redotm.den = red_den;
			redotm.faz = red_den_faz;
			redotm.mesname = (string)this.MES[red_mes-1];
			redotm.top = myLang[194].ToString();

			redotm.t1.ReadOnly = false;
			redotm.l2.Text = myLang[195].ToString();
			redotm.l1.Text = myLang[196].ToString();
			redotm.l3.Text = myLang[197].ToString();
			
			redotm.color_faz2 = color_z1; 
			redotm.color_faz3 = color_z2;
			redotm.color_faz4 = color_z3; 
			redotm.color_faz5 = color_z4;

			redotm.color1 = color1;
			redotm.color2 = color4;
			redotm.color3 = color_m1;

			if((redotm.ShowDialog() == DialogResult.OK)) {
				string vvm = "\\";
				char[] vvm1 = vvm.ToCharArray();
				string[] vvm2 = null;
				vvm2 = MenuProfFile.Split(vvm1); 
				string vvm3 = vvm2[0];
				// Marks are stored per year, as folder\<year>.m.
				string filer = polput +"\\"+vvm3+"\\"+GOD.ToString()+".m";
				System.IO.BinaryWriter filew;
				try {				
					filew = new System.IO.BinaryWriter(new System.IO.FileStream(filer, System.IO.FileMode.Append));
    			} catch {
					MessageBox.Show("Файл не создан!", "!", MessageBoxButtons.OK, MessageBoxIcon.Error);       			
          			return;
    			}

    			try {
          			double yy1 = red_den;
          			double yy2 = red_mes;
          			double yy3 = redotm.faz;
          			double yy4 = redotm.ocenka;
          			string yy5 = redotm.t1.Text.Trim();
          			filew.Write(yy1);
          			filew.Write(yy2);
          			filew.Write(yy3);
          			filew.Write(yy4);
          			filew.Write(yy5);
          			filew.Close();
          			this.KontaktMassStr[(int)yy2, (int)yy1, 0] = yy1.ToString();
					this.KontaktMassStr[(int)yy2, (int)yy1, 1] = yy2.ToString();
          			this.KontaktMassStr[(int)yy2, (int)yy1, 2] = yy3.ToString();
          			this.KontaktMassStr[(int)yy2, (int)yy1, 3] = yy4.ToString();
          			this.KontaktMassStr[(int)yy2, (int)yy1, 4] = yy5.ToString();
				} catch {
          			return;
				}
    			this.start = 1;
				ReadFil();
			}
		}
		
		/// <summary>
		/// After confirmation, removes every mark of the right-clicked day from the year's .m file.
		/// All records are read; matching ones are cleared from KontaktMassStr and the rest are
		/// kept as day|month|phase|rating|text strings. The file is then recreated from those
		/// strings and the grid rebuilt.
		/// </summary>
		void DelMetka(System.Object sender, System.EventArgs e){
			double mescc = red_mes;
			double daycc = red_den;
			string str1 = daycc+"."+mescc+"."+GOD.ToString();
			DialogResult dsa = MessageBox.Show(myLang[199].ToString()+"\n"+str1+" ?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			str1 = null;
			
			if(dsa==DialogResult.Yes)
			{
				string vvm = "\\";
				char[] vvm1 = vvm.ToCharArray();
				string[] vvm2 = null;
				vvm2 = MenuProfFile.Split(vvm1); 
				string vvm3 = vvm2[0];
				string nazM = polput +"\\"+vvm3+"\\"+GOD.ToString()+".m";
				
				System.Collections.ArrayList massStr = new System.Collections.ArrayList();
				
				if (System.IO.File.Exists(nazM)) {

					System.IO.BinaryReader filew;
					try {
						filew = new System.IO.BinaryReader(new System.IO.FileStream(nazM, System.IO.FileMode.OpenOrCreate));
					} catch {
						return;
					}
					try {
						while(true) {
							double m = filew.ReadDouble();
							double p = filew.ReadDouble();
							double f = filew.ReadDouble();
							double o = filew.ReadDouble();
							string t = filew.ReadString();
							// A record matches only when both its month and its day equal the
							// right-clicked day.
							if(p== mescc &  m== daycc) {
								this.KontaktMassStr[(int)p, (int)m, 0] = null;
								this.KontaktMassStr[(int)p, (int)m, 1] = null;
								this.KontaktMassStr[(int)p, (int)m, 2] = null;
								this.KontaktMassStr[(int)p, (int)m, 3] = null;
								this.KontaktMassStr[(int)p, (int)m, 4] = null;
							} else {
								string rowStrn2 = m+"|"+p+"|"+f+"|"+o+"|"+t;
								massStr.Add(rowStrn2);
							}
						}
					}
					catch(System.IO.EndOfStreamException){
					}
					filew.Close();
					
					System.IO.BinaryWriter filews;
					try {
						filews = new System.IO.BinaryWriter(new System.IO.FileStream(nazM, System.IO.FileMode.Create));
					} catch {
						MessageBox.Show("Файл не создан!", "!", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					try {
						for (int i =0; i < massStr.Count;i++) {
							string rowStr = massStr[i].ToString();
							string[] rowStrs = null;
							rowStrs = rowStr.Split('|');
							double m = double.Parse(rowStrs[0]);
							double p = double.Parse(rowStrs[1]);
							double f = double.Parse(rowStrs[2]);
							double o = double.Parse(rowStrs[3]);
							string t = rowStrs[4];
							filews.Write(m);
							filews.Write(p);
							filews.Write(f);
							filews.Write(o);
							filews.Write(t);
						}
						filews.Close();
					} catch {
						return;
					}
					
					this.start = 1;
					this.ReadFil();
				}
				massStr.Clear();
				massStr = null;
			}
		}
		
		/// <summary>
		/// Shows the stored mark of the right-clicked day read-only, parsing its strings back from
		/// KontaktMassStr. MainFormPaint attaches this handler only to days that have a mark.
		/// </summary>
		void VisMetka(System.Object sender, System.EventArgs e){
			RedMetkaForm redotm = new RedMetkaForm();
			redotm.t1.ReadOnly = true;
			redotm.mes = Int32.Parse(this.KontaktMassStr[red_mes, red_den,1]);
			redotm.mesname = (string)this.MES[redotm.mes-1];
			redotm.den = Int32.Parse(this.KontaktMassStr[red_mes, red_den,0]);
			redotm.t1.Text = this.KontaktMassStr[red_mes, red_den,4];
			redotm.faz = Int32.Parse(this.KontaktMassStr[red_mes, red_den,2]);
			redotm.chek = Int32.Parse(this.KontaktMassStr[red_mes, red_den,3]);

			redotm.l2.Text = "Запись";
			redotm.top = "Просмотр метки контакта";
			
			
			redotm.color_faz2 = color_z1; 
			redotm.color_faz3 = color_z2;
			redotm.color_faz4 = color_z3; 
			redotm.color_faz5 = color_z4;

			redotm.color1 = color1;
			redotm.color2 = color4;
			redotm.color3 = color_m1;
			redotm.ShowDialog();
		}
		
		/// <summary>
		/// Toggles the moon overlay and rebuilds the grid. Turning it off also resets moonsvig, so
		/// no run carries into the next paint.
		/// </summary>
		void MoonsVid(System.Object sender, EventArgs e)
		{
			if (!this.mainMenu1.MenuItems[4].MenuItems[0].Checked) {
				this.mainMenu1.MenuItems[4].MenuItems[0].Checked = true;
				MoonStart = 1;
				this.start = 1;
			} else {
				this.mainMenu1.MenuItems[4].MenuItems[0].Checked = false;
				MoonStart = 0;
				moonsvig = 0;
				this.start = 1;
			}
			ReadFil();
		}
		
		/// <summary>
		/// Appends the 7 weekday and 12 month names from fixed myLang lines. It does not clear the
		/// lists itself.
		/// </summary>
		void Nedel() {
			DNI.Add(myLang[35].ToString());
			DNI.Add(myLang[36].ToString());
			DNI.Add(myLang[37].ToString());
			DNI.Add(myLang[38].ToString());
			DNI.Add(myLang[39].ToString());
			DNI.Add(myLang[40].ToString());
			DNI.Add(myLang[41].ToString());
			MES.Add(myLang[42].ToString());
			MES.Add(myLang[43].ToString());
			MES.Add(myLang[44].ToString());
			MES.Add(myLang[45].ToString());
			MES.Add(myLang[46].ToString());
			MES.Add(myLang[47].ToString());
			MES.Add(myLang[48].ToString());
			MES.Add(myLang[49].ToString());
			MES.Add(myLang[50].ToString());
			MES.Add(myLang[51].ToString());
			MES.Add(myLang[52].ToString());
			MES.Add(myLang[53].ToString());
		}
		
		/// <summary>
		/// Normalises the cycle limits, then asks for a repaint. srokmax is raised and srokmin
		/// lowered to srok when needed. Then srokend = srokmax - 11 and srokand = srokmin - 18,
		/// with srokand falling back to srokvid + 1 when not positive. For example, srok 28,
		/// srokmax 30, srokmin 26 and srokvid 5 give srokend 19 and srokand 8; srokmin 18 would
		/// give 0 and therefore srokand 6.
		/// </summary>
		void Viz() {
			if (srokmax <= srok) {
				srokmax = srok;
			}
			if (srokmin >= srok) {
				srokmin = srok;
			}
			
    		this.srokend = srokmax-11;
    		this.srokand = srokmin-18;
    		
    		if(srokand <= 0) {
    			srokand = srokvid + 1;
    		}
			this.Invalidate();
		}
		
		/// <summary>
		/// Reads no file. It disposes every day button (knop_) and tooltip panel (podskaz_), then
		/// calls Viz to repaint. The repaint creates new buttons only if start is 1 by then, so
		/// callers set start before calling.
		/// </summary>
		void ReadFil() {
			int s123 = this.Controls.Count;
			int kol1 = 0;
			for (int i = 0; i < s123; i++) {
				string nameforma1 = this.Controls[i].Name.ToString();
				int ind = nameforma1.IndexOf("knop_");
				int ind1 = nameforma1.IndexOf("podskaz_");
				int knop1 = 0;
				if (ind >= 0) {
					knop1 = 1;
				} else if (ind1 >= 0) {
					knop1 = 1;
				}
				if (knop1 == 1) {
					// Disposing removes the control from Controls and shifts later ones down, so
					// the index and the bound step back to re-examine the same slot.
					this.Controls[i].Dispose();
					kol1++;
					s123--;
					i--;
				}
				nameforma1 = null;
			}
			{
				System.GC.Collect();
				System.GC.WaitForPendingFinalizers();
				System.GC.Collect();
			}
			Viz();
		}
		
		/// <summary>
		/// Draws the header, the program name and version, and twelve month boxes in a 4 x 3 grid;
		/// when start is 1, it also creates the day buttons. For each month it finds the cycle day
		/// of the 1st from the anchor date, then steps day, weekday column and cycle day together.
		/// The weekday of 1 January comes from a day count mod 7 from a fixed Monday. start is
		/// cleared at the end, so later repaints only redraw the boxes.
		/// </summary>
		void MainFormPaint(object sender, System.Windows.Forms.PaintEventArgs e){
			System.Drawing.Graphics graphics = e.Graphics;
			//linia sversu okna
   			System.Drawing.SolidBrush blackBrush1 = new System.Drawing.SolidBrush(System.Drawing.Color.White);
   			System.Drawing.Pen blackPen1 = new System.Drawing.Pen(System.Drawing.Color.Black, 1);
   			System.Drawing.Rectangle rect1 = new Rectangle(10, 10, this.ClientSize.Width-22, 70);
   			graphics.FillRectangle(blackBrush1, rect1);
			graphics.DrawRectangle(blackPen1, rect1);
			blackBrush1 = null;
			blackPen1 = null;
			//linia sversu okna
   			System.Drawing.SolidBrush blackBrush2 = new System.Drawing.SolidBrush(color1);
   			System.Drawing.Pen blackPen2 = new System.Drawing.Pen(System.Drawing.Color.Black, 1);
   			System.Drawing.Rectangle rect2 = new Rectangle(10, 10, this.ClientSize.Width-22, 20);
   			graphics.FillRectangle(blackBrush2, rect2);
			graphics.DrawRectangle(blackPen2, rect2);
			//сообщение сверху окна
			System.Drawing.Font drawFont2 = new System.Drawing.Font("Tahoma", 11, FontStyle.Bold, GraphicsUnit.World);
   			System.Drawing.SolidBrush drawBrush2 = new System.Drawing.SolidBrush(color4);
			// The header text is the year, followed by the profile name, list names, moon caption
			// and sex label when each is active, joined with ' - '.
			string tt2=GOD.ToString();
   			string pol1=myLang[16].ToString();
   			if(MenuProfName != "" ){
				tt2=tt2+" - "+MenuProfName;
			}
			if(MenuGosName != "" ){
				tt2=tt2+" - "+MenuGosName;
			}
			if(MenuReligName != "" ){
				tt2=tt2+" - "+MenuReligName;
			}
			if(MoonStart == 1){
				tt2=tt2+" - "+this.mainMenu1.MenuItems[4].MenuItems[0].Text;
			}
			if(this.Pol == 1){
				tt2=tt2+" - "+pol1;
			}
   			graphics.DrawString(tt2,drawFont2,drawBrush2,15,15);
			blackBrush2 = null;
			blackPen2 = null;
			drawFont2 = null;
			drawBrush2 = null;
			tt2 = null;
			pol1 = null;
			//название программы
			bildname = myLang[76].ToString();
			System.Drawing.Font drawFont22 = new System.Drawing.Font("Tahoma", 12, FontStyle.Bold, GraphicsUnit.World);
   			System.Drawing.SolidBrush drawBrush22 = new System.Drawing.SolidBrush(color2);
			graphics.DrawString(bildname,drawFont22,drawBrush22,320,40);
			drawFont22 = null;
			drawBrush22 = null;
			//версия программы
			System.Drawing.Font drawFont23 = new System.Drawing.Font("Tahoma", 8);
			System.Drawing.Font drawFont24 = new System.Drawing.Font("Tahoma", 7);
   			System.Drawing.SolidBrush drawBrush23 = new System.Drawing.SolidBrush(System.Drawing.Color.Gray);
   			System.Drawing.SolidBrush drawBrush24 = new System.Drawing.SolidBrush(System.Drawing.Color.DarkGray);
   			string bildver1 = myLang[75].ToString()+bildver;
   			graphics.DrawString(bildver1,drawFont23,drawBrush23,320,55);
			drawFont23 = null;
			drawBrush23 = null;
			bildver1 = null;
			int xst = xstart;
			int yst = ystart;
			//ширина клоннки календаря
			int xll = xl;
			//высота клоннки календаря
			int yll = yl;
			int xstart1 = xst;
			int ystart1 = yst;
			int xl1 = xll;
			int yl1 = yll;
			//счётчик колонок месяцев
			int cmes = 0;
			//высчитка первого дня года
			System.DateTime kurgod1 = new System.DateTime(1900, 12, 24);
			dt2 = new System.DateTime(GOD, 1, 01);
			System.TimeSpan ss11 = dt2 - kurgod1;
			int ss22 = int.Parse(ss11.TotalDays.ToString());
			int ss33 = ss22/7;
			int ss44 = ss22 - (ss33*7);
			if (langShem == "en") {
				ss44 = ss44+1;
				if (ss44 >= 7) {
					ss44 = 0;
				}
			}
			int ss55 = ss44;
			//высчитка фаз луны
			if (MoonStart == 1) {
				// Minutes from the reference moment to 1 January, reduced modulo cekcik, give
				// minmuun: how far into the current cycle the year starts. The reference time is
				// on a whole minute, so TotalMinutes is whole as well.
				System.DateTime kurgod1min = new System.DateTime(1900, 1, 15, 20, 24, 0);
				System.TimeSpan ss11min = dt2 - kurgod1min;
				int ss22min = int.Parse(ss11min.TotalMinutes.ToString());
				int ss33min =  System.Math.Abs(ss22min);
				cekden = 1440;
				int brrr1 = ss33min/cekcik;
				moonsvig = 0;
				minmuun = ss33min - (brrr1*cekcik);
			}
			kolknopok = 0;
			int sss33 = 0;
			// The loop runs once per month k, 0 to 11. cmes is the column within the current row
			// of boxes.
			for (int k = 0; k < 12; k++) {
				// The box for month k sits at x = xstart + cmes * (xl + 10), so each column is 150
				// px wide.
				int dnimes = System.DateTime.DaysInMonth(GOD, k+1);
				int xtt2 = xstart1+(xll*cmes)+10*cmes;
				int ytt2 = yst;
				// Finds the cycle day of the 1st of this month. The day before the anchor is used,
				// stepping back a month or a year when the anchor is day 1. The distance to the
				// 1st is reduced modulo srok, and its sign picks the direction. Example: anchor
				// day 7 of month 5 and srok 28; for month 6 the distance from day 6 of month 5 is
				// 26, so the 1st is day 26. If the anchor is 13 days after the 1st, the 1st is day
				// 28 - 13 = 15; an exact multiple gives day srok.
				System.DateTime dtsrokmes = new System.DateTime(GOD, k+1, 1);
				int srokden1 = 1;
				int GODsrok1 = GODsrok;
				int srokmes1 = srokmes;
				if (srokden == 1) {
					srokmes1 = srokmes-1;
					if (srokmes == 1) {
						srokmes1 = 12;
						GODsrok1 = GODsrok-1;
					}
					int dnimesold = System.DateTime.DaysInMonth(GODsrok1, srokmes1);
					srokden1 = dnimesold;
				} else {
					srokden1 = srokden-1;
				}
				System.DateTime dtsrokden = new System.DateTime(GODsrok1, srokmes1, srokden1);
				System.TimeSpan ss112 = dtsrokmes - dtsrokden;
				int ss222 = int.Parse(ss112.TotalDays.ToString());
				int ss2221 = System.Math.Abs(ss222);
    			// With no cycle length set, the distance itself is used as the length.
    			if( srok == 0) {
    				srok = ss2221;
    			}
				int ss333 = ss2221/ srok;
				int ss444 = ss2221 - (ss333* srok);
				if (ss222 >= 0 && ss444 > 0) {
					sroknumden = ss444;
				} else {
					sroknumden = srok-ss444;
				}
				System.Drawing.SolidBrush brush1 = new System.Drawing.SolidBrush(System.Drawing.Color.White);
   				System.Drawing.Pen pen1 = new System.Drawing.Pen(System.Drawing.Color.Black, 1);
   				System.Drawing.Rectangle rect1a = new Rectangle(xtt2, ytt2, xll, yll);
   				graphics.FillRectangle(brush1, rect1a);
				graphics.DrawRectangle(pen1, rect1a);
				brush1 = null;
				System.Drawing.SolidBrush brush2 = new System.Drawing.SolidBrush(color1);
   				System.Drawing.Pen pen2 = new System.Drawing.Pen(System.Drawing.Color.Black, 1);
   				System.Drawing.Rectangle rect2a = new Rectangle(xtt2, ytt2-15, xll, 15);
   				graphics.FillRectangle(brush2, rect2a);
				graphics.DrawRectangle(pen2, rect2a);
				System.Drawing.Font drawFont1a = new System.Drawing.Font("Tahoma", 8);
   				System.Drawing.SolidBrush drawBrush1a = new System.Drawing.SolidBrush(color4);
				graphics.DrawString((string)this.MES[k],drawFont1a,drawBrush1a,xtt2+2,ytt2-14);
				// tetd is the last month index that gets buttons in the current year: 11 when otde
				// is set, otherwise the current month minus 1.
				int tetd = 5;
				if (otde != 0) {
					tetd = 11;
				} else {
					tetd = DateTime.Now.Month-1;
				}
				
				brush2 = null;
				pen2 = null;
				drawFont1a = null;
				drawBrush1a = null;
				System.Drawing.SolidBrush brush1c = new System.Drawing.SolidBrush(System.Drawing.Color.LightGray);
				System.Drawing.Rectangle rect1c = new Rectangle(xtt2+1, ytt2+1, xll-1, yll-(yll-20));
   				graphics.FillRectangle(brush1c, rect1c);
				brush1c = null;
				// Weekend shading covers the last two columns in the Monday-first layout, or the
				// first and last columns in the Sunday-first layout.
				if (langShem == "rus") {
					System.Drawing.SolidBrush brush1b = new System.Drawing.SolidBrush(color5);
					System.Drawing.Rectangle rect1b = new Rectangle(xtt2+100, ytt2+20, 40, yll-20);
   					graphics.FillRectangle(brush1b, rect1b);
   					brush1b = null;
				} else {
					System.Drawing.SolidBrush brush1b = new System.Drawing.SolidBrush(color5);
					System.Drawing.Rectangle rect1b = new Rectangle(xtt2+120, ytt2+20, 20, yll-20);
   					graphics.FillRectangle(brush1b, rect1b);
					System.Drawing.Rectangle rect1b2 = new Rectangle(xtt2+1, ytt2+20, 20, yll-20);
   					graphics.FillRectangle(brush1b, rect1b2);
					brush1b = null;
				}
				//надписи в календаре
				int tr = xtt2+2;
				int tr2 = ytt2+4;
				int zal = xtt2+20;
				int tzal = ytt2+yll; 
				int dzal1 = ytt2+20; 
				int dzal2 = xll+xtt2;
				System.Drawing.Font drawFont1d = new System.Drawing.Font("Tahoma", 8);
   				System.Drawing.SolidBrush drawBrush1d = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
				// Draws the column headings and grid lines, 20 px per cell. Saturday and Sunday
				// headings are red in either layout.
				for (int kkk = 0; kkk < 7; kkk++) {
					if (langS == "rus") {
						if (kkk == 5 | kkk == 6) {
							drawBrush1d.Color = System.Drawing.Color.Red;
						}
					} else 
						if (kkk == 0 | kkk == 6) {
							drawBrush1d.Color = System.Drawing.Color.Red;
						} else {
							drawBrush1d.Color = System.Drawing.Color.Black;
						}
   					graphics.DrawString((string)DNI[kkk],drawFont1d,drawBrush1d,tr,tr2);
   					tr = tr+20;
					if(kkk < 6) {
						System.Drawing.Point point1 = new Point(zal, yst);
   						System.Drawing.Point point2 = new Point(zal, tzal);
   						System.Drawing.Point point1a = new Point(xtt2, dzal1);
   						System.Drawing.Point point2b = new Point(dzal2, dzal1);
   						graphics.DrawLine(pen1, point1, point2);
						graphics.DrawLine(pen1, point1a, point2b);
						dzal1 = dzal1 + 20;
   						zal = zal+20;
					}
				}
				drawFont1d = null;
				drawBrush1d = null;

				int ddd = 1;
				int gggst = xtt2+4;
				// The first day's x is offset by its weekday column at 20 px per column. ss55
				// carries over between months, so each month starts one column after the previous
				// month ended.
				int ggg = gggst+(ss55*20);
				int hhh = ytt2+4+20;
				for (int i = 0; i <dnimes; i++) {
					int sr1 = ggg-3;
					int sr = hhh-3;
					int sdd1 = 0;
					// sdd1 decides whether this day may get a button: always in other years, and
					// in the current year only for months up to tetd.
					System.DateTime dtn1 = System.DateTime.Now;
					if(dtn1.Year.ToString() == GOD.ToString()) {
						if(k <= tetd){
							sdd1 = 1;
						} else {
							sdd1 = 0;
						}
					} else {
						sdd1 = 1;
					}
					// The moon counting and the shading below run only for days that get a button.
					if(start == 1 & sdd1 == 1) {	
						int kras = 0;
    					
						// Pol shading for PolKnop: code 1 from Ovul to Ovul + 2, and code 2 after
						// srokand and before Ovul. With Ovul 0, srokand + 4 is used for this test
						// only, and Ovul is set back to 0 afterwards. Example: srokand 8 and Ovul
						// 0 give 12, so days 9 to 11 get code 2 and days 12 to 14 get code 1.
						if(this.Pol == 1 && this.MenuProfMax != this.MenuProfIndex && this.MenuProfIndex >= 0) {
							int g1 = 0;
							if (Ovul == 0) {
								Ovul = srokand+4;
								g1 = 1;
							}
							
    						if(sroknumden >= Ovul & sroknumden <= Ovul+2) {
            					kras=1;
    						}
							if(sroknumden > srokand & sroknumden < Ovul) {
            					kras=2;
            				}
            				if (g1 == 1) {
            					Ovul = 0;
            				}
						}
					
   						// Advances one day's worth of minutes. When the next day would reach
   						// cekcik, the count wraps and a run starts: moonsvig becomes 1 and is
   						// raised to 2 at once. It reaches 3 and 4 on the following days before the
   						// end-of-day reset, so three consecutive days carry a moon value.
   						if(MoonStart == 1){						
							minmuun = minmuun+cekden;							
							if(minmuun+cekden >= cekcik){
								moonsvig = 1;
								int minmuun1 = minmuun - cekcik;
								minmuun = minmuun1;
							}
							if(moonsvig > 0){
								moonsvig++;
							}
    					}
    					int prazn = -1;
    					int praznST = -1;
						int praznST3 = -1;
    					int den1 = i + 1;
    					int mes1 = k + 1;
    					string praznDen1 = null;
						// The tables are indexed [month, day], both 1-based, and a non-null field
						// 0 means an entry exists. ddd always equals den1, so the later den1 ==
						// prazn tests mean 'this day has an entry'.
						if (ProfPrazdnStr[mes1, den1, 0] != null) {
							praznST = ddd;
							praznDen1 = this.ProfPrazdnStr[mes1, den1, 2];
						}
						
						int MetkaST = -1;
						int MetkaMen = 0;
						string MetkaString = null;
						string MetkaFaza = null;
						string MetkaOcenka = null;
						if (KontaktMassStr[mes1, den1, 0] != null) {
							MetkaMen = ddd;
							MetkaST =  Int32.Parse(KontaktMassStr[mes1, den1, 3]);
							MetkaString = KontaktMassStr[mes1, den1, 4];
							MetkaFaza = KontaktMassStr[mes1, den1, 2];
							MetkaOcenka = KontaktMassStr[mes1, den1, 3];
						}
						
						string GosPrazdnDen1 = null;
						if(MenuGosIndex >= 0 && GosPrazdnStr[mes1, den1, 0] != null) {
							prazn=ddd;
							GosPrazdnDen1 = this.GosPrazdnStr[mes1, den1, 2];
						}
						string ReligPrazdnDen1 = null;
						if (MenuReligIndex >= 0 && ReligPrazdnStr[mes1, den1, 0] != null) {
							praznST3 = ddd;
							ReligPrazdnDen1 = this.ReligPrazdnStr[mes1, den1, 2];
						} 
						
		    			// Buttons are created only when a profile index is set and srokviz is 1.
		    			if(this.MenuProfIndex >= 0 &this.srokviz == 1) {
		    				PnelS knop1a = new PnelS();
		    				knop1a.Location = new System.Drawing.Point(sr1, sr);
							knop1a.PolKnop = kras;
							knop1a.MouseDown +=new MouseEventHandler(VidText);
							// Today's date gets seg = 1.
							if(MESS == mes1 && DENS == den1){
								knop1a.seg = 1;
							}
		    				// Each button carries its own context menu, filled with localized
		    				// captions and the day's list texts.
		    				ConMenuKn codenew1 = new ConMenuKn();
		    				codenew1.mes = mes1;
							codenew1.den = den1;
							if (MenuProfIndex != MenuProfMax) {
								codenew1.men_num = 1;
							}
							codenew1.pb1.Image = imageList1.Images[0];
							codenew1.pb2.Image = imageList1.Images[1];
							codenew1.pb3.Image = imageList1.Images[2];
							codenew1.pb4.Image = imageList1.Images[3];
							codenew1.pb5.Image = imageList1.Images[4];
							
		    				codenew1.god = GOD;
		    				codenew1.c1 = color1;
		    				codenew1.c2 = color4;
		    				codenew1.lang = langS;
		    				codenew1.langShem = langShem;
		    				codenew1.zod = new string[12];
		    				codenew1.zod[0] = myLang[85].ToString();
		    				codenew1.zod[1] = myLang[86].ToString();
		    				codenew1.zod[2] = myLang[87].ToString();
		    				codenew1.zod[3] = myLang[88].ToString();
		    				codenew1.zod[4] = myLang[89].ToString();
		    				codenew1.zod[5] = myLang[90].ToString();
		    				codenew1.zod[6] = myLang[91].ToString();
		    				codenew1.zod[7] = myLang[92].ToString();
		    				codenew1.zod[8] = myLang[93].ToString();
		    				codenew1.zod[9] = myLang[94].ToString();
		    				codenew1.zod[10] = myLang[95].ToString();
		    				codenew1.zod[11] = myLang[96].ToString();
		    				codenew1.ls = myLang[98].ToString();
		    				codenew1.gosud = myLang[11].ToString();
							codenew1.religi = myLang[12].ToString();
							codenew1.kontakt = myLang[99].ToString();
							codenew1.rojden = myLang[100].ToString();
							codenew1.phase = myLang[101].ToString();
							codenew1.fasic = new string[5];
							codenew1.fasic[0] = myLang[102].ToString();
							codenew1.fasic[1] = myLang[103].ToString();
							codenew1.fasic[2] = myLang[104].ToString();
							codenew1.fasic[3] = myLang[105].ToString();
							codenew1.fasic[4] = myLang[106].ToString();
							codenew1.ocenka = myLang[107].ToString();
							codenew1.komment = myLang[108].ToString();
							
							codenew1.zachvoz = myLang[110].ToString();
							codenew1.zachnevoz = myLang[111].ToString();
							codenew1.zacrog = myLang[112].ToString();
							codenew1.verzach = myLang[113].ToString();
							codenew1.rekdat = myLang[114].ToString();
							codenew1.segrog = myLang[115].ToString();
							codenew1.denfert = myLang[116].ToString();
							codenew1.dennofert = myLang[117].ToString();
							codenew1.ProfPrazdnString = praznDen1;
							codenew1.GosPrazdnString = GosPrazdnDen1;
							codenew1.ReligPrazdnString = ReligPrazdnDen1;
		    				
		    				knop1a.ContextMenu =codenew1;

		    				
		    				knop1a.den = i;
		    				knop1a.mes = k;
		    				knop1a.color_z1 = this.color_z1;
		    				knop1a.color_z2 = this.color_z2;
		    				knop1a.color_z3 = this.color_z3; 
		    				knop1a.color_z4 = this.color_z4; 
		    				knop1a.color_z5 = this.color5; 
		    				knop1a.color_z6 = this.color_m1;
		    				knop1a.color_z7 = this.color_m2; 
		    				knop1a.color_z8 = this.color_m3;
		    				knop1a.color_moon = this.color_moon; 
		    				knop1a.color_girl = this.color_girl;
		    				knop1a.color_boy = this.color_boy;
		    				
		    				knop1a.kras = 0;
		    				// Weekend flag: columns 5 and 6 in the Russian layout, 0 and 6
		    				// otherwise. The -1 may be replaced by a phase code just below.
		    				if(langS == "rus"){
		    					if(ss55 > 4) { 
									knop1a.kras = -1;   	
								}
							} else {
								if(ss55 == 0) {
									knop1a.kras = -1;
								}
								if(ss55 == 6) {
									knop1a.kras = -1;
								}
							}
							
							// Phase code for a real profile: 2 up to srokvid, 1 up to srokand, 3
							// up to ovul2 - 1, 4 on ovul2 and ovul2 + 1, and 3 again up to
							// srokend. Later days keep the weekend value. Example with srok 28,
							// srokvid 5, srokand 8, srokend 19 and Ovul 0 (so ovul2 13): days 1-5
							// get 2, 6-8 get 1, 9-12 get 3, 13-14 get 4 and 15-19 get 3.
							if(MenuProfMax != MenuProfIndex){
								int ff0 = 0;
								if (Ovul == 0) {
									ff0 = srok/2-1;
								} else {
									ff0 = Ovul;
								}
    							ovul2 = ff0;
    							if (sroknumden <= srokvid) {
            						knop1a.kras = 2;
    							} else 
    							if (sroknumden <= srokand) {
            						knop1a.kras = 1;
								} else 
								if(sroknumden <= ovul2-1) {
            						knop1a.kras = 3;
            					} else 
            					if(sroknumden <= ovul2+1) {
            						knop1a.kras = 4;
								} else 
									if (sroknumden <= srokend) {
            						knop1a.kras = 3;
    								}
    							// The context menu gets kras 1 for codes 3 and 4, along with the
    							// cycle values it displays.
    							codenew1.kras = 0;
    							if (knop1a.kras == 3 | knop1a.kras == 4) {
            						codenew1.kras = 1;
    							}
    							codenew1.sroknumden = sroknumden;
    							codenew1.ovul2 = ovul2;
				    	    	codenew1.id = k;
		    					codenew1.m = i;
		    					codenew1.srok = srok;
		    					codenew1.srokand = srokand;
		    					codenew1.srokend = srokend;
    						}
    						
		    				knop1a.dat = ddd.ToString();
		    				if(MoonStart == 1) {
								knop1a.moon = moonsvig;
		    				}
		    				
							if(langS == "rus"){
									if(ss55 > 4) {
                						knop1a.otd = 1;   	
									} else {
										knop1a.otd = 0;
									}
							} else 
									if(ss55 == 0) {
                						knop1a.otd = 1;
									} else 
										if(ss55 == 6) {
                							knop1a.otd = 1;
    									} else {
											knop1a.otd = 0;
    									}
							
							// For a day with a mark, the button shows the mark's rating and the
							// menu gets the view handler.
							if (MetkaMen == ddd) {
								knop1a.metki = MetkaST;
								codenew1.MetkaString = MetkaString;
								codenew1.MetkaFaza = MetkaFaza;
								codenew1.MetkaOcenka = MetkaOcenka;
								codenew1.vismet = new System.EventHandler(this.VisMetka);
							}
							
							if(den1 == prazn) {
								knop1a.vidpraz1 = 1;
								knop1a.GosPrazdnString = GosPrazdnDen1;
							}
							// Days with a note get edit and delete items; other days get an add
							// item. Both edit and add run RedLZap.
							if(den1 == praznST) {
								knop1a.vidpraz2 = 1;
								knop1a.ProfPrazdnString = praznDen1;
								codenew1.redzap_int = 1;
								System.Windows.Forms.MenuItem redzap = new System.Windows.Forms.MenuItem(myLang[77].ToString(), new System.EventHandler(this.RedLZap));
								codenew1.redzap = redzap;
								codenew1.delzap_int = 1;
								System.Windows.Forms.MenuItem delzap = new System.Windows.Forms.MenuItem(myLang[78].ToString(), new System.EventHandler(this.DelLZap));
								codenew1.delzap = delzap;
								redzap = null;
								delzap = null;
							} else {
								codenew1.addzap_int = 1;
								System.Windows.Forms.MenuItem addzap = new System.Windows.Forms.MenuItem(myLang[79].ToString(), new System.EventHandler(this.RedLZap));						
								codenew1.addzap = addzap;
								addzap = null;
							}
							
							// MetkaST holds the mark's rating, or -1 when there is none, so this
							// chooses between delete and add.
							if(MetkaST >= 0) {
								codenew1.delmet_int = 1;
								System.Windows.Forms.MenuItem delmet = new System.Windows.Forms.MenuItem(myLang[80].ToString(), new System.EventHandler(this.DelMetka));
								codenew1.delmet = delmet;
								delmet = null;
							} else {
								codenew1.addmet_int = 1;
								System.Windows.Forms.MenuItem addmet = new System.Windows.Forms.MenuItem(myLang[81].ToString(), new System.EventHandler(this.RedMetka));
								codenew1.addmet = addmet;
								addmet = null;
							}
							
							// Statistics are offered only for a real profile, not for the
							// no-profile entry.
							if (MenuProfMax != MenuProfIndex) {
								codenew1.statkontint = 1;
								System.Windows.Forms.MenuItem statkonts = new System.Windows.Forms.MenuItem(myLang[82].ToString(), new System.EventHandler(this.Statkonts));
								codenew1.statkont = statkonts;
								statkonts = null;
							}
							
							if(den1 == praznST3) {
								knop1a.vidpraz3 = 1;
								knop1a.ReligPrazdnString = ReligPrazdnDen1;
							}
							
							
							// The knop_ prefix is what ReadFil looks for when disposing. Setting
							// Parent adds the button to the form's controls.
							knop1a.Name = "knop_"+kolknopok.ToString();
		    				knop1a.Parent = this;
		    				knop1a = null;
		    				codenew1 = null;
		    				MetkaOcenka = null;
		    				MetkaFaza = null;
		    				MetkaString = null;
							kolknopok++;
		    			}
    				}
    				// Steps to the next day. x moves 20 px, the cycle day wraps from srok to 1,
    				// and after column 6 the weekday column returns to 0 on a new row.
    				ggg = ggg + 20;
					ddd++;
					sroknumden++;
					if (sroknumden == srok+1) {
						sroknumden = 1;
					}
					ss55++;
					if (ss55 == 7) {
						ss55 = 0;
						ggg = gggst;
						hhh = hhh + 20; 
					}
					if (MoonStart == 1) {
						if (moonsvig == 4) {
							moonsvig = 0;
						}
					}
					sss33++;
				}
				// After April and August, the next row of boxes starts yl + 20 = 160 px lower at
				// the left edge. cmes is set to -1 so the increment below makes it 0.
				if (k == 3 | k == 7) {
					yst  = yst + yll + 20;
					xst = xstart1;
					cmes = -1;
				}
				cmes++; 
			}
			
			// Buttons now exist. Later paints only redraw the boxes until a caller sets start
			// again.
			start = 0;
		}
		
		/// <summary>
		/// Builds today's tray summary from sroknumden, which DenCikla sets, using the same phase
		/// limits as the day buttons. The summary holds the phase icon and text, an estimate
		/// string, days until Ovul, days left in the cycle and 'day x of srok', and the balloon is
		/// then shown. Without a real profile, only the 'no profile' title is set.
		/// </summary>
		void TrayTextIcon() {
			int ff0 = 0;
			if (MenuProfName != "" & MenuProfIndex != this.MenuProfMax) {
				if (Ovul == 0) {
					ff0 = srok/2-1;
				} else {
					ff0 = Ovul;
				}
    			string sym1 = myLang[60].ToString();
    			int men = 0;
				notifyIcon1.Icon = this.trik5;
    			if (sroknumden <= srokvid) {
    				sym1 = myLang[61].ToString();
					notifyIcon1.Icon = this.trik1;
    			} else if (sroknumden <= srokand) {
    				sym1 = myLang[62].ToString();
					notifyIcon1.Icon = this.trik2;
				} else if (sroknumden <= ff0-1) {
					sym1 = myLang[63].ToString();
					men = 1;
					notifyIcon1.Icon = this.trik3;
				} else if (sroknumden <= ff0+1) {
					sym1 = myLang[64].ToString();
					men = 1;
					notifyIcon1.Icon = this.trik4;
				} else if (sroknumden <= srokend) {
					sym1 = sym1 = myLang[65].ToString();
					men = 1;
					notifyIcon1.Icon = this.trik3;
				}
				string s333 = null;
				string s111 = myLang[66].ToString();
    			string s444 = "%";
    			s333 = "~0-1";
				// For later phases, the estimate string depends on the distance from ff0; earlier
				// phases keep '~0-1'. With ff0 13: day 9 gives '~14', day 12 gives '~31', days 13
				// and 14 give '~33', day 15 gives '~5-10' and later days give '~1-5'. A '%' is
				// appended.
				if (men == 1) {
					if (sroknumden <= ff0-6) {
						s333 = "~1-2";
					} else if(sroknumden <= ff0-5) {
						s333 = "~10";
					} else if (sroknumden <= ff0-4) {
						s333 = "~14";
					} else if (sroknumden <= ff0-3) {
						s333 = "~16";
					} else if (sroknumden <= ff0-2) {
						s333 = "~27";
					} else if (sroknumden <= ff0-1) {
						s333 = "~31";
					} else if (sroknumden == ff0) {
						s333 = "~33";
					} else if (sroknumden == ff0+1) {
						s333 = "~33";
					} else if (sroknumden == ff0+2) {
						s333 = "~5-10";
					} else if (sroknumden > ff0+2) {
						s333 = "~1-5";
					} 
				}
				string s11 = s111+s333+s444+"\n";
				string s22 = null;
				// Days to Ovul. ff0 and ff0 + 1 get their own text; otherwise it is ff0 - day, or
				// srok added to that once the day is past. For example, day 20 with ff0 13 and
				// srok 28 gives 21.
				if (sroknumden == ff0+1 | sroknumden == ff0) {
					s22 = myLang[67].ToString();
				} else {
					int s1 = ff0 - sroknumden;
					if (s1 > 0) {
						s22 = myLang[68].ToString()+"\n   "+s1.ToString();
					} else {
						int s2 = srok + s1;
						s22 = myLang[68].ToString()+"\n   "+s2.ToString();
					}
				}
				string s33 = null;
				// Days left is srok minus the day, never below 0. During the first phase a
				// separate text is used instead.
				if (sroknumden <= srokvid) {
					s33 = myLang[69].ToString();
				} else {
					int s1 = srok-sroknumden;
					if (s1 < 0) {
						s1 = 0;
					}
					s33 = myLang[70].ToString()+s1.ToString();
				}
				
    			// Values above srok, which DenCikla can produce late in a month, are wrapped; for
    			// example, 30 with srok 28 shows as day 2.
    			int day1 = sroknumden;
    			if (sroknumden > srok) {
    				day1 = sroknumden - srok;
    			}
    			string ss111 = myLang[71].ToString()+day1.ToString()+" "+myLang[72].ToString()+" "+srok.ToString()+"\n";
				string ss222 = ss111 + myLang[73].ToString()+"  " + sym1 + "\n" +s11+ s22+"\n"+s33;
				
				System.DateTime D_n = System.DateTime.Now;
				string lk1 = D_n.ToShortDateString();
				notifyIcon1.BalloonTipTitle = lk1+" -- "+MenuProfName+"";
				notifyIcon1.BalloonTipText = ss222;
				notifyIcon1.ShowBalloonTip(0);
				ss222 = null;
				ss111 = null;
				sym1 = null;
				s11 = null;
				s22 = null;
				s33 = null;
			} else {
				notifyIcon1.BalloonTipTitle = myLang[74].ToString();
				notifyIcon1.BalloonTipText = " ";
			}
		}
		
		
		/// <summary>
		/// Rebuilds the Religion menu from every .rel file in the language folder. Each entry is
		/// captioned with the file's first string, its title, and numbered in order through indexI,
		/// which MenuRelig compares with MenuReligIndex. The menu caption shows the count. Failing
		/// to open a file returns early and leaves that caption unchanged.
		/// </summary>
		void MenuReligZag() {
			DirectoryInfo di = new DirectoryInfo(polput+"\\"+langS);
			this.mainMenu1.MenuItems[3].MenuItems.Clear();
			try
			{
				int koll_god = 0;
				foreach (FileInfo f in di.GetFiles("*.rel"))
				{
					string rrrr = f.Name;
					System.EventHandler MenClick = new EventHandler(MenuRelig);
					MenRelig menlp = new MenRelig();
					menlp.ReligI = rrrr;
					menlp.Click += MenClick;
					string filer = polput+"\\"+langS+"\\"+rrrr;
					if (System.IO.File.Exists(filer)) {
						System.IO.BinaryReader filewr;
						try {
							filewr = new System.IO.BinaryReader(new System.IO.FileStream(filer, System.IO.FileMode.OpenOrCreate));
						} catch {
							return;
						}
						try {
							int sss1 = 0;
							// The loop breaks after the first read, because only the title is
							// needed here.
							while (true) {
								if(sss1 == 0) {
									string nazv = filewr.ReadString();	
									menlp.Text = nazv;
									menlp.indexI = koll_god;
									break;
								}
								sss1++;
							}
						}
						catch(System.IO.EndOfStreamException){
						}
						filewr.Close();
					}
					this.mainMenu1.MenuItems[3].MenuItems.Add(menlp);
					menlp = null;
					koll_god++;
				}
				
			} catch {
				MessageBox.Show("Error!","", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			{
				int gmp = this.mainMenu1.MenuItems[3].MenuItems.Count;
				string defglav = myLang[12].ToString() +" (" +gmp.ToString()+")";
				this.mainMenu1.MenuItems[3].Text = defglav;
			}
			di = null;
		}
		/// <summary>
		/// Deletes the right-clicked day's note from the profile's .profz file. All records are
		/// read, the file is recreated without the one matching red_den and red_mes, and
		/// ProfPrazdnStr is refilled from what was written.
		/// </summary>
		void DelLZap(System.Object obj, System.EventArgs ea){
			int RRRR = red_mes;
			string vvm = ".";
			char[] vvm1 = vvm.ToCharArray();
			string[] vvm2 = null;
			// Splitting folder\folder.prof at '.' leaves folder\folder, to which .profz is added.
			vvm2 = MenuProfFile.Split(vvm1); 
			string vvm3 = vvm2[0];
			string nazv1 = polput + "\\" + vvm3 + ".profz";
			DelZapLForm delzl = new DelZapLForm();
			
			delzl.t1.Text = red_den_text;
			delzl.mes = red_mes;
			delzl.den = red_den;
			
			delzl.color1 = color1;
			delzl.color2 = color4;
			delzl.color3 = color_m1;
			delzl.mesname = (string)this.MES[red_mes-1];
			
			System.Collections.ArrayList mass2 = new System.Collections.ArrayList();
			System.IO.BinaryReader filos;
			try {
				filos = new System.IO.BinaryReader(new System.IO.FileStream(nazv1, System.IO.FileMode.OpenOrCreate));
			} catch {
				return;
			}
			try {
				while (true) {
					double den2 = filos.ReadDouble();
					double mes2 = filos.ReadDouble();
					string str2 = filos.ReadString();
					
					if ((int)mes2 == RRRR+1) {
						string var1 = den2.ToString();
						string sd1 = var1;
						if (var1.Length == 1) {
							sd1 = "  "+var1;
						}
						string var2 = mes2.ToString();
						string sm1 = var2;
						if (var2.Length == 1) {
							sm1 = "0"+var2;
						}
						string var3 = sd1+"."+sm1+"    "+str2.Trim();
					}
					int mess2 = (int)mes2;
					string rowstr = den2+"|"+mess2+"|"+str2.Trim();
					mass2.Add(rowstr);
				}
			}
			catch(System.IO.EndOfStreamException){
			}
			filos.Close();
			
			if(delzl.ShowDialog() == DialogResult.OK) {
				// The table is emptied and refilled only from the records written back, so the
				// deleted note disappears from the grid.
				for (int ss = 0; ss < 13; ss++) {
					for (int sss = 0; sss < 32; sss++) {
						for (int ssss = 0; ssss < 3; ssss++) {
							ProfPrazdnStr[ss, sss, ssss] = null;
						}
					}
				}
				if(System.IO.File.Exists(nazv1)) {
					System.IO.BinaryWriter filew = new System.IO.BinaryWriter(new System.IO.FileStream(nazv1, System.IO.FileMode.Create));
					try {
						for(int i = 0; i < mass2.Count; i++) {
							double den21 = red_den;
							double mes21 = red_mes;
							string vvm1a = "|";
							char[] vvm1a1 = vvm1a.ToCharArray();
							string[] vvm1a2 = null;
							string vvm1a3 = mass2[i].ToString();
							vvm1a2 = vvm1a3.Split(vvm1a1); 
							double den211 = double.Parse(vvm1a2[0]);
							double mes211 =  double.Parse(vvm1a2[1]);
							string str211 = vvm1a2[2];
							int nnnn1 = 1;
							if (den211 == den21 & mes211 == mes21) {
								nnnn1 = 0;
							}
							if (nnnn1 == 1) {
								filew.Write(den211);
								filew.Write(mes211);
								filew.Write(str211);
								
								ProfPrazdnStr[(int)mes211, (int)den211, 0] = den211.ToString();
								ProfPrazdnStr[(int)mes211, (int)den211, 1] = mes211.ToString();
								ProfPrazdnStr[(int)mes211, (int)den211, 2] = str211;
							}
						}
						filew.Close();
					} catch {
						MessageBox.Show("Ошибка записи!","!", MessageBoxButtons.OK, MessageBoxIcon.Error);       			
          				return;
					}
					this.start = 1;
					this.ReadFil();
				} else {
					MessageBox.Show("Файл записей профиля повреждён либо не найден!","!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			mass2.Clear();
			mass2 = null;
			delzl = null;
			red_den_text = null;
		}
		
		/// <summary>
		/// Adds or replaces the note of the right-clicked day. The text is trimmed and cut to 150
		/// characters. If a record with this day and month already exists, the user chooses whether
		/// to replace it. On replace, or when there is no clash, the file is recreated with all
		/// other records followed by the new one, and ProfPrazdnStr is refilled; declining writes
		/// nothing.
		/// </summary>
		void RedLZap(System.Object obj, System.EventArgs ea){
			// RRRR is the zero-based month; stored months are RRRR + 1.
			int RRRR = red_mes-1;
			System.Collections.ArrayList mass2 = new System.Collections.ArrayList();
			NewZapLForm newzapl = new NewZapLForm();
			newzapl.mes = RRRR;
			newzapl.l2.Text = myLang[191].ToString();
			newzapl.ttt = myLang[192].ToString();
			
			newzapl.mesname = (string)this.MES[RRRR];
			if(red_den_text != null) {
				newzapl.t1.Text = red_den_text;
			}
			
			newzapl.dennum = red_den.ToString();
			
			newzapl.color1 = color1;
			newzapl.color2 = color4;
			newzapl.color3 = color_m1;
			
			
			newzapl.den = red_den;
			if(newzapl.ShowDialog() == DialogResult.OK) {
				int NNNN = red_den;
				string HHHH = newzapl.t1.Text.Trim();
				string HHHH1 = HHHH;
				// For example, a 200-character text keeps its first 150 characters.
				if(HHHH.Length > 150) {
					HHHH1 = HHHH.Substring(0, 150);
				}
				string vvm = ".";
				char[] vvm1 = vvm.ToCharArray();
				string[] vvm2 = null;
				vvm2 = MenuProfFile.Split(vvm1); 
				string vvm3 = vvm2[0];
				string namef = polput +"\\"+vvm3+".profz";
				System.Collections.ArrayList mass1 = new System.Collections.ArrayList();
				int vvvv1 = 0;
				string zap = "yes";
				System.IO.BinaryReader filewr;
				try {				
					filewr = new System.IO.BinaryReader(new System.IO.FileStream(namef, System.IO.FileMode.OpenOrCreate));
    			} catch {
					return;
				}
				try {
					while (true) {
						double den1 = filewr.ReadDouble();
						double mes1 = filewr.ReadDouble();
						string str1 = filewr.ReadString();
						// Flags an existing note for the same day and month.
						if((int)mes1 == RRRR+1 & (int)den1 == NNNN) {
							vvvv1 = 1;
						}	
						int mess1 = (int)mes1;
						string rowstr = den1+"|"+mess1+"|"+str1.Trim();
						mass1.Add(rowstr);
					}
				}
				catch(System.IO.EndOfStreamException){
				}
				filewr.Close();
				
				if(vvvv1 == 1) {
					DialogResult dsa = MessageBox.Show("Данная дата имеет запись! Заменить новой?","Новая запись", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (dsa == DialogResult.Yes) {
						zap = "yes";
					} else {
						zap = "no";
					}
				} else {
				 zap = "yes";
				}
			 if (zap == "yes") {
				// The table is rebuilt from scratch from what is written below.
				for (int ss = 0; ss < 13; ss++) {
					for (int sss = 0; sss < 32; sss++) {
						for (int ssss = 0; ssss < 3; ssss++) {
							ProfPrazdnStr[ss, sss, ssss] = null;
						}
					}
				}
				if(System.IO.File.Exists(namef)) {
					System.IO.BinaryWriter filew;
					try {				
						filew = new System.IO.BinaryWriter(new System.IO.FileStream(namef, System.IO.FileMode.Create));
    				} catch {
          				return;
    				}
					try {
						for(int i = 0; i < mass1.Count; i++) {
							string vvm1a = "|";
							char[] vvm1a1 = vvm1a.ToCharArray();
							string[] vvm1a2 = null;
							string vvm1a3 = mass1[i].ToString();
							vvm1a2 = vvm1a3.Split(vvm1a1); 
							double den11 = double.Parse(vvm1a2[0]);
							double mes11 = double.Parse(vvm1a2[1]);
							string str11 = vvm1a2[2];
								// The old record is skipped only when a clash was found; otherwise
								// every record is copied.
								if(!(((int)mes11 == RRRR+1) & ((int)den11 ==  NNNN) & (vvvv1 == 1))) {
									filew.Write(den11);
									filew.Write(mes11);
									filew.Write(str11);
								
									ProfPrazdnStr[(int)mes11, (int)den11, 0] = den11.ToString();
									ProfPrazdnStr[(int)mes11, (int)den11, 1] = mes11.ToString();
									ProfPrazdnStr[(int)mes11, (int)den11, 2] = str11;
								}
						}
							// The new note always goes last in the file.
							double de11 = NNNN;
							double me11 = RRRR+1;
							string str12 = HHHH1;
							filew.Write(de11);
          					filew.Write(me11);
          					filew.Write(str12);
								
          					ProfPrazdnStr[(int)me11, (int)de11, 0] = de11.ToString();
							ProfPrazdnStr[(int)me11, (int)de11, 1] = me11.ToString();
          					ProfPrazdnStr[(int)me11, (int)de11, 2] = str12;
						filew.Close();
					} catch {
						MessageBox.Show("Ошибка записи!","!", MessageBoxButtons.OK, MessageBoxIcon.Error);       			
          				return;
					}
					this.start = 1;
					this.ReadFil();
				} else {
					MessageBox.Show("Файл записей профиля повреждён либо не найден!","!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			  }
			  mass1.Clear();
			  mass1 = null;
			  vvm = null;
			  vvm1 = null;
			  vvm2 = null;
			  vvm3 = null;
			  namef = null;
			}
			newzapl = null;
			red_den_text = null;
			System.GC.Collect();
			System.GC.WaitForPendingFinalizers();
			System.GC.Collect();    
		}
		
		/// <summary>
		/// Choosing a religion list loads its entries into ReligPrazdnStr, checks the entry and
		/// rebuilds the grid. Choosing the checked list again clears the choice. Nothing happens
		/// without a profile index. A list with no entries clears the table but leaves the previous
		/// choice and check marks unchanged.
		/// </summary>
		void MenuRelig(System.Object obj, System.EventArgs ea) {
			if (this.MenuProfIndex >= 0) {
				MenRelig menlp = (MenRelig)obj;
				string nazv = menlp.ReligI;
				int step = menlp.indexI;
				for (int ss = 0; ss < 13; ss++) {
					for (int sss = 0; sss < 32; sss++) {
						for (int ssss = 0; ssss < 3; ssss++) {
							this.ReligPrazdnStr[ss, sss, ssss] = null;
						}
					}
				}
				if (step != MenuReligIndex) {
					DirectoryInfo di = new DirectoryInfo(polput+"\\"+langS);
					string filer = polput+"\\"+langS+"\\"+nazv;
					int kolRelig = 0;
					if (System.IO.File.Exists(filer)) {
						System.IO.BinaryReader filewr = new System.IO.BinaryReader(new System.IO.FileStream(filer, System.IO.FileMode.OpenOrCreate));
						try {
								int sss1 = 0;
								while (true) {
									if(sss1 == 0) {
										string nazv1 = filewr.ReadString();
									} else {
										double den1 = filewr.ReadDouble();
										double mes1 = filewr.ReadDouble();
										string str1 = filewr.ReadString();
										
										this.ReligPrazdnStr[(int)mes1, (int)den1, 0] = den1.ToString();
										this.ReligPrazdnStr[(int)mes1, (int)den1, 1] = mes1.ToString();
										this.ReligPrazdnStr[(int)mes1, (int)den1, 2] = str1.ToString();
										kolRelig++;
									}
									sss1++;
								}
							}
							catch(System.IO.EndOfStreamException){
							}
						filewr.Close();
					}
					if (kolRelig > 0) {
						this.start = 1;
						for (int i = 0; i < this.mainMenu1.MenuItems[3].MenuItems.Count; i++) {
							if (i == step) {
								this.mainMenu1.MenuItems[3].MenuItems[i].Checked = true;							
							} else {
      							this.mainMenu1.MenuItems[3].MenuItems[i].Checked = false;
							}
						}
						this.MenuReligIndex = step;
						MenuReligName = this.mainMenu1.MenuItems[3].MenuItems[MenuReligIndex].Text;
						this.ReadFil();
					}
					filer = null;
					di = null;
				} else {
					this.MenuReligIndex = -1;
					MenuReligName = "";
					this.start = 1;
					for (int i = 0; i < this.mainMenu1.MenuItems[3].MenuItems.Count; i++) {
						this.mainMenu1.MenuItems[3].MenuItems[i].Checked = false;
					}
					this.ReadFil();	
				}
				menlp = null;
			}
		}
			
		/// <summary>
		/// Rebuilds the State menu from the .gos files in the language folder, in the same way
		/// MenuReligZag handles .rel files.
		/// </summary>
		void MenuGosZag() {
				     	DirectoryInfo di = new DirectoryInfo(polput+"\\"+langS);
						this.mainMenu1.MenuItems[2].MenuItems.Clear();
						try
						{
							int koll_god = 0;
							foreach (FileInfo f in di.GetFiles("*.gos"))
							{
								string rrrr = f.Name;
								System.EventHandler MenClick = new EventHandler(MenuGos);
								MenGos menlp = new MenGos();
								menlp.GosI = rrrr;
								menlp.Click += MenClick;
								string filer = polput+"\\"+langS+"\\"+rrrr;
								if (System.IO.File.Exists(filer)) {
					
									System.IO.BinaryReader filewr;
									try {
										filewr = new System.IO.BinaryReader(new System.IO.FileStream(filer, System.IO.FileMode.OpenOrCreate));
									} catch {
										return;
									}
									try {
										int sss1 = 0;
										while (true) {
											if(sss1 == 0) {
												string nazv = filewr.ReadString();	
												menlp.Text = nazv;
												menlp.indexI = koll_god;
												break;
											}
											sss1++;
										}
									}
									catch(System.IO.EndOfStreamException){
									}
									filewr.Close();
								}
								
								this.mainMenu1.MenuItems[2].MenuItems.Add(menlp);
							    menlp = null;
							    rrrr = null;
							    filer = null;
								koll_god++;
							}
							
						} catch {
							MessageBox.Show("Error!","", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						{
							int gmp = this.mainMenu1.MenuItems[2].MenuItems.Count;
							string defglav = myLang[11].ToString() +" (" +gmp.ToString()+")";
							this.mainMenu1.MenuItems[2].Text = defglav;
						}
						di = null;
		}
		
		/// <summary>
		/// State-list counterpart of MenuRelig: it fills GosPrazdnStr and keeps MenuGosIndex and
		/// MenuGosName in step.
		/// </summary>
		void MenuGos(System.Object obj, System.EventArgs ea) {
			if (this.MenuProfIndex >= 0) {
				MenGos menlp = (MenGos)obj;
				string nazv = menlp.GosI;
				int step = menlp.indexI;
				for (int ss = 0; ss < 13; ss++) {
					for (int sss = 0; sss < 32; sss++) {
						for (int ssss = 0; ssss < 3; ssss++) {
							this.GosPrazdnStr[ss, sss, ssss] = null;
						}
					}
				}
				if (step != this.MenuGosIndex) {
					DirectoryInfo di = new DirectoryInfo(polput+"\\"+langS);
					string filer = polput+"\\"+langS+"\\"+nazv;
					int kolGos = 0;
					if (System.IO.File.Exists(filer)) {
						System.IO.BinaryReader filewr = new System.IO.BinaryReader(new System.IO.FileStream(filer, System.IO.FileMode.OpenOrCreate));
						try {
								int sss1 = 0;
								while (true) {
									if(sss1 == 0) {
										string nazv1 = filewr.ReadString();
									} else {
										double den1 = filewr.ReadDouble();
										double mes1 = filewr.ReadDouble();
										string str1 = filewr.ReadString();
										this.GosPrazdnStr[(int)mes1, (int)den1, 0] = den1.ToString();
										this.GosPrazdnStr[(int)mes1, (int)den1, 1] = mes1.ToString();
										this.GosPrazdnStr[(int)mes1, (int)den1, 2] = str1.ToString();
										kolGos++;
									}
									sss1++;
								}
							}
							catch(System.IO.EndOfStreamException){
							}
						filewr.Close();
					}
					if (kolGos > 0) {
						this.start = 1;
						for (int i = 0; i < this.mainMenu1.MenuItems[2].MenuItems.Count; i++) {
							if (i == step) {
								this.mainMenu1.MenuItems[2].MenuItems[i].Checked = true;							
							} else {
      							this.mainMenu1.MenuItems[2].MenuItems[i].Checked = false;
							}
						}
						this.MenuGosIndex = step;
						this.MenuGosName = this.mainMenu1.MenuItems[2].MenuItems[this.MenuGosIndex].Text;
						this.ReadFil();
					}
					filer = null;
					di = null;
				} else {
					this.MenuGosIndex = -1;
					this.MenuGosName = "";
					this.start = 1;
					for (int i = 0; i < this.mainMenu1.MenuItems[2].MenuItems.Count; i++) {
						this.mainMenu1.MenuItems[2].MenuItems[i].Checked = false;
					}
					this.ReadFil();	
				}
				nazv = null;
				menlp = null;
				
				System.GC.Collect();
				System.GC.WaitForPendingFinalizers();
				System.GC.Collect();    
			}
		}
		
		/// <summary>
		/// Toggles the default profile. Clicking an unchecked entry makes it the only checked one
		/// and writes its folder name to st.wc; clicking the checked entry unchecks everything and
		/// leaves st.wc empty.
		/// </summary>
		void MenProfStart(System.Object obj, System.EventArgs ea) {
			MenProfStartMen prst = (MenProfStartMen)obj;
			string file_d = prst.ProfI;
			string name_d = prst.nameProfI;
			int step = prst.Index;
			int vid = 0;
			if (!this.mainMenu1.MenuItems[0].MenuItems[5].MenuItems[step].Checked) {
				vid = 1;
			}
			DirectoryInfo di = new DirectoryInfo(polput);
			string nazv = polput +"\\st.wc";
			// With append set to false, st.wc is truncated before anything is written.
			System.IO.StreamWriter counts2 = new System.IO.StreamWriter(nazv, false);
			counts2.Write("");
			for (int i = 0; i < this.mainMenu1.MenuItems[0].MenuItems[5].MenuItems.Count; i++) {
				this.mainMenu1.MenuItems[0].MenuItems[5].MenuItems[i].Checked = false;
			}
			if (vid == 1) {
				this.mainMenu1.MenuItems[0].MenuItems[5].MenuItems[step].Checked = true;
				counts2.Write(file_d);
			}
			counts2.Close();
			nazv = null;
		}
		
		/// <summary>
		/// After confirmation, deletes the profile's whole folder, including settings, notes, marks
		/// and theme. The profile menus are then rebuilt as in NewProf, restoring the open
		/// profile's check and its disabled delete entry by folder name.
		/// </summary>
		void MenuProfDel(System.Object obj, System.EventArgs ea) {
			MenProfDelMen edd = (MenProfDelMen)obj;
			string file_d = edd.ProfI;
			string name_d = edd.nameProfI;
			string str1 = myLang[186].ToString()+" \""+name_d+"\"?";
			string str2 = myLang[187].ToString();
			string str3 = myLang[188].ToString()+" \""+name_d+"\"";
			string str4 = myLang[189].ToString()+" \""+name_d+"\"";
			DialogResult dialogResult2 = MessageBox.Show(str1, str2, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (dialogResult2 == DialogResult.Yes) {
				string filer = polput +"\\"+file_d;
				System.IO.DirectoryInfo direct = new System.IO.DirectoryInfo(filer);
				// Delete(true) removes the folder and everything inside it.
				direct.Delete(true);
				MessageBox.Show(str3, str2, MessageBoxButtons.OK, MessageBoxIcon.Question);
				
				string spss = "";
				for (int i = 0; i < this.mainMenu1.MenuItems[1].MenuItems.Count; i++) {
					if (this.mainMenu1.MenuItems[1].MenuItems[i].Checked) {
						object obj1 = new object();
						obj1 = this.mainMenu1.MenuItems[1].MenuItems[i];
						MenProf deG = (MenProf)obj1;
						spss = deG.ProfI;
						obj1 = null;
						break;
					}
				}
				
				string spss1 = "";
				for (int i = 0; i < this.mainMenu1.MenuItems[0].MenuItems[2].MenuItems.Count; i++) {
					if (!this.mainMenu1.MenuItems[0].MenuItems[2].MenuItems[i].Enabled) {
						object obj1 = new object();
						obj1 = this.mainMenu1.MenuItems[0].MenuItems[2].MenuItems[i];
						MenProfDelMen deG = (MenProfDelMen)obj1;
						spss1 = deG.ProfI;
						obj1 = null;
						break;
					}
				}
				
				this.MenuProfZag();
				if (spss != "") {
					for (int i = 0; i < this.mainMenu1.MenuItems[1].MenuItems.Count; i++) {
						object obj2 = new object();
						obj2 = this.mainMenu1.MenuItems[1].MenuItems[i];
						MenProf de1G = (MenProf)obj2;
						if (spss == de1G.ProfI) {
							this.mainMenu1.MenuItems[1].MenuItems[i].Checked = true;
							this.MenuProfIndex = i;
							break;
						}
						obj2 = null;
					}
				}
				if (spss1 != "") {
					for (int i = 0; i < this.mainMenu1.MenuItems[0].MenuItems[2].MenuItems.Count; i++) {
						object obj2 = new object();
						obj2 = this.mainMenu1.MenuItems[0].MenuItems[2].MenuItems[i];
						MenProfDelMen de1G = (MenProfDelMen)obj2;
						if (spss1 == de1G.ProfI) {
							this.mainMenu1.MenuItems[0].MenuItems[2].MenuItems[i].Enabled = false;
							break;
						}
						obj2 = null;
					}
				}
			}
			int gmp = mainMenu1.MenuItems[1].MenuItems.Count-2;
			string defglav = myLang[9].ToString() +" (" +gmp.ToString()+")";
			this.mainMenu1.MenuItems[1].Text = defglav;
			this.mainMenu1.MenuItems[1].MenuItems[mainMenu1.MenuItems[1].MenuItems.Count-1].Text = myLang[10].ToString();
		}
		
		/// <summary>
		/// Rebuilds the profile, delete and default-profile menus from the subfolders of polput
		/// that contain folder\folder.prof, captioned with that file's first string. All three
		/// menus receive entries in the same order, so an index in one matches the others;
		/// ProfStartLoad relies on this. A separator and the no-profile entry follow, and the
		/// default from st.wc is checked again.
		/// </summary>
		void MenuProfZag() {
			DirectoryInfo di = new DirectoryInfo(polput);
			this.mainMenu1.MenuItems[1].MenuItems.Clear();
			this.mainMenu1.MenuItems[0].MenuItems[2].MenuItems.Clear();
			this.mainMenu1.MenuItems[0].MenuItems[5].MenuItems.Clear();
			int koll_god = 0;
			int var = 0;
			int var1 = 0;
			try
			{
				foreach (DirectoryInfo f in di.GetDirectories())
				{
					string rrrr = f.Name+"\\"+f.Name+".prof";
					string name = f.Name;
					System.EventHandler MenClick = new EventHandler(MenuProf);
					MenProf menlp = new MenProf();
					menlp.ProfI = name;
					menlp.Click += MenClick;
					System.EventHandler MenClickDelProf = new EventHandler(MenuProfDel);
					MenProfDelMen Delmenlp = new MenProfDelMen();
					Delmenlp.Click += MenClickDelProf;
					System.EventHandler MenClickStartProf = new EventHandler(MenProfStart);
					MenProfStartMen Startmenlp = new MenProfStartMen();
					Startmenlp.Click += MenClickStartProf;
					string filer = polput+"\\"+rrrr;
					if (System.IO.File.Exists(filer)) {
						
						System.IO.BinaryReader filewr = new System.IO.BinaryReader(new System.IO.FileStream(filer, System.IO.FileMode.Open));
						string var2 = filewr.ReadString();											
						menlp.indexI = koll_god;
						menlp.Text = var2;
						Delmenlp.ProfI = name;
						Delmenlp.nameProfI = var2;
						Delmenlp.Text = var2;
						
						Startmenlp.ProfI = name;
						Startmenlp.nameProfI = var2;
						Startmenlp.Text = var2;
						Startmenlp.indexI = koll_god;
						
						filewr.Close();
						this.mainMenu1.MenuItems[1].MenuItems.Add(menlp);
						var1++;
						// Entries wrap into a new menu column every 15 items: BarBreak is set on
						// the 16th, the 31st and so on.
						if (var1 > 15) {
							menlp.BarBreak = true;
							Delmenlp.BarBreak = true;
							Startmenlp.BarBreak = true;
							var1 = 1;
						}
						this.mainMenu1.MenuItems[0].MenuItems[2].MenuItems.Add(Delmenlp);
						this.mainMenu1.MenuItems[0].MenuItems[5].MenuItems.Add(Startmenlp);
						menlp = null;
						Delmenlp = null;
						Startmenlp = null;
						
						
						var++;
						koll_god++;
					}
				}
				
			} catch {
				MessageBox.Show("Error!","", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			// The separator sits at index 'profile count', and the no-profile entry at count + 1,
			// which is MenuProfMax.
			this.mainMenu1.MenuItems[1].MenuItems.Add("-");
			
			System.EventHandler MenClickDelProf1 = new EventHandler(MenuProf);
			MenProf Delmenlp1 = new MenProf();
			Delmenlp1.ProfI = "";
			Delmenlp1.Click += MenClickDelProf1;
			Delmenlp1.Shortcut = Shortcut.CtrlN;
			Delmenlp1.Text = "Без профиля";
			Delmenlp1.indexI = koll_god+1;
			this.MenuProfMax = koll_god+1;
			this.mainMenu1.MenuItems[1].MenuItems.Add(Delmenlp1);
			Delmenlp1 = null;
			
			di = null;
			
			
			{
				string s123 = null;
				di = (new DirectoryInfo(polput));
				string nazv = polput +"\\st.wc";
				try {
					System.IO.StreamReader counts1 = new System.IO.StreamReader(nazv);
					s123 = counts1.ReadLine();
					counts1.Close();
				} catch {
				}
				
				// A stored name of 3 characters or fewer, or a missing file, means no default
				// profile.
				if (s123 != null && s123.Length > 3) {
					for (int i = 0; i < this.mainMenu1.MenuItems[0].MenuItems[5].MenuItems.Count; i++) {
						MenProfStartMen prst = (MenProfStartMen)this.mainMenu1.MenuItems[0].MenuItems[5].MenuItems[i];
						if (prst.ProfI == s123.Trim()) {
							this.mainMenu1.MenuItems[0].MenuItems[5].MenuItems[i].Checked = true;
							break;
						}
					}
				}
				
				System.GC.Collect();
				System.GC.WaitForPendingFinalizers();
				System.GC.Collect();    
			}
		}
			
		/// <summary>
		/// Clears the per-profile overlays before another profile is applied: list choices, moon,
		/// sex, Ovul, start and srokviz. The list and overlay menus are disabled until ZagrDanProf
		/// enables them again.
		/// </summary>
		void Chist() {
			this.MenuGosIndex = -1;
			MenuGosName = "";
			this.MenuReligIndex = -1;
			MenuReligName = "";
    		MoonStart = 0;
    		moonsvig = 0;
    		srokviz = 0;
    		start = 0;
    		Ovul = 0;
    			for (int i = 0; i < this.mainMenu1.MenuItems[2].MenuItems.Count; i++) {
					this.mainMenu1.MenuItems[2].MenuItems[i].Checked = false;
				} 
				for (int i = 0; i < this.mainMenu1.MenuItems[3].MenuItems.Count; i++) {
					this.mainMenu1.MenuItems[3].MenuItems[i].Checked = false;
				}
				this.mainMenu1.MenuItems[4].MenuItems[0].Checked = false;			
				this.mainMenu1.MenuItems[2].Enabled = false;
    			this.mainMenu1.MenuItems[3].Enabled = false;
    			this.mainMenu1.MenuItems[4].Enabled = false;
    			this.mainMenu1.MenuItems[5].Enabled = false;
    			this.mainMenu1.MenuItems[5].MenuItems[0].Checked = false; 
    			this.Pol = 0;
    			System.GC.Collect();
				System.GC.WaitForPendingFinalizers();
				System.GC.Collect();    
		}
		
		/// <summary>
		/// Loads the open profile's marks for year GOD into KontaktMassStr from
		/// folder\&lt;year&gt;.m, when that file exists. Records are read until the stream ends,
		/// and a later record for the same day overwrites an earlier one. Callers clear the table
		/// first.
		/// </summary>
		void KontaktZagr(){
			
			DirectoryInfo di = new DirectoryInfo(polput);
			string[] m = null;
			m = MenuProfFile.Split('\\');   			
    		string nazM = polput +"\\"+m[0]+"\\"+GOD.ToString()+".m";
    		
    		
			if (System.IO.File.Exists(nazM)) {

				System.IO.BinaryReader filew;
				try {
					filew = new System.IO.BinaryReader(new System.IO.FileStream(nazM, System.IO.FileMode.OpenOrCreate));
				} catch {
					return;
				}
				try {
					while(true) {
						double m1 = filew.ReadDouble();
						double p = filew.ReadDouble();
						double f = filew.ReadDouble();
						double o = filew.ReadDouble();
						string t = filew.ReadString();
						KontaktMassStr[(int)p, (int)m1, 0] = m1.ToString();
						KontaktMassStr[(int)p, (int)m1, 1] = p.ToString();
						KontaktMassStr[(int)p, (int)m1, 2] = f.ToString();
						KontaktMassStr[(int)p, (int)m1, 3] = o.ToString();
						KontaktMassStr[(int)p, (int)m1, 4] = t.ToString();
						t = null;
					}
				}
				catch(System.IO.EndOfStreamException){
				}
				filew.Close();				
			}
		} 
		
		/// <summary>
		/// Applies a profile chosen in the menu; choosing the one already open closes it instead
		/// (else branch). Otherwise the year becomes the current one, the theme is read from .t,
		/// notes from .profz and settings from .prof. A profile without a password, or the
		/// no-profile entry, is applied at once; a profile with a password asks for it first.
		/// Afterwards the menus are enabled to match the result.
		/// </summary>
		void ZagrDanProf(string namef, int nummen, int invalid){
			if (nummen != this.MenuProfIndex) {
				
	    		System.DateTime D1 = System.DateTime.Now;
    			GOD = D1.Year;
				MenuProfFile = namef;
				DirectoryInfo di = new DirectoryInfo(polput);
				string[] m = null;
				// namef is the folder name, so folder F gives polput\F\F.prof, .profz and .t.
				m = namef.Split('.');   			
    			string filer = polput +"\\"+m[0]+"\\"+namef+".prof";
    			string filer1 = polput +"\\"+m[0]+"\\"+namef+".profz";
    			string filer2 = polput +"\\"+m[0]+"\\"+namef+".t";
    			double temdouble = 0;
    			// Without a .t file, the theme is 0.
    			if(System.IO.File.Exists(filer2)) {
					System.IO.BinaryReader filer3;
					try {
						filer3 = new System.IO.BinaryReader(new System.IO.FileStream(filer2, System.IO.FileMode.Open));
						temdouble = filer3.ReadDouble();
						filer3.Close();
					} catch {
          				return;
					}
				}
				temstart = (int)temdouble;
    			MenuProfFile = m[0]+"\\"+namef+".prof";
    			// yyy10 is -1 when no settings file was read, 0 for no password or the no-profile
    			// entry, and 1 when a password is set.
    			int yyy10 = -1;
    			if (MenuProfMax == nummen) {
					yyy10 = 0;
				}
				
				string nazn1 = null;
				double yyy1 = 0;
				double yyy2 = 0;
				double yyy3 = 0;
				double yyy4 = 0;
				double yyy5 = 0;
				double yyy6 = 0;
				double yyy7 = 0;
				double yyy8 = 0;
    			// Notes are loaded before the password is checked and are left in the table if it
    			// is refused.
    			if(System.IO.File.Exists(filer1)) {
					System.IO.BinaryReader filew;
					try {
						filew = new System.IO.BinaryReader(new System.IO.FileStream(filer1, System.IO.FileMode.OpenOrCreate));
					} catch {
						return;
					}
					try {
						while (true) {
							double den1 = filew.ReadDouble();
							double mes1 = filew.ReadDouble();
							string str1 = filew.ReadString();
							ProfPrazdnStr[(int)mes1, (int)den1, 0] = den1.ToString();
							ProfPrazdnStr[(int)mes1, (int)den1, 1] = mes1.ToString();
							ProfPrazdnStr[(int)mes1, (int)den1, 2] = str1.ToString();
							str1 = null;
						}
					}
					catch(System.IO.EndOfStreamException){
					}
					filew.Close();
				}
				if(System.IO.File.Exists(filer)) {
					System.IO.BinaryReader filew;
					try {
						filew = new System.IO.BinaryReader(new System.IO.FileStream(filer, System.IO.FileMode.Open));
						filew.ReadString();
						nazn1 = filew.ReadString();
						yyy1 = filew.ReadDouble();
						yyy2 = filew.ReadDouble();
						yyy3 = filew.ReadDouble();
						yyy4 = filew.ReadDouble();
						yyy5 = filew.ReadDouble();
						yyy6 = filew.ReadDouble();
						yyy7 = filew.ReadDouble();
						yyy8 = filew.ReadDouble();
						filew.Close();
					} catch {
						return;
					}
					if (nazn1.Trim() == "") {
						yyy10 = 0;
					}
					if (nazn1.Trim() != "") {
						yyy10 = 1;
					}
				}
    			if(yyy10 >= 0) {
    				if(yyy10 == 0) {
						Chist();
						// The no-profile entry clears the cycle, so phase colouring and the tray
						// summary have nothing to show.
						if (MenuProfMax == nummen) {
							this.srok = 0;
							this.srokmax = 0;
							this.srokmin = 0;
							this.srokvid = 0;
							this.Ovul = 0;
							this.MenuProfFile = "";
						} else {
    						this.GODsrok = (int)yyy6;
    						this.srokden = (int)yyy8;
    						this.srokmes = (int)yyy7;
    						this.srok = (int)yyy1;
    						this.srokmax = (int)yyy2;
    						this.srokmin = (int)yyy3;
    						this.srokvid = (int)yyy4;
    						this.Ovul = (int)yyy5;
						}
						
    					this.start = 1;
						this.srokviz = 1;
    					for (int i = 0; i < this.mainMenu1.MenuItems[1].MenuItems.Count; i++) {
							if (i == nummen) {
								this.mainMenu1.MenuItems[1].MenuItems[i].Checked = true;							
							} else {
      							this.mainMenu1.MenuItems[1].MenuItems[i].Checked = false;
							}
						}
						this.MenuProfIndex = nummen;
						if (this.MenuProfMax != nummen) {
							this.MenuProfName = this.mainMenu1.MenuItems[1].MenuItems[this.MenuProfIndex].Text;
						}
	    				this.ReadFil();
					}
					if (yyy10 == 1) {
						Pass passw = new Pass();
						if((passw.ShowDialog() == DialogResult.OK)) {
							string passs1 = passw.t1.Text.Trim();
							string passs = passs1;
							// Plain text comparison with the stored password.
							if(passs == nazn1){
    							Chist();
    							this.GODsrok = (int)yyy6;
    							this.srokden = (int)yyy8;
    							this.srokmes = (int)yyy7;
    							this.srok = (int)yyy1;
    							this.srokmax = (int)yyy2;
    							this.srokmin = (int)yyy3;
    							this.srokvid = (int)yyy4;
    							this.Ovul = (int)yyy5;
    							this.start = 1;
								this.srokviz = 1;
    							for (int i = 0; i < this.mainMenu1.MenuItems[1].MenuItems.Count; i++) {
									if (i == nummen) {
										this.mainMenu1.MenuItems[1].MenuItems[i].Checked = true;							
									} else {
      									this.mainMenu1.MenuItems[1].MenuItems[i].Checked = false;
									}
								}
								this.MenuProfIndex = nummen;
								this.MenuProfName = this.mainMenu1.MenuItems[1].MenuItems[this.MenuProfIndex].Text;
	    						this.ReadFil();
							} else {
								// On a wrong password, no profile stays open and an empty grid is
								// rebuilt.
								MessageBox.Show("Invalid password!","", MessageBoxButtons.OK, MessageBoxIcon.Question);
								MenuProfIndex = -1;
								this.MenuProfName = "";
								this.MenuGosIndex = -1;
								this.MenuGosName = "";
								this.MenuReligIndex = -1;
								this.MenuReligName = "";
    							this.MoonStart = 0;
    							this.moonsvig = 0;
    							this.srokviz = 0;
    							this.start = 0;
    							this.Ovul = 0;
    							this.MenuProfFile = "";
    							for (int i = 0; i < this.mainMenu1.MenuItems[1].MenuItems.Count; i++) {
									this.mainMenu1.MenuItems[1].MenuItems[i].Checked = false;
								}
								this.ReadFil();
							}
						} else {
							// Cancelled: MenuProf has already dropped the open profile's notes and marks for this
							// one's, so no profile stays open, as on a wrong password.
							ZagrDanProf(namef, this.MenuProfIndex, invalid);
							if (invalid == 1) {
								this.Invalidate();
							}
						}
					}
    			}
    			m = null;
    			filer = null;
    			filer1 = null;
				this.TemsVis(0);
			} else {
				// Choosing the already open profile closes it and resets the theme and all
				// overlays.
				System.DateTime D1 = System.DateTime.Now;
    			this.GOD = D1.Year;
				MenuProfIndex = -1;
				this.MenuProfName = "";
				this.MenuGosIndex = -1;
				this.MenuGosName = "";
				this.MenuReligIndex = -1;
				this.MenuReligName = "";
    			this.MoonStart = 0;
    			this.moonsvig = 0;
    			this.srokviz = 0;
    			this.start = 0;
    			this.Ovul = 0;
    			this.MenuProfFile = "";
    			for (int i = 0; i < this.mainMenu1.MenuItems[1].MenuItems.Count; i++) {
					this.mainMenu1.MenuItems[1].MenuItems[i].Checked = false;
				}
   	 			this.temstart = 0;
				this.TemsVis(0);
				this.ReadFil();	
			}
			
			// With no profile open, profile editing and the list, moon and sex menus are disabled.
			// The sex menu also stays disabled for the no-profile entry.
			if (this.MenuProfIndex < 0) {
				this.mainMenu1.MenuItems[0].MenuItems[1].Enabled = false;
				for (int i = 0; i < this.mainMenu1.MenuItems[2].MenuItems.Count; i++) {
					this.mainMenu1.MenuItems[2].MenuItems[i].Checked = false;
				} 
				for (int i = 0; i < this.mainMenu1.MenuItems[3].MenuItems.Count; i++) {
					this.mainMenu1.MenuItems[3].MenuItems[i].Checked = false;
				}
    			this.mainMenu1.MenuItems[4].MenuItems[0].Checked = false;
    			this.mainMenu1.MenuItems[2].Enabled = false;
    			this.mainMenu1.MenuItems[3].Enabled = false;
    			this.mainMenu1.MenuItems[4].Enabled = false;
    			this.mainMenu1.MenuItems[5].Enabled = false;
    			this.mainMenu1.MenuItems[5].MenuItems[0].Checked = false; 
			} else {
				this.mainMenu1.MenuItems[2].Enabled = true;
    			this.mainMenu1.MenuItems[3].Enabled = true;
    			this.mainMenu1.MenuItems[4].Enabled = true;
    			if (MenuProfMax == MenuProfIndex) {
    				this.mainMenu1.MenuItems[5].Enabled = false; 
    			} else {
    				this.mainMenu1.MenuItems[5].Enabled = true; 
    			}
			}
			
			// Only the open profile's delete entry is disabled; all others are enabled.
			for (int i = 0; i < this.mainMenu1.MenuItems[0].MenuItems[2].MenuItems.Count; i++) {
				object obj = new object();
				obj = this.mainMenu1.MenuItems[0].MenuItems[2].MenuItems[i];
				MenProfDelMen de1G = (MenProfDelMen)obj;
				if (namef == de1G.ProfI & MenuProfIndex != -1) {
					this.mainMenu1.MenuItems[0].MenuItems[2].MenuItems[i].Enabled = false;
				} else {
					this.mainMenu1.MenuItems[0].MenuItems[2].MenuItems[i].Enabled = true;
				}
				obj = null;
			}
			namef = null;
		}
		
		/// <summary>
		/// Click handler of a profile entry. It clears all four day tables and sets MenuProfFile to
		/// folder\folder.prof. When switching to a different real profile, it loads this year's
		/// marks. It then applies the profile through ZagrDanProf and refreshes today's tray
		/// summary.
		/// </summary>
		void MenuProf(System.Object obj, System.EventArgs ea) {
			MenProf menlp = (MenProf)obj;
			string namef = menlp.ProfI;
			int namef1 = menlp.indexI;
			for (int ss = 0; ss < 13; ss++) {
				for (int sss = 0; sss < 32; sss++) {
					for (int ssss = 0; ssss < 3; ssss++) {
						ProfPrazdnStr[ss, sss, ssss] = null;
					}
				}
			}
			for (int ss = 0; ss < 13; ss++) {
				for (int sss = 0; sss < 32; sss++) {
					for (int ssss = 0; ssss < 3; ssss++) {
						GosPrazdnStr[ss, sss, ssss] = null;
					}
				}
			}
			for (int ss = 0; ss < 13; ss++) {
				for (int sss = 0; sss < 32; sss++) {
					for (int ssss = 0; ssss < 3; ssss++) {
						ReligPrazdnStr[ss, sss, ssss] = null;
					}
				}
			}
			for (int ss = 0; ss < 13; ss++) {
				for (int sss = 0; sss < 32; sss++) {
					for (int ssss = 0; ssss < 5; ssss++) {
						KontaktMassStr[ss, sss, ssss] = null;
					}
				}
			}
    		MenuProfFile = namef +"\\"+namef+".prof";
			// The edit item is enabled only for a real profile that is not already open; in the
			// other cases the tray is reset to its 'no profile' state.
			if (namef1 != MenuProfIndex & namef1 != MenuProfMax) {
				this.mainMenu1.MenuItems[0].MenuItems[1].Enabled = true; 
				KontaktZagr();
			} else {
				this.mainMenu1.MenuItems[0].MenuItems[1].Enabled = false;
				this.notifyIcon1.Icon = this.trik5;
				notifyIcon1.BalloonTipTitle = "Профиль не выбран";
				notifyIcon1.BalloonTipText = " ";
			}
			ZagrDanProf(namef, namef1, 1);
			DenCikla();
			TrayTextIcon();
			
			
			
			menlp = null;
		}
		
		/// <summary>
		/// Toggles start-minimized and saves it to tr.wc as one double: 0 means minimize at start
		/// (formmax 0, item checked), and 1 means open normally.
		/// </summary>
		void Tray(System.Object sender, System.EventArgs e){
			DirectoryInfo di = new DirectoryInfo(polput);
			string filer1 = polput +"\\tr.wc";
    		
    		System.IO.BinaryWriter filew;
			try {				
				filew = new System.IO.BinaryWriter(new System.IO.FileStream(filer1, System.IO.FileMode.Create));
    		} catch {				
          		return;
    		}
    		try {
    			if (formmax == 1) {
					double temdouble = 0;
					filew.Write(temdouble);
					formmax = 0;
					this.mainMenu1.MenuItems[0].MenuItems[4].Checked = true;
				} else if (formmax == 0) {
					double temdouble = 1;
					filew.Write(temdouble);
					formmax = 1;
					this.mainMenu1.MenuItems[0].MenuItems[4].Checked = false;
				}
    		} catch(System.IO.EndOfStreamException) {
			}
			filew.Close();
    		filer1 = null;
    	}
    	
    	/// <summary>
    	/// Toggles starting with Windows by adding or removing a value under the current user's Run
    	/// key. The value is named after the executable's file name and holds the executable's
    	/// path.
    	/// </summary>
    	void AutoZag(System.Object sender, System.EventArgs e){
		
		
		string dir = System.Reflection.Assembly.GetExecutingAssembly().Location;
    	
    	string[] m = null;
		m = dir.Split('\\');   
		int ff = m.Length;	
    	string prg_name = m[ff-1];
    	
    	string computer1 = "HKEY_CURRENT_USER";
		string path1 = @"Software\Microsoft\Windows\CurrentVersion\Run";
		string computerpath1 = computer1 +@"\"+path1;
		
		// The menu check mark is the current state, so an unchecked item means the value should be
		// added.
		if (!this.mainMenu1.MenuItems[0].MenuItems[7].Checked) {
			Microsoft.Win32.Registry.SetValue(computerpath1, prg_name, dir, Microsoft.Win32.RegistryValueKind.String);
			this.mainMenu1.MenuItems[0].MenuItems[7].Checked = true;
		} else {
			try {
				RegistryKey aK = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(path1, true);
				aK.DeleteValue(prg_name);
				aK.Close();
				this.mainMenu1.MenuItems[0].MenuItems[7].Checked = false;
			} catch {
				MessageBox.Show("Ошибка удаления записи из реестра!","Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		dir = null;
		m = null;
		prg_name = null;
		computer1 = null;
		path1 = null;
		computerpath1 = null;
	}
    	
    	
    	/// <summary>
    	/// Restores two check marks at load: start-minimized from tr.wc (1 means normal, anything
    	/// else minimized), and autostart from whether the Run key has a value named after the
    	/// executable.
    	/// </summary>
    	void TrayTest() {
			DirectoryInfo di = new DirectoryInfo(polput);
			string filer1 = polput +"\\tr.wc";
    		
    		double danglav = 100;
			if(System.IO.File.Exists(filer1)) {
					System.IO.BinaryReader filer;
					try {
						filer = new System.IO.BinaryReader(new System.IO.FileStream(filer1, System.IO.FileMode.Open));
					} catch {
						return;
					}
					try {
						danglav = filer.ReadDouble();
						if (danglav == 1) {
							formmax = 1;
							this.mainMenu1.MenuItems[0].MenuItems[4].Checked = false;
						} else {
							formmax = 0;
							this.mainMenu1.MenuItems[0].MenuItems[4].Checked = true;
						}
					}
					catch(System.IO.EndOfStreamException){
					}
					filer.Close();
				}
			
			
			
    		string dir = System.Reflection.Assembly.GetExecutingAssembly().Location;
    		
    		string[] m = null;
			m = dir.Split('\\');   
			int ff = m.Length;	
    		string prg_name = m[ff-1];
    		string computer1 = "HKEY_CURRENT_USER";
			string path1 = @"Software\Microsoft\Windows\CurrentVersion\Run";
    		string computerpath1 = computer1 +@"\"+path1;
    		
    			// Unchecked unless the key is found; any registry error leaves it unchecked.
    			this.mainMenu1.MenuItems[0].MenuItems[7].Checked = false;
    			try {
    				RegistryKey aKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(path1, true);
    				foreach(string keyName in aKey.GetValueNames()) {
    					if (keyName == prg_name) {
    						this.mainMenu1.MenuItems[0].MenuItems[7].Checked = true;
    						break;
    					}
    				}
    				aKey.Close();
    			} catch {
    			}
    			
    		filer1 = null;
    		dir = null;
    		m = null;
    		prg_name = null;
    		computer1 = null;
    		path1 = null;
    		computerpath1 = null;
    	}
    	

    	/// <summary>
    	/// Computes today's cycle day into sroknumden for the tray. It finds the cycle day of the
    	/// 1st of this month as MainFormPaint does, then adds today's day minus 1 and subtracts
    	/// srok, adding srok back if the result is not positive. The local GOD hides the field, so
    	/// the displayed year is not changed.
    	/// </summary>
    	void DenCikla() {
    		System.DateTime D1 = DateTime.Now;
    		int GOD = D1.Year;
    		int MEMES = D1.Month;
    		int DND = D1.Day;
			dt2 = new DateTime(GOD, MEMES, 01);
			int dnimes = System.DateTime.DaysInMonth(GOD, MEMES);
			System.DateTime dtsrokmes = new System.DateTime(GOD, MEMES, 1);
			int srokden1 = 1;
			int GODsrok1 = this.GODsrok;
			int srokmes1 = this.srokmes;
			if (srokden == 1) {
				srokmes1 = srokmes-1;
				if (srokmes == 1) {
					srokmes1 = 12;
					GODsrok1 = this.GODsrok-1;
				}
				int dnimesold = System.DateTime.DaysInMonth(GODsrok1, srokmes1);
				srokden1 = dnimesold;
			} else {
				srokden1 = srokden-1;
			}
			System.DateTime dtsrokden = new System.DateTime(GODsrok1, srokmes1, srokden1);
			System.TimeSpan ss11 = dtsrokmes - dtsrokden;
			int ss22 = int.Parse(ss11.TotalDays.ToString());
			int ss2221 = System.Math.Abs(ss22);
    		if( srok == 0) {
    			srok = ss2221;
    		}
			int ss333 = ss2221/ srok;
			int ss444 = ss2221 - (ss333* srok);
			if(ss22 >= 0 && ss444 > 0) {
				sroknumden = ss444;
			} else {
				sroknumden = srok-ss444;
			}
				// Example: the 1st is day 26, srok 28 and today is the 10th, giving 26 + 9 - 28 =
				// 7. On the 1st, 26 + 0 - 28 = -2, and adding 28 gives 26. Late in a month the
				// result can exceed srok, and TrayTextIcon wraps it.
				sroknumden = sroknumden + DND-1-srok;
			if(sroknumden <= 0) {
				int sss = 0;
				sss = srok + sroknumden;
				sroknumden = sss;
			}
    	}
    	
    	/// <summary>
    	/// Opens the default profile named in st.wc at start. It checks that profile's
    	/// default-profile entry and clicks the Profile entry at the same index, then applies
    	/// start-minimized on the first run only.
    	/// </summary>
    	void ProfStartLoad() {
    		string s123 = null;
			DirectoryInfo di = (new DirectoryInfo(polput));
			string nazv = polput +"\\st.wc";
			System.IO.StreamReader counts1;
			try {
				counts1 = new System.IO.StreamReader(nazv);
				s123 = counts1.ReadLine();
				counts1.Close();
			} catch {				
			}
			
			if (s123 != null && s123.Length > 3) {
				for (int i = 0; i < this.mainMenu1.MenuItems[0].MenuItems[5].MenuItems.Count; i++) {
					MenProfStartMen prst = (MenProfStartMen)this.mainMenu1.MenuItems[0].MenuItems[5].MenuItems[i];
					if (prst.ProfI == s123.Trim()) {
						this.mainMenu1.MenuItems[0].MenuItems[5].MenuItems[i].Checked = true;
						// PerformClick runs MenuProf, including a password prompt if the profile
						// has a password.
						this.mainMenu1.MenuItems[1].MenuItems[i].PerformClick();
						break;
					}
				}
			}
			nazv = null;
			if (newload == 0) {
				if (formmax == 0) {
					this.WindowState = FormWindowState.Minimized;
				}
				newload = 1;
			}
			
		}
		
		/// <summary>
		/// Start-up sequence. It stops if another process with the same name is running, then
		/// applies the default theme and sets polput to the executable's folder. It checks
		/// registration (k.wc) and the first-run date (d.wc), sets the year and today's month and
		/// day, and builds the profile and language menus. Next it loads the saved language,
		/// falling back to 'en'. Finally it shows what's new when n.wc is absent, restores tray
		/// settings and opens the default profile.
		/// </summary>
		void MainFormLoad(object sender, System.EventArgs e)
		{
			this.Text = bildname;
			// Only the process name is compared, so any process with the same executable name
			// counts as a second copy.
			if(System.Diagnostics.Process.GetProcessesByName(System.Diagnostics.Process.GetCurrentProcess().ProcessName).Length > 1) {
				FormMaxMinAkt = 0;
    			MessageBox.Show(this, "Program  "+bildname+" already open!", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
    			this.Close();
    			return;
    		}
    			FormMaxMinAkt = 1;
    		this.TemsVis(0);
			
    		string dir = System.Reflection.Assembly.GetExecutingAssembly().Location;
    		
    		// Every file path below depends on this, so it must be set before any file access.
    		polput = Path.GetDirectoryName(dir);
    		
			// k.wc holds a double followed by two strings, a name and a key, each of which must be
			// at least 5 characters. A string derived from the name is compared with the key. A
			// match that is not on the built-in list sets otde to 3, keeps the name and disables
			// the Register item.
			string fil = polput + "\\k.wc";
    		if(System.IO.File.Exists(fil)) {
				System.IO.BinaryReader filew;
				string nomreg = null;
				string nomreg1 = null;
					try {
						filew = new System.IO.BinaryReader(new System.IO.FileStream(fil, System.IO.FileMode.Open));
						double d = filew.ReadDouble();
						nomreg = filew.ReadString();
						nomreg1 = filew.ReadString();
						filew.Close();
					} catch {
						return;
					}
				filew = null;
				if(nomreg.Length >= 5 & nomreg1.Length >= 5) {
					int nomreg333 = nomreg.Length;
					string nomreg22 = null;
					string nomreg222 = null;
					for(int i = 0; i < nomreg333; i++) {
						int nomreg1wq = (int)nomreg[i];
						nomreg22 = nomreg22 + nomreg1wq;
						nomreg222 = nomreg222 + "-" + nomreg1wq;
					}
					int nomregcount = nomreg22.Length;
					string rt5 = null;
					for(int i = 0; i < nomregcount; i++) {
						string nomregras = nomreg22[i].ToString();
						if(nomregras != "1") {
							rt5 = rt5 + nomregras;
						} else {
							rt5 = rt5 + i.ToString();
						}
					}
					int rt6 = rt5.Length;
					string rt4 = null;
					int rt3 = 0;
					for(int i = 0; i < rt6; i++) {
						 string rt33 = rt5[i].ToString();
						 string rt333 = "";
						 if(rt3 < 10) {
						 	rt333 = "7";
						 	rt3++;
						 }
						 if(rt3 >= 10) {
						 	rt333 = "8";
						 	rt3++;
						 }
						 if(rt3 >= 20) {
						 	rt333 = "9";
						 	rt3++;
						 }
						 if(rt3 == 30) {
						 	rt333 = "7";
						 	rt3 = 0;
						 }
						 rt4 = rt4 + rt333 +rt33;
					}
					int rt55 = rt4.Length;
					int rt55a = 0;
					string rt7 = null;
					int bg1 = 0;
					while(rt55a < rt55) {
						string thu1 = rt4.Substring(rt55a, 2);
						int pil = Int32.Parse(thu1)+bg1;
						char var_1 = (char)pil;
						string string_1 = var_1.ToString();
						rt7 = rt7 + string_1;
						rt55a = rt55a+2;
						bg1++;
						if (bg1 == 20) {
							bg1 = 04-19;
						}
					}
					if(nomreg1 == rt7) {
						string polrus = "MOOQQROOVba\\]^`daelnQMTOWT";
						System.Collections.ArrayList mass = new System.Collections.ArrayList();
						mass.Add(polrus);
						int RRR = 0;
						for(int i = 0; i < mass.Count; i++) {
							if (mass[i].ToString() == nomreg1) {
								RRR = 1;
								break;
							}
						}
						if(RRR == 0) {
							otde = 3;
							namreg = nomreg;
							mainMenu1.MenuItems[7].MenuItems[3].Enabled = false;
						}
						mass.Clear();
					}
				}
			}
    		// d.wc holds three doubles: day, month and year of first use. It is created with
    		// zeros, and a zero day is replaced with the creation date of tr.wc.
    		string dir1 = polput + "\\d.wc";
    		
			double danglav = 0;
			double danglav1 = 0;
			double danglav2 = 0;
			if(!System.IO.File.Exists(dir1)) {
				System.IO.BinaryWriter filew = new System.IO.BinaryWriter(new System.IO.FileStream(dir1, System.IO.FileMode.OpenOrCreate));
				filew.Write(danglav);
				filew.Write(danglav1);
  				filew.Write(danglav2);
				filew.Close();
			}
			try {
				System.IO.BinaryReader filew = new System.IO.BinaryReader(new System.IO.FileStream(dir1, System.IO.FileMode.Open));
				danglav = filew.ReadDouble();
				danglav1 = filew.ReadDouble();
  				danglav2 = filew.ReadDouble();
				filew.Close();
			} catch {
				MessageBox.Show("Чтение не удачно!","!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if(danglav == 0) {
				System.DateTime D1 = System.DateTime.Now;
				int kurgod = D1.Day;
				int kurmes = D1.Month;
				int kurday = D1.Year;
				string nazTr = polput + "\\tr.wc";
				System.DateTime dat1 = System.IO.File.GetCreationTime(nazTr);
				kurgod = dat1.Day;
				kurmes = dat1.Month;
				kurday = dat1.Year;
    			System.IO.BinaryWriter filewl = new System.IO.BinaryWriter(new System.IO.FileStream(dir1, System.IO.FileMode.OpenOrCreate));
    			danglav = kurgod;
				danglav1 = kurmes;
  				danglav2 = kurday;
				filewl.Write(danglav);
				filewl.Write(danglav1);
  				filewl.Write(danglav2);
				filewl.Close();
			}
			// Without registration, a stored date within 30 days of today in either direction
			// (Abs) sets otde to 3 and shows a progress dialog with the days counted.
			if(otde == 0) {
				System.DateTime dt31 = System.DateTime.Now;
				int DatasRan1 = (int)danglav;
				int DatemnRan1 = (int)danglav1;
				int YearRan1 = (int)danglav2;
				System.DateTime kurdek1 = new System.DateTime(YearRan1, DatemnRan1, DatasRan1);
				System.DateTime kurdek2 = new System.DateTime(dt31.Year, dt31.Month, dt31.Day);
				System.TimeSpan aaa = kurdek2 - kurdek1;
				int var_aaa = Math.Abs((int)Int32.Parse(aaa.TotalDays.ToString()));
				if(var_aaa <= 30) {
					otde = 3;
					Progress prg=new Progress();
					prg.Text = "WoCa (Female calendar)-test period of 30 days";
					prg.progr = var_aaa;
					prg.ShowDialog();
				}
			}
			
			DateTime To = new DateTime();
			To = System.DateTime.Now;
			int TGod = To.Year;
			int TMes = To.Month;
			int TDen = To.Day;
			// Years before 2000 are raised to 2000, the same lower bound the year buttons keep.
			if (TGod < 2000) {
				TGod = 2000;
			}
			GOD = TGod;
			MESS = TMes;
			DENS = TDen;
			
			button2.Text = GOD.ToString();
			
			// List, moon and sex menus and profile editing start disabled until a profile is
			// applied.
			this.mainMenu1.MenuItems[2].Enabled = false;
    		this.mainMenu1.MenuItems[3].Enabled = false;
    		this.mainMenu1.MenuItems[4].Enabled = false;
    		this.mainMenu1.MenuItems[5].Enabled = false;
    		this.mainMenu1.MenuItems[0].MenuItems[1].Enabled = false;
			// The profile menus must exist before Lang, which sets the Profile caption from their
			// count.
			MenuProfZag();
			LangZagr();
			
			string vyb_lang = null;
			string pparfil = polput +"\\lan.l";
			if(System.IO.File.Exists(pparfil)) {
				System.IO.StreamReader pparr1 = new System.IO.StreamReader(pparfil);
				vyb_lang = pparr1.ReadLine();
				pparr1.Close();
			}
			string eee1 = null;
			// The saved code is used only if its .lng file is still present; otherwise 'en' is
			// used.
			if (vyb_lang != null && vyb_lang.Trim() != "") { 
				if (System.IO.File.Exists(polput +"\\"+vyb_lang+".lng")) {
					eee1 = vyb_lang;
				}
			}
			if (eee1 == null) {
				eee1 = "en";
			}
			Lang(eee1);
			Nedel();
			MenuGosZag();
			MenuReligZag();			
			string filen = polput + "\\n.wc";
			if(!System.IO.File.Exists(filen)) {
				NewProgVis();
			}
			TrayTest();
			ProfStartLoad();
		}
		
		/// <summary>
		/// MouseDown handler of every day button. A right click stores the day and month (made
		/// 1-based), the note text and the phase code, which the context-menu handlers read
		/// afterwards. A left click on a day with any note or holiday text adds a PanelText tooltip
		/// named podskaz_ plus the button's name. The tooltip is placed at the button's position
		/// with the client size passed as limits.
		/// </summary>
		public void VidText(Object obj, System.Windows.Forms.MouseEventArgs e) {
			PnelS pans = (PnelS)obj;
			int kar2 = pans.kras;
			string pol2 = pans.Name;
			string GosPranString = pans.GosPrazdnString;
			string ProfPranString = pans.ProfPrazdnString;
			string ReligPranString = pans.ReligPrazdnString;
			int den2 = pans.den;
			int mes2 = pans.mes;
			if (e.Button == System.Windows.Forms.MouseButtons.Right) {
				red_den = den2+1;
				red_mes = mes2+1;
				red_den_text = ProfPranString;
				red_den_faz = kar2;
			} else if (e.Button == System.Windows.Forms.MouseButtons.Left & (ProfPranString != null | GosPranString != null | ReligPranString != null)) {
				// The podskaz_ prefix lets ReadFil and Timer1Tick find and dispose the panel.
				PanelText podskaz = new PanelText();
				podskaz.Name = "podskaz_"+pol2;
				podskaz.ProfPrazdnString = ProfPranString;
				podskaz.GosPrazdnString = GosPranString;
				podskaz.ReligPrazdnString = ReligPranString;
				podskaz.MenuProfName = MenuProfName;
				podskaz.MenuGosName = MenuGosName;
				podskaz.MenuReligName = MenuReligName;
				podskaz.x = pans.Left;
				podskaz.y = pans.Top;
				podskaz.xmax = this.ClientSize.Width;
				podskaz.ymax = this.ClientSize.Height;
				podskaz.Parent = this;
				podskaz.BringToFront();
				// Timer1Tick removes the panel when the timer fires.
				timer1.Start();
			}
		}
		
		/// <summary>
		/// Returns to the current year, at least 2000. Marks are cleared and reloaded because they
		/// are stored per year, then the grid is rebuilt; buttons are recreated only when a profile
		/// index is set.
		/// </summary>
		void Button2Click(object sender, System.EventArgs e)
		{
			DateTime To1 = new DateTime();
			To1 = System.DateTime.Now;
			int TGod1 = To1.Year;
			if (TGod1 < 2000) {
				TGod1 = 2000;
			}
			GOD = TGod1;
			button2.Text = myLang[55].ToString();
			if (MenuProfIndex >= 0) {
				start = 1;
				for (int ss = 0; ss < 13; ss++) {
					for (int sss = 0; sss < 32; sss++) {
						for (int ssss = 0; ssss < 5; ssss++) {
							KontaktMassStr[ss, sss, ssss] = null;
						}
					}
				}
			} else {
				start = 0;
			}	
			KontaktZagr();
			ReadFil();	
		}
		/// <summary>
		/// Moves to the next year, capped at 2800, then clears and reloads marks and rebuilds the
		/// grid as Button2Click does.
		/// </summary>
		void Button1Click(object sender, System.EventArgs e)
		{
			DateTime To = new DateTime();
			To = System.DateTime.Now;
			int TGod = To.Year;
			if (TGod < 2000) {
				TGod = 2000;
			}
			GOD++;
			if (GOD > 2800) {
				GOD = 2800;
			}
			button2.Text = myLang[55].ToString();
			if (MenuProfIndex >= 0) {
				start = 1;
				for (int ss = 0; ss < 13; ss++) {
					for (int sss = 0; sss < 32; sss++) {
						for (int ssss = 0; ssss < 5; ssss++) {
							KontaktMassStr[ss, sss, ssss] = null;
						}
					}
				}
			} else {
				start = 0;
			}	
			KontaktZagr();
			ReadFil();	
		}
		/// <summary>
		/// Moves to the previous year, not below 2000, then reloads marks and rebuilds the grid.
		/// </summary>
		void Button3Click(object sender, System.EventArgs e)
		{
			GOD--;
			if (GOD < 2000) {
				GOD = 2000;
			}
			// start stays 0 without a profile, so only the empty month boxes are redrawn.
			if (MenuProfIndex >= 0) {
				start = 1;
				for (int ss = 0; ss < 13; ss++) {
					for (int sss = 0; sss < 32; sss++) {
						for (int ssss = 0; ssss < 5; ssss++) {
							KontaktMassStr[ss, sss, ssss] = null;
						}
					}
				}
			} else {
				start = 0;
			}	
			KontaktZagr();
			ReadFil();	
		}
		void MainFormClosed(object sender, System.EventArgs e)
		{
			System.GC.Collect();
			System.GC.WaitForPendingFinalizers();
			System.GC.Collect();    
		}
		
		/// <summary>
		/// Runs 30 s after the timer was started. It disposes every tooltip panel and stops the
		/// timer; disposing shifts the control list, so the index and bound step back.
		/// </summary>
		void Timer1Tick(object sender, System.EventArgs e)
		{
			int s123 = this.Controls.Count;
			for (int i = 0; i < s123; i++) {
				string nameforma1 = this.Controls[i].Name.ToString();
				int ind1 = nameforma1.IndexOf("podskaz_");
				if (ind1 >= 0) {
					this.Controls[i].Dispose();
					s123--;
					i--;
				}
				nameforma1 = null;
			}
				System.GC.Collect();
				System.GC.WaitForPendingFinalizers();
				System.GC.Collect();   
			timer1.Stop();
		}
	}
}
