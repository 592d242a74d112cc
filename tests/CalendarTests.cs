/*
 * Exercises the calendar window through the Ui helper: year navigation, state and religious
 * holiday lists, full-moon and probable-sex overlays, themes, and creating, deleting and editing
 * holiday lists. Each test runs inside Ui.Run on the UI thread. It registers answers for the modal
 * dialogs it expects, with Ui.Answer and Ui.Box, before the click that opens them. It then reads
 * menu captions, day-cell fields and files in the program's folder. Holiday list files are written
 * straight into the en folder by List before the form starts, and the menus count them at load.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WoCa2_1_1_2;
using Xunit;

public class CalendarTests
{
	/// <summary>A holiday list as the program stores it: its name, then day, month and text of each holiday.</summary>
	static string List(string file, string name, int day, int month, string text)
	{
		// The file goes into the en folder beside the program; its extension decides the menu it
		// lands in, .gos under State holidays and .rel under Religious holidays, as the tests
		// below check.
		using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(Ui.Dir, "en", file)))) {
			w.Write(name);
			// Day and month are written as doubles, the same layout the edit test reads back with
			// ReadDouble; e.g. 8, 3 then the holiday text.
			w.Write((double)day); w.Write((double)month); w.Write(text);
		}
		return name;
	}

	[Fact]
	public void PlusMinusAndTheYearButtonChangeTheYearShown()
	{
		Ui.Run(() => {
			MainForm form = Ui.StartWithAnna();
			// leap is the first leap year after now within four years; e.g. now 2026 tries 2027,
			// then 2028 at i = 2.
			int now = DateTime.Today.Year, leap = now + Enumerable.Range(1, 4).First(i => DateTime.IsLeapYear(now + i));
			Ui.Year(form, leap);
			// A leap year gets one PnelS per day, 366 controls on the form.
			Assert.Equal(366, form.Controls.OfType<PnelS>().Count());
			// Cell takes a 1-based month and day and matches the 0-based mes and den fields, so
			// (2, 29) finds mes 1, den 28.
			PnelS leapDay = Ui.Cell(form, 2, 29);
			Assert.Equal("29", leapDay.dat);
			// Pump lets the redraw run before GOD and the cell count are read.
			Ui.Press(form, "-");
			Ui.Pump();
			Assert.Equal(leap - 1, Ui.Field<int>(form, "GOD"));
			Assert.Equal(365, form.Controls.OfType<PnelS>().Count());
			Assert.True(leapDay.IsDisposed);   // the year's cells are let go with their windows
			Ui.Press(form, "Current year");
			Ui.Pump();
			Assert.Equal(now, Ui.Field<int>(form, "GOD"));
			// Today's cell is the one whose seg is 1.
			Assert.Equal(1, Ui.Cell(form, DateTime.Today.Month, DateTime.Today.Day).seg);
		});
	}

	[Fact]
	public void StateAndReligiousListsMarkTheirDaysAndTheDayMenuTellsThem()
	{
		Ui.Run(() => {
			// One list of each kind, so each holiday menu has exactly one entry to switch on.
			List("1.gos", "Testland", 8, 3, "Women's day");
			List("2.rel", "Testfaith", 7, 1, "Christmas");
			MainForm form = Ui.StartWithAnna();
			// The State holidays caption carries the number of lists found.
			Assert.Equal("State holidays (1)", form.Menu.MenuItems[2].Text);
			// Clicking a list name switches it on and checks it; the second click further down
			// switches it off again.
			Ui.Item(form.Menu.MenuItems[2], "Testland").PerformClick();
			Ui.Item(form.Menu.MenuItems[3], "Testfaith").PerformClick();
			Ui.Pump();
			Assert.True(form.Menu.MenuItems[2].MenuItems[0].Checked && form.Menu.MenuItems[3].MenuItems[0].Checked);
			PnelS march8 = Ui.Cell(form, 3, 8), jan7 = Ui.Cell(form, 1, 7);
			// A state holiday sets vidpraz1 and leaves vidpraz3 at 0; the religious one sets
			// vidpraz3.
			Assert.Equal(1, march8.vidpraz1);
			Assert.Equal(0, march8.vidpraz3);
			Assert.Equal(1, jan7.vidpraz3);
			// The day's context menu lists that day's holiday text under the submenu of its list
			// kind.
			Ui.DayMenu(march8, menu => Assert.Equal("Women's day", Ui.Item(menu, "State holidays").MenuItems[0].Text));
			Ui.DayMenu(jan7, menu => Assert.Equal("Christmas", Ui.Item(menu, "Religious holidays").MenuItems[0].Text));
			Ui.Item(form.Menu.MenuItems[2], "Testland").PerformClick();
			Ui.Pump();
			// The cell is fetched again after the redraw instead of reusing march8.
			Assert.Equal(0, Ui.Cell(form, 3, 8).vidpraz1);
		});
	}

	[Fact]
	public void FullMoonDotsComeAndGo()
	{
		Ui.Run(() => {
			MainForm form = Ui.StartWithAnna();
			// The first Moon item toggles the full-moon dots; a cell carries a dot when its moon
			// field is above 0.
			MenuItem moon = form.Menu.MenuItems[4].MenuItems[0];
			Assert.Equal(Shortcut.CtrlM, moon.Shortcut);
			moon.PerformClick();
			Ui.Pump();
			PnelS[] dots = form.Controls.OfType<PnelS>().Where(c => c.moon > 0).ToArray();
			Assert.InRange(dots.Length, 36, 39);
			Assert.InRange(dots.Where(c => c.mes == 0).Min(c => c.den + 1), 2, 5);   // full moon of 3 January 2026
			// A second click must clear the dot from every cell.
			moon.PerformClick();
			Ui.Pump();
			Assert.DoesNotContain(form.Controls.OfType<PnelS>(), c => c.moon > 0);
		});
	}

	[Fact]
	public void ProbableSexDrawsBlueAtOvulationAndPinkBeforeIt()
	{
		Ui.Run(() => {
			MainForm form = Ui.StartWithAnna();
			MenuItem sex = form.Menu.MenuItems[5].MenuItems[0];
			Assert.Equal(Shortcut.CtrlS, sex.Shortcut);
			sex.PerformClick();
			Ui.Pump();
			// Range(13, 7) is 13 to 19 January: PolKnop is expected to be 2 on the 13th to 15th, 1
			// on the 16th to 18th and 0 on the 19th, with 0 also on the 12th.
			Assert.Equal(new[] { 2, 2, 2, 1, 1, 1, 0 }, Enumerable.Range(13, 7).Select(d => Ui.Cell(form, 1, d).PolKnop));
			Assert.Equal(0, Ui.Cell(form, 1, 12).PolKnop);
		});
	}

	[Fact]
	public void ThemeChangesColoursAndIsKeptForTheProfile()
	{
		Ui.Run(() => {
			MainForm form = Ui.StartWithAnna();
			// One cell's color_z1 stands for the theme: it is read before and after the Theme item
			// and must differ.
			System.Drawing.Color first = Ui.Cell(form, 1, 12).color_z1;
			MenuItem theme = form.Menu.MenuItems[6].MenuItems[4];
			Assert.Equal(Shortcut.CtrlT, theme.Shortcut);
			theme.PerformClick();
			Ui.Pump();
			System.Drawing.Color second = Ui.Cell(form, 1, 12).color_z1;
			Assert.NotEqual(first, second);
			// After Exit and a new Start, the same profile reopened must still show the second
			// colour.
			Ui.Exit(form);
			form = Ui.Start();
			Ui.Open(form, "2026010100000");
			Assert.Equal(second, Ui.Cell(form, 1, 12).color_z1);
		});
	}

	[Fact]
	public void NewListRefusesAShortNameAndIsListedUnderItsType()
	{
		Ui.Run(() => {
			MainForm form = Ui.Start();
			// Answers are used in order: this dialog gets a two-letter name first, and the box
			// that refuses it is answered by the Box call.
			Ui.Answer<NewSpisPrForm>(d => { d.t1.Text = "ab"; Ui.Press(d, "OK"); });
			Ui.Box();
			form.Menu.MenuItems[6].MenuItems[0].PerformClick();
			// The refusal is the only box, and nothing is written into en.
			Assert.Equal(new[] { "The name must have at least 3 characters!" }, Ui.Boxes);
			Assert.Empty(Directory.GetFiles(Path.Combine(Ui.Dir, "en")));
			// With RadioButton2 checked the new list counts as religious: it appears under the
			// fourth menu and its file ends in .rel.
			Ui.Answer<NewSpisPrForm>(d => { d.RadioButton2.Checked = true; d.t1.Text = "Testfaith"; Ui.Press(d, "OK"); });
			form.Menu.MenuItems[6].MenuItems[0].PerformClick();
			Assert.Equal("Religious holidays (1)", form.Menu.MenuItems[3].Text);
			Assert.Equal("Testfaith", form.Menu.MenuItems[3].MenuItems[0].Text);
			Assert.Single(Directory.GetFiles(Path.Combine(Ui.Dir, "en"), "*.rel"));
		});
	}

	[Fact]
	public void DeleteListAsksAndRemovesItsFile()
	{
		Ui.Run(() => {
			List("1.gos", "Testland", 8, 3, "Women's day");
			MainForm form = Ui.Start();
			// The delete dialog comes up with the existing list selected; Delete leads to a Yes/No
			// confirmation and then a notice, answered by the two Box calls in that order.
			Ui.Answer<DelSpisPrForm>(d => { Assert.Equal("Testland", d.ComboBox1.Text); Ui.Press(d, "Delete"); });
			Ui.Box(DialogResult.Yes); Ui.Box();
			form.Menu.MenuItems[6].MenuItems[1].PerformClick();
			// Both texts name the list and its file; after the Yes answer the file is gone and the
			// state count drops to 0.
			Assert.Equal(new[] { "Delete the holiday list\nTestland\n (1.gos) ?", "Deleted the holiday list\nTestland\n (1.gos)" }, Ui.Boxes);
			Assert.False(File.Exists(Path.Combine(Ui.Dir, "en", "1.gos")));
			Assert.Equal("State holidays (0)", form.Menu.MenuItems[2].Text);
		});
	}

	[Fact]
	public void EditListAddsAHolidayAndDeletesOne()
	{
		Ui.Run(() => {
			List("1.gos", "Testland", 8, 3, "Women's day");
			MainForm form = Ui.Start();
			Ui.Answer<DelSpisPrForm>(d => Ui.Press(d, "Ok"));
			// The added holiday is 1 May; it is listed below as "  1.05    Labour day", day before
			// month.
			Ui.Answer<NewPrazForm>(d => { d.ud1.Value = 1; d.ud2.Value = 5; d.t1.Text = "Labour day"; Ui.Press(d, "OK"); });
			Ui.Box();
			form.Menu.MenuItems[6].MenuItems[2].PerformClick();
			Assert.Equal(new[] { "The holiday is added." }, Ui.Boxes);

			// With RadioButton4 checked, Ok on the chooser opens DelPrazdnForm instead of the add
			// dialog.
			Ui.Answer<DelSpisPrForm>(d => { d.RadioButton4.Checked = true; Ui.Press(d, "Ok"); });
			Ui.Answer<DelPrazdnForm>(d => {
				// The new holiday is listed first, ahead of the one written by List, so index 1
				// deletes the March entry.
				Assert.Equal(new[] { "  1.05    Labour day", "  8.03    Women's day" }, d.lb.Items.Cast<string>());
				d.lb.SelectedIndex = 1;
				Ui.Press(d, "Delete");
			});
			Ui.Box();
			form.Menu.MenuItems[6].MenuItems[2].PerformClick();
			Assert.Equal("The holiday is deleted.", Ui.Boxes.Last());
			// The file must hold the name and the one remaining holiday, and reading them must end
			// exactly at the end of the stream.
			using (BinaryReader r = new BinaryReader(File.OpenRead(Path.Combine(Ui.Dir, "en", "1.gos")))) {
				Assert.Equal("Testland", r.ReadString());
				Assert.Equal(new object[] { 1.0, 5.0, "Labour day" }, new object[] { r.ReadDouble(), r.ReadDouble(), r.ReadString() });
				Assert.Equal(r.BaseStream.Length, r.BaseStream.Position);
			}
		});
	}
}
