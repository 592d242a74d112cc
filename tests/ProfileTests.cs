/*
 * Checks profile handling: creation with its name and password limits, and opening a profile to
 * colour its cycle and fill the tray balloon. It also covers password prompts, the No profile
 * choice, editing, deleting, opening profiles by folder, and a cycle that starts on the second day
 * of a month. Ui.Profile writes each .prof as name, password and doubles, and tests read files
 * back with BinaryReader to see what the program saved. Balloon joins the tray icon's title and
 * text, which name the open profile and give the day's cycle figures.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WoCa2_1_1_2;
using Xunit;

public class ProfileTests
{
	static string Balloon(MainForm form)
	{
		// notifyIcon1 is a private field, so it is reached through Ui.Field.
		NotifyIcon tray = Ui.Field<NotifyIcon>(form, "notifyIcon1");
		return tray.BalloonTipTitle + "\n" + tray.BalloonTipText;
	}

	[Fact]
	public void NewProfileRefusesShortNameAndPasswordThenAppearsInProfileMenu()
	{
		Ui.Run(() => {
			MainForm form = Ui.Start();
			Ui.Answer<NewProfForm>(d => {
				d.t1.Text = "Al";
				d.CheckBox2.Checked = true;
				// Both limits fail at once here, with a two-letter name and a three-character
				// password, and the password message comes first.
				d.t2.Text = "abc";
				Ui.Box(); Ui.Box();
				Ui.Press(d, "OK");
				Assert.Equal(new[] { "Password less 4 symbol!", "Name less 3 symbol!" }, Ui.Boxes);
				// The corrected values are entered in the same dialog; the 30 in ud3 turns up as
				// the third value of the saved file.
				d.t1.Text = "Maria";
				d.t2.Text = "abcd";
				d.ud3.Value = 30;
				Ui.Press(d, "OK");
			});
			form.Menu.MenuItems[0].MenuItems[0].PerformClick();
			Assert.Equal("Profile (1)", form.Menu.MenuItems[1].Text);
			// No profile sits at index count + 1 in the profile menu: 1 with no profiles, 2 with
			// one, 3 with two.
			Assert.Equal("No profile", form.Menu.MenuItems[1].MenuItems[2].Text);
			MenProf item = form.Menu.MenuItems[1].MenuItems.OfType<MenProf>().First();
			Assert.Equal("Maria", item.Text);
			// ProfI is the profile's folder name, and both its files are named after it.
			using (BinaryReader r = new BinaryReader(File.OpenRead(Path.Combine(Ui.Dir, item.ProfI, item.ProfI + ".prof")))) {
				Assert.Equal("Maria", r.ReadString());
				Assert.Equal("abcd", r.ReadString());
				Assert.Equal(30, r.ReadDouble());
			}
			Assert.True(File.Exists(Path.Combine(Ui.Dir, item.ProfI, item.ProfI + ".profz")));
		});
	}

	[Fact]
	public void OpenProfileColoursTheCycleFramesTodayAndTellsTheDayInTheBalloon()
	{
		Ui.Run(() => {
			DateTime today = DateTime.Today;
			// The cycle started nine days ago, so today is cycle day 10 of 28.
			string anna = Ui.Profile("2026010100000", "Anna", "", 28, today.AddDays(-9));
			MainForm form = Ui.Start();
			Ui.Open(form, anna);
			Assert.Equal(365 + (DateTime.IsLeapYear(today.Year) ? 1 : 0), form.Controls.OfType<PnelS>().Count());
			Func<int, PnelS> day = n => Ui.Cell(form, today.AddDays(n).Month, today.AddDays(n).Day);
			// day(-9) only falls in the year on show when today is past the ninth day of the year.
			if (today.DayOfYear > 9) {
				Assert.Equal(2, day(-9).kras);   // bleeding
				Assert.Equal(1, day(-2).kras);   // cycle day 8: infertile
			}
			Assert.Equal(3, day(0).kras);        // day 10: fertile
			Assert.Equal(today.Day.ToString(), day(0).dat);
			Assert.Equal(1, day(0).seg);
			Assert.Equal(0, day(1).seg);
			Assert.Contains("-- Anna", Balloon(form));
			// For day 10 of 28 the next period is 28 - 10 = 18 days away.
			Assert.Contains("Cycle day: 10 of 28\nPhase:  fertile phase\nChance of conception: ~16%\nDays to ovulation:\n   3\nDays to the next period: 18", Balloon(form));
		});
	}

	[Fact]
	public void PasswordProfileAsksAndRefusesAWrongPasswordOrACancel()
	{
		Ui.Run(() => {
			string bella = Ui.Profile("2026010100001", "Bella", "secret", 28, new DateTime(2026, 1, 5));
			using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(Ui.Dir, bella, bella + ".profz")))) {
				// A note for 12 January is written straight into the password profile's .profz:
				// day and month as doubles, then the text.
				w.Write(12.0); w.Write(1.0); w.Write("Bella's note");
			}
			MainForm form = Ui.StartWithAnna();
			MenuItem settings = form.Menu.MenuItems[0].MenuItems[1];
			Ui.Answer<Pass>(p => { p.t1.Text = "wrong"; Ui.Press(p, "OK"); });
			Ui.Box();
			Ui.Open(form, bella);
			// A wrong password leaves the calendar empty and the settings item disabled.
			Assert.Equal(new[] { "Invalid password!" }, Ui.Boxes);
			Assert.Empty(form.Controls.OfType<PnelS>());
			Assert.False(settings.Enabled);
			// A cancelled prompt leaves no profile open: Bella's note is not drawn on Anna's calendar.
			Ui.Open(form, "2026010100000");
			Ui.Answer<Pass>(p => Ui.Press(p, "Cancel"));
			Ui.Open(form, bella);
			// Going to another year and back forces redraws, which must still show no cells and no
			// checked profile after the cancel.
			Ui.Year(form, 2027);
			Ui.Year(form, 2026);
			Assert.Empty(form.Controls.OfType<PnelS>());
			Assert.DoesNotContain(form.Menu.MenuItems[1].MenuItems.Cast<MenuItem>(), m => m.Checked);
			Assert.False(settings.Enabled);
			Ui.Answer<Pass>(p => { p.t1.Text = "secret"; Ui.Press(p, "OK"); });
			Ui.Open(form, bella);
			Assert.NotEmpty(form.Controls.OfType<PnelS>());
			Assert.Contains("-- Bella", Balloon(form));
		});
	}

	[Fact]
	public void NoProfileDrawsDayNumbersWithoutCycleColours()
	{
		Ui.Run(() => {
			MainForm form = Ui.StartWithAnna();
			// No profile is the last item of the profile menu.
			MenuItem none = form.Menu.MenuItems[1].MenuItems[form.Menu.MenuItems[1].MenuItems.Count - 1];
			Assert.Equal(Shortcut.CtrlN, none.Shortcut);
			none.PerformClick();
			Ui.Pump();
			PnelS[] cells = form.Controls.OfType<PnelS>().ToArray();
			Assert.NotEmpty(cells);
			// Every cell's kras stays at -1 or 0, so no day is coloured for a cycle.
			Assert.All(cells, c => Assert.InRange(c.kras, -1, 0));
			Assert.Equal("31", Ui.Cell(form, 12, 31).dat);
			Assert.True(none.Checked);
			Assert.Contains("No profile selected", Balloon(form));
		});
	}

	[Fact]
	public void EditOpenProfileShowsItsSettingsAndSavesTheChange()
	{
		Ui.Run(() => {
			// A 25-day cycle (23 to 27): below the dialog's own starting limits.
			string anna = Ui.Profile("2026010100000", "Anna", "", 25, new DateTime(2026, 1, 5));
			MainForm form = Ui.Start();
			Ui.Open(form, anna);
			Ui.Answer<NewProfForm>(d => {
				Assert.Equal("Anna", d.t1.Text);
				// The dialog shows 27, 23 and 25, from the written srok + 2, srok - 2 and srok,
				// and ud9 shows 5, the start day.
				Assert.Equal(new decimal[] { 27, 23, 25 }, new[] { d.ud1.Value, d.ud2.Value, d.ud3.Value });
				Assert.Equal(5, d.ud9.Value);
				d.t1.Text = "Anya";
				Ui.Press(d, "OK");
			});
			form.Menu.MenuItems[0].MenuItems[1].PerformClick();
			// The renamed profile stays checked in the menu under its new name.
			Assert.Equal("Anya", form.Menu.MenuItems[1].MenuItems.OfType<MenProf>().Single(m => m.Checked).Text);
			Assert.Contains("-- Anya", Balloon(form));
			using (BinaryReader r = new BinaryReader(File.OpenRead(Path.Combine(Ui.Dir, anna, anna + ".prof")))) {
				Assert.Equal("Anya", r.ReadString());
				r.ReadString();
				Assert.Equal(25, r.ReadDouble());
			}
		});
	}

	[Fact]
	public void DeleteProfileAsksRemovesItsFolderAndKeepsTheOpenProfilesPlace()
	{
		Ui.Run(() => {
			Ui.Profile("2026010100000", "Anna", "", 28, new DateTime(2026, 1, 5));
			Ui.Profile("2026010100001", "Bella", "", 28, new DateTime(2026, 1, 5));
			Ui.Profile("2026010100002", "Maria", "", 28, new DateTime(2026, 1, 5));
			MainForm form = Ui.Start();
			// the menu lists the folders in the file system's order: delete the first while the second is open
			MenProf[] listed = form.Menu.MenuItems[1].MenuItems.OfType<MenProf>().ToArray();
			string first = listed[0].Text, second = listed[1].Text, third = listed[2].Text;
			Ui.Item(form.Menu.MenuItems[1], second).PerformClick();
			Ui.Pump();
			Ui.Box(DialogResult.Yes); Ui.Box();
			Ui.Item(form.Menu.MenuItems[0].MenuItems[2], first).PerformClick();
			// Both texts quote the profile name; the folder goes, and the count drops from 3 to 2,
			// which puts No profile at index 3.
			Assert.Equal(new[] { "Delete the profile \"" + first + "\"?", "Deleted the profile \"" + first + "\"" }, Ui.Boxes);
			Assert.False(Directory.Exists(Path.Combine(Ui.Dir, listed[0].ProfI)));
			Assert.Equal("Profile (2)", form.Menu.MenuItems[1].Text);
			Assert.Equal("No profile", form.Menu.MenuItems[1].MenuItems[3].Text);
			// Another profile opened after the delete must be the one checked and named in the
			// balloon.
			Ui.Item(form.Menu.MenuItems[1], third).PerformClick();
			Ui.Pump();
			Assert.Equal(third, form.Menu.MenuItems[1].MenuItems.OfType<MenProf>().Single(m => m.Checked).Text);
			Assert.Contains("-- " + third, Balloon(form));
		});
	}

	[Fact]
	public void EachProfileOpensUnderItsOwnNameBesideTheHolidayFolders()
	{
		Ui.Run(() => {
			// Each folder is opened in turn and must check the item with that ProfI and put its
			// own name in the balloon.
			string[] folders = { "2026120110000", "2026121318000", "2026121318301" };
			string[] names = { "Anna", "Bella", "Clara" };
			for (int i = 0; i < 3; i++) Ui.Profile(folders[i], names[i], "", 28, new DateTime(2026, 1, 5));
			// The en and rus holiday folders sit in the same directory as the profile folders.
			Assert.True(Directory.Exists(Path.Combine(Ui.Dir, "en")) && Directory.Exists(Path.Combine(Ui.Dir, "rus")));
			MainForm form = Ui.Start();
			for (int i = 0; i < 3; i++) {
				Ui.Open(form, folders[i]);
				Assert.Equal(folders[i], form.Menu.MenuItems[1].MenuItems.OfType<MenProf>().Single(m => m.Checked).ProfI);
				Assert.Contains("-- " + names[i], Balloon(form));
			}
		});
	}

	[Fact]
	public void MonthFirstDayThatClosesACycleIsItsLastDayNotBleeding()
	{
		Ui.Run(() => {
			// The cycle starts on 2 February 2026, so 1 February is day 28 of the cycle before it,
			// and 2 March, 28 days later, bleeds again.
			string anna = Ui.Profile("2026010100000", "Anna", "", 28, new DateTime(2026, 2, 2));
			MainForm form = Ui.Start();
			Ui.Open(form, anna);
			Ui.Year(form, 2026);
			Assert.NotEqual(2, Ui.Cell(form, 2, 1).kras);
			Assert.Equal(28, ((ConMenuKn)Ui.Cell(form, 2, 1).ContextMenu).sroknumden);
			Assert.Equal(2, Ui.Cell(form, 2, 2).kras);
			Assert.Equal(2, Ui.Cell(form, 3, 2).kras);
			Assert.NotEqual(2, Ui.Cell(form, 1, 31).kras);
		});
	}
}
