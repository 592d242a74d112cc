/*
 * Covers the program's shell around the calendar: the default profile saved in st.wc, the
 * minimize-at-start setting in tr.wc, the per-user Run registry value for autostart, the legend,
 * registration, About and What's new dialogs, and the tray icon. Most tests exit and start
 * MainForm again to see that a setting comes back after a restart. Tray and TrayEvent reach the
 * private notifyIcon1 and raise its non-public event methods by reflection, then pump messages.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using WoCa2_1_1_2;
using Xunit;

public class ShellTests
{
	static NotifyIcon Tray(MainForm form)
	{
		return Ui.Field<NotifyIcon>(form, "notifyIcon1");
	}

	static void TrayEvent(MainForm form, string name, params object[] args)
	{
		// The named method is looked up on NotifyIcon itself, and args must match its parameters.
		typeof(NotifyIcon).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Tray(form), args);
		Ui.Pump();
	}

	[Fact]
	public void DefaultProfileIsOpenedAtTheNextStart()
	{
		Ui.Run(() => {
			string anna = Ui.Profile("2026010100000", "Anna", "", 28, new DateTime(2026, 1, 5));
			string bella = Ui.Profile("2026010100001", "Bella", "secret", 28, new DateTime(2026, 1, 5));
			// A contact mark on 12 January of this year, as the program keeps them in YEAR.m.
			using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(Ui.Dir, bella, DateTime.Today.Year + ".m")))) {
				// Four doubles then the text; 12 and 1 are the day and month named above, and the
				// cell's metki is expected to be 3 after the restart.
				foreach (double d in new double[] { 12, 1, 1, 3 }) w.Write(d);
				w.Write("Fine");
			}
			File.Delete(Path.Combine(Ui.Dir, "st.wc"));   // no default profile was ever chosen
			MainForm form = Ui.Start();
			// This File submenu lists the profiles to pick as default; choosing one writes its
			// folder name as the whole content of st.wc.
			Ui.Item(form.Menu.MenuItems[0].MenuItems[5], "Bella").PerformClick();
			Assert.Equal("2026010100001", File.ReadAllText(Path.Combine(Ui.Dir, "st.wc")));
			Ui.Exit(form);
			Ui.Answer<Pass>(p => { p.t1.Text = "secret"; Ui.Press(p, "OK"); });
			form = Ui.Start();
			// The default profile has a password, so exactly one Pass prompt must appear at the
			// restart.
			Assert.Equal(1, Ui.Seen.Count(f => f is Pass));
			Assert.True(Ui.Item(form.Menu.MenuItems[0].MenuItems[5], "Bella").Checked);
			Assert.Equal("Bella", form.Menu.MenuItems[1].MenuItems.OfType<MenProf>().Single(m => m.Checked).Text);
			Assert.Equal(3, Ui.Cell(form, 1, 12).metki);

			// The default profile deleted: the next start opens none.
			Ui.Open(form, anna);
			Ui.Box(DialogResult.Yes); Ui.Box();
			// The default profile is deleted while another is open; the start after that must
			// check no profile.
			Ui.Item(form.Menu.MenuItems[0].MenuItems[2], "Bella").PerformClick();
			Ui.Exit(form);
			form = Ui.Start();
			Assert.DoesNotContain(form.Menu.MenuItems[1].MenuItems.OfType<MenProf>(), m => m.Checked);
		});
	}

	[Fact]
	public void MinimizeAfterStartIsKeptForTheNextStart()
	{
		Ui.Run(() => {
			MainForm form = Ui.Start();
			MenuItem minimize = form.Menu.MenuItems[0].MenuItems[4];
			minimize.PerformClick();
			Assert.True(minimize.Checked);
			// Ticking the item writes tr.wc as eight zero bytes.
			Assert.Equal(new byte[] { 0, 0, 0, 0, 0, 0, 0, 0 }, File.ReadAllBytes(Path.Combine(Ui.Dir, "tr.wc")));
			Ui.Exit(form);
			form = Ui.Start();
			Assert.True(form.Menu.MenuItems[0].MenuItems[4].Checked);
			Assert.Equal(0, Ui.Field<int>(form, "formmax"));
			// Clicking again unticks it, and the start after that shows it unticked.
			form.Menu.MenuItems[0].MenuItems[4].PerformClick();
			Ui.Exit(form);
			Assert.False(Ui.Start().Menu.MenuItems[0].MenuItems[4].Checked);
		});
	}

	[Fact]
	public void AutostartWritesAndRemovesTheRunValue()
	{
		Ui.Run(() => {
			string exe = typeof(MainForm).Assembly.Location;
			// The value under the per-user Run key is named after the assembly path and holds the
			// same path; null means no value was found.
			Func<object> run = () => Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run").GetValue(exe);
			MainForm form = Ui.Start();
			MenuItem autostart = form.Menu.MenuItems[0].MenuItems[7];
			Assert.False(autostart.Checked);
			autostart.PerformClick();
			Assert.Equal(exe, run());
			Ui.Exit(form);
			form = Ui.Start();
			autostart = form.Menu.MenuItems[0].MenuItems[7];
			Assert.True(autostart.Checked);
			autostart.PerformClick();
			Assert.False(autostart.Checked);
			Assert.Null(run());
		});
	}

	[Fact]
	public void LegendShowsTheColourKeyWithTheOpenProfilesCycle()
	{
		Ui.Run(() => {
			MainForm form = Ui.StartWithAnna();
			Ui.Answer<LegendForm>(d => {
				Ui.Pump();
				Assert.Equal("Legend: Anna", d.Text);
				Assert.Equal(28, d.sroksred);
				// For the 28-day cycle the legend holds 4, 8 and 19; the 4 equals the bleeding
				// length Ui.Profile writes by default.
				Assert.Equal(new[] { 4, 8, 19 }, new[] { d.srokvidel, d.and, d.end });
				Assert.Equal("Infertile days", d.str1);
				Ui.Press(d, "OK");
			});
			form.Menu.MenuItems[7].MenuItems[0].PerformClick();
			Assert.Contains(Ui.Seen, f => f is LegendForm);
		});
	}

	[Fact]
	public void RegistrationRefusesAWrongCode()
	{
		Ui.Run(() => {
			MainForm form = Ui.Start();
			Ui.Answer<RegForm>(d => {
				Assert.Equal("Enter the registration code", d.l2.Text);
				d.t1.Text = "Tester";
				d.t2.Text = "12345-67890";
				Ui.Press(d, "OK");
			});
			Ui.Box();
			form.Menu.MenuItems[7].MenuItems[3].PerformClick();
			// A wrong code brings one message, writes no k.wc and leaves the item enabled for
			// another try.
			Assert.Equal(new[] { "Password not valid!" }, Ui.Boxes);
			Assert.False(File.Exists(Path.Combine(Ui.Dir, "k.wc")));
			Assert.True(form.Menu.MenuItems[7].MenuItems[3].Enabled);
		});
	}

	[Fact]
	public void AboutShowsVersionAndKeepsTheWhatsNewChoice()
	{
		Ui.Run(() => {
			MainForm form = Ui.Start();
			// n.wc exists before About opens and must still exist after it closes.
			File.Create(Path.Combine(Ui.Dir, "n.wc")).Close();
			Ui.Answer<OprogForm>(d => {
				Assert.Equal("About", d.Text);
				Assert.Contains("version: 1.3.2.0", d.tb.Text);
				Assert.Equal("Copyright © 2006 Garnotra Ilya", d.l2.Text);
				Ui.Press(d, "OK");
			});
			form.Menu.MenuItems[7].MenuItems[5].PerformClick();
			Assert.Contains(Ui.Seen, f => f is OprogForm && f.Text == "About");
			Assert.True(File.Exists(Path.Combine(Ui.Dir, "n.wc")));
		});
	}

	[Fact]
	public void WhatsNewCanBeKeptFromShowingAtStart()
	{
		Ui.Run(() => {
			MainForm form = Ui.Start();
			form.Menu.MenuItems[7].MenuItems[6].PerformClick();
			// What's new is not modal, so the dialog timer skips it; it is found in OpenForms and
			// closed by hand.
			OprogForm news = Application.OpenForms.OfType<OprogForm>().Single();
			Assert.Equal("What's new", news.Text);
			Assert.Contains("Errors fixed", news.tb.Text);
			// Ticking CheckBox1 before b1 writes n.wc, and the next start then shows no OprogForm.
			news.CheckBox1.Checked = true;
			news.b1.PerformClick();
			Assert.True(File.Exists(Path.Combine(Ui.Dir, "n.wc")));
			Ui.Exit(form);
			// Seen is cleared so only forms from the new start are counted.
			Ui.Seen.Clear();
			form = Ui.Start();
			Assert.DoesNotContain(Ui.Seen, f => f is OprogForm);
		});
	}

	[Fact]
	public void TrayIconShowsTheBalloonAndItsMenu()
	{
		Ui.Run(() => {
			MainForm form = Ui.StartWithAnna();
			// A left mouse down on the icon opens the balloon window, whose text starts with the
			// cycle day.
			TrayEvent(form, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
			Assert.Contains(Application.OpenForms.Cast<Form>(), f => f.GetType().Name == "BalloonWindow" && f.Text.StartsWith("Cycle day: "));
			ContextMenu menu = Tray(form).ContextMenu;
			Assert.Equal(new[] { "Legend", "Help", "About", "-", "Minimize window", "-", "Exit" }, menu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
			// The window system's size event (a minimize or restore) rebuilds the menu in the same language.
			typeof(Control).GetMethod("OnSizeChanged", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { EventArgs.Empty });
			Assert.Equal("Minimize window", Tray(form).ContextMenu.MenuItems[4].Text);
			menu = Tray(form).ContextMenu;
			Ui.Answer<LegendForm>(d => Ui.Press(d, "OK"));
			// The first tray item opens the legend, and the seventh, Exit, disposes the form.
			menu.MenuItems[0].PerformClick();
			Assert.Contains(Ui.Seen, f => f is LegendForm);
			Tray(form).ContextMenu.MenuItems[6].PerformClick();
			Assert.True(form.IsDisposed);
		});
	}
}
