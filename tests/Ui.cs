using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WoCa2_1_1_2;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the program as a user does, on one UI thread: MainForm created and shown as Main does it,
/// menu items clicked, day cells clicked, and every modal dialog answered from a timer when it opens.
/// A dialog that no test expects is recorded, closed and fails the test.
/// </summary>
static class Ui
{
	public static readonly string Dir = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
	static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
	static readonly List<KeyValuePair<Type, Action<Form>>> answers = new List<KeyValuePair<Type, Action<Form>>>();
	static readonly HashSet<Form> answered = new HashSet<Form>();
	static readonly List<string> errors = new List<string>();
	public static readonly List<string> Boxes = new List<string>();
	public static readonly List<Form> Seen = new List<Form>();
	static readonly List<Control> dropped = new List<Control>();
	static readonly Type boxType = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic);

	static Ui()
	{
		Thread thread = new Thread(() => {
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.ThreadException += (s, e) => errors.Add(e.Exception.ToString());
			foreach (Action a in work.GetConsumingEnumerable()) a();
		});
		thread.IsBackground = true;
		thread.SetApartmentState(ApartmentState.STA);
		thread.Start();
	}

	/// <summary>Runs a test on the UI thread; what it leaves in the program's folder is removed after it.</summary>
	public static void Run(Action test)
	{
		Exception failure = null;
		ManualResetEvent done = new ManualResetEvent(false);
		work.Add(() => {
			string[] files = Directory.GetFiles(Dir, "*", SearchOption.AllDirectories);
			Dictionary<string, byte[]> kept = files.Where(f => new FileInfo(f).Length < 4096).ToDictionary(f => f, File.ReadAllBytes);
			string[] dirs = Directory.GetDirectories(Dir);
			answers.Clear(); answered.Clear(); errors.Clear(); Boxes.Clear(); Seen.Clear();
			System.Windows.Forms.Timer watch = Watch();
			try {
				test();
				if (errors.Count > 0) throw new Exception(string.Join("\n", errors));
			} catch (Exception e) {
				failure = new Exception(string.Join("\n", errors), e);
			}
			foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Dispose();
			watch.Dispose();
			// What is left to finalize at exit runs after the display has gone, and the process fails: the
			// day cells the program drops from the form, and the tray icon's window, which Mono keeps in
			// its window table after the icon is disposed. They are disposed here, while it is there.
			foreach (Control c in dropped) c.Dispose();
			dropped.Clear();
			System.Collections.Hashtable windows = (System.Collections.Hashtable)typeof(NativeWindow).GetField("window_collection", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			foreach (Control c in windows.Values.Cast<NativeWindow>().Select(w => Control.FromHandle(w.Handle)).Where(c => c != null && c.GetType().Name == "NotifyIconWindow").ToArray())
				Field<NotifyIcon>(c, "owner").Dispose();
			for (int i = 0; i < 3; i++) {
				GC.Collect();
				GC.WaitForPendingFinalizers();
			}
			foreach (string d in Directory.GetDirectories(Dir).Except(dirs)) Directory.Delete(d, true);
			// d.wc is the program's record of the trial start: it stays.
			foreach (string f in Directory.GetFiles(Dir, "*", SearchOption.AllDirectories).Except(files)) if (Path.GetFileName(f) != "d.wc") File.Delete(f);
			foreach (KeyValuePair<string, byte[]> f in kept) if (!File.ReadAllBytes(f.Key).SequenceEqual(f.Value)) File.WriteAllBytes(f.Key, f.Value);
			done.Set();
		});
		if (!done.WaitOne(180000)) throw new TimeoutException("the UI thread did not finish the test");
		if (failure != null) throw failure;
	}

	/// <summary>Answers the next dialog of type T that opens, with what a user would do in it.</summary>
	public static void Answer<T>(Action<T> act) where T : Form
	{
		answers.Add(new KeyValuePair<Type, Action<Form>>(typeof(T), f => act((T)f)));
	}

	/// <summary>Answers the next message box with the given button; its text goes to Boxes.</summary>
	public static void Box(DialogResult result = DialogResult.OK)
	{
		answers.Add(new KeyValuePair<Type, Action<Form>>(boxType, f => f.DialogResult = result));
	}

	/// <summary>A timer that answers dialogs; Mono does not tick a timer again while its own tick runs.</summary>
	static System.Windows.Forms.Timer Watch()
	{
		System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
		timer.Interval = 50;
		timer.Tick += (s, e) => AnswerOpenDialog();
		timer.Start();
		return timer;
	}

	static void AnswerOpenDialog()
	{
		Form open = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !answered.Contains(f));
		if (open == null) return;
		answered.Add(open);
		Seen.Add(open);
		if (open.GetType() == boxType) Boxes.Add((string)boxType.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(open));
		int i = answers.FindIndex(a => a.Key.IsInstanceOfType(open));
		System.Windows.Forms.Timer nested = Watch();
		try {
			if (i >= 0) {
				Action<Form> act = answers[i].Value;
				answers.RemoveAt(i);
				act(open);
			} else if (open is Progress) {
				Press(open, "OK");
			} else {
				errors.Add("unexpected dialog " + open.GetType().Name + ": " + (Boxes.LastOrDefault() ?? open.Text));
				open.DialogResult = DialogResult.Cancel;
			}
		} catch (Exception e) {
			errors.Add(e.ToString());
			open.DialogResult = DialogResult.Cancel;
		}
		nested.Dispose();
	}

	/// <summary>Creates and shows MainForm as Main does, and answers the trial reminder and "What's new".</summary>
	public static MainForm Start()
	{
		MainForm form = new MainForm();
		form.ControlRemoved += (s, e) => dropped.Add(e.Control);
		form.Show();
		Pump();
		foreach (OprogForm news in Application.OpenForms.OfType<OprogForm>().ToArray()) {
			Seen.Add(news);
			news.b1.PerformClick();
		}
		Pump();
		return form;
	}

	/// <summary>File > Exit.</summary>
	public static void Exit(MainForm form)
	{
		form.Menu.MenuItems[0].MenuItems[9].PerformClick();
		Pump();
	}

	public static void Pump(int ms = 300)
	{
		DateTime end = DateTime.Now.AddMilliseconds(ms);
		while (DateTime.Now < end) {
			Application.DoEvents();
			Thread.Sleep(10);
		}
	}

	public static void Press(Control parent, string text)
	{
		Button b = All(parent).OfType<Button>().First(c => c.Text == text);
		b.PerformClick();
	}

	public static IEnumerable<Control> All(Control parent)
	{
		foreach (Control c in parent.Controls) {
			yield return c;
			foreach (Control d in All(c)) yield return d;
		}
	}

	public static MenuItem Item(Menu menu, string text)
	{
		return menu.MenuItems.Cast<MenuItem>().First(m => m.Text == text);
	}

	public static T Field<T>(object o, string name)
	{
		return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
	}

	/// <summary>The day cell of a date in the year on show.</summary>
	public static PnelS Cell(MainForm form, int month, int day)
	{
		return form.Controls.OfType<PnelS>().First(c => c.mes == month - 1 && c.den == day - 1);
	}

	static void Mouse(PnelS cell, string name, MouseButtons button)
	{
		typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cell, new object[] { new MouseEventArgs(button, 1, 5, 5, 0) });
	}

	/// <summary>Left click on a day: the cell's mouse down, then its mouse up.</summary>
	public static void Click(PnelS cell)
	{
		Mouse(cell, "OnMouseDown", MouseButtons.Left);
		Mouse(cell, "OnMouseUp", MouseButtons.Left);
	}

	/// <summary>Right click on a day as Mono gives it: the cell's mouse down, then its menu opens and
	/// the user reads it or chooses an item, and the mouse up comes only after the menu has closed.</summary>
	public static void DayMenu(PnelS cell, Action<ConMenuKn> open)
	{
		Mouse(cell, "OnMouseDown", MouseButtons.Right);
		ConMenuKn menu = (ConMenuKn)cell.ContextMenu;
		typeof(ContextMenu).GetMethod("OnPopup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { EventArgs.Empty });
		open(menu);
		Mouse(cell, "OnMouseUp", MouseButtons.Right);
	}

	/// <summary>Measures and draws an owner-drawn menu item as the menu does when it shows.</summary>
	public static void Draw(MenuItem item)
	{
		using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(220, 400))
		using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp)) {
			MeasureItemEventArgs m = new MeasureItemEventArgs(g, 0);
			typeof(MenuItem).GetMethod("OnMeasureItem", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, new object[] { m });
			DrawItemEventArgs d = new DrawItemEventArgs(g, System.Drawing.SystemFonts.MenuFont, new System.Drawing.Rectangle(0, 0, m.ItemWidth, m.ItemHeight), 0, DrawItemState.None);
			typeof(MenuItem).GetMethod("OnDrawItem", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, new object[] { d });
		}
	}

	/// <summary>Writes a profile the way the program stores it, in a folder named as the program names them.</summary>
	public static string Profile(string folder, string name, string pass, int srok, DateTime start, int bleeding = 4, int ovul = 0)
	{
		Directory.CreateDirectory(Path.Combine(Dir, folder));
		using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(Dir, folder, folder + ".prof")))) {
			w.Write(name); w.Write(pass);
			foreach (double d in new double[] { srok, srok + 2, srok - 2, bleeding, ovul, start.Year, start.Month, start.Day }) w.Write(d);
		}
		File.Create(Path.Combine(Dir, folder, folder + ".profz")).Close();
		return folder;
	}

	/// <summary>Goes to a year with the + and - buttons.</summary>
	public static void Year(MainForm form, int year)
	{
		while (Field<int>(form, "GOD") != year) Press(form, Field<int>(form, "GOD") < year ? "+" : "-");
		Pump();
	}

	/// <summary>Starts with the profile Anna, whose cycle starts on Monday 5 January 2026, open on 2026.</summary>
	public static MainForm StartWithAnna()
	{
		string anna = Profile("2026010100000", "Anna", "", 28, new DateTime(2026, 1, 5));
		MainForm form = Start();
		Open(form, anna);
		Year(form, 2026);
		return form;
	}

	/// <summary>Profile menu: opens the profile of that folder.</summary>
	public static void Open(MainForm form, string folder)
	{
		form.Menu.MenuItems[1].MenuItems.OfType<MenProf>().First(m => m.ProfI == folder).PerformClick();
		Pump();
	}
}
