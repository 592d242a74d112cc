/*
 * Checks a first start in English and a switch to Russian that survives a restart. StartTests
 * reads the menu captions, month and weekday names, the trial record in d.wc and the dialogs seen
 * at start. LanguageTests switches to Russian, checks that the week then starts on Monday,
 * restarts, and switches back to English.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WoCa2_1_1_2;
using Xunit;

public class StartTests
{
	[Fact]
	public void StartShowsTheYearInEnglishWithTrialReminderNewsAndTrayIcon()
	{
		Ui.Run(() => {
			MainForm form = Ui.Start();
			Assert.Equal("WoCa (Female calendar)", form.Text);
			Assert.Equal(new[] { "File", "Profile (0)", "State holidays (0)", "Religious holidays (0)", "Moon", "Sex", "Settings", "Help" },
				form.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
			Assert.Equal("No profile", form.Menu.MenuItems[1].MenuItems[1].Text);
			// MES and DNI are private lists of month and weekday names; in English DNI starts at
			// Su.
			Assert.Equal("December", Ui.Field<System.Collections.ArrayList>(form, "MES")[11]);
			Assert.Equal("Su", Ui.Field<System.Collections.ArrayList>(form, "DNI")[0]);
			double[] trial;   // the program's record of the trial's start: day, month, year
			using (BinaryReader r = new BinaryReader(File.OpenRead(Path.Combine(Ui.Dir, "d.wc"))))
				trial = new[] { r.ReadDouble(), r.ReadDouble(), r.ReadDouble() };
			// The trial reminder, a Progress dialog, is expected only within 30 days of the
			// recorded start; 31 days after it, none should appear.
			bool inTrial = (DateTime.Today - new DateTime((int)trial[2], (int)trial[1], (int)trial[0])).TotalDays <= 30;
			Assert.Equal(inTrial, Ui.Seen.Any(f => f is Progress));
			Assert.Contains(Ui.Seen, f => f is OprogForm && f.Text == "What's new");
			Assert.True(Ui.Field<NotifyIcon>(form, "notifyIcon1").Visible);
			Assert.Empty(Ui.Boxes);
			// The tenth File item, the one Ui.Exit clicks, carries the CtrlDel shortcut.
			Assert.Equal(Shortcut.CtrlDel, form.Menu.MenuItems[0].MenuItems[9].Shortcut);
			Ui.Exit(form);
			Assert.True(form.IsDisposed);
		});
	}
}

public class LanguageTests
{
	[Fact]
	public void RussianTurnsTextsAndWeeksAndComesBackAtNextStart()
	{
		Ui.Run(() => {
			MainForm form = Ui.StartWithAnna();
			Ui.Year(form, 2026);
			MenuItem languages = form.Menu.MenuItems[6].MenuItems[6];
			Assert.Equal(new[] { "English", "Русский" }, languages.MenuItems.Cast<MenuItem>().Select(m => m.Text).OrderBy(t => t));
			Ui.Item(languages, "Русский").PerformClick();
			Ui.Pump();
			Assert.Equal("Файл", form.Menu.MenuItems[0].Text);
			Assert.Equal("Пн", Ui.Field<ArrayList>(form, "DNI")[0]);
			PnelS sunday = Ui.Cell(form, 1, 4), monday = Ui.Cell(form, 1, 5);
			// Monday's cell lying left of Sunday's shows the week now starts on Monday.
			Assert.True(monday.Left < sunday.Left);
			// The day menus take the new language too: langShem is "rus".
			Assert.Equal("rus", ((ConMenuKn)monday.ContextMenu).langShem);
			Ui.Exit(form);

			form = Ui.Start();
			Assert.Equal("Файл", form.Menu.MenuItems[0].Text);
			Ui.Item(form.Menu.MenuItems[6].MenuItems[6], "English").PerformClick();
			Assert.Equal("File", form.Menu.MenuItems[0].Text);
			Assert.Equal("Su", Ui.Field<ArrayList>(form, "DNI")[0]);
			Ui.Exit(form);
		});
	}
}
