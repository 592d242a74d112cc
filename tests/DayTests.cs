/*
 * Tests the day-cell context menu and the left click on the profile StartWithAnna opens. It covers
 * the menu's items and owner-drawn header, notes kept in the profile's .profz file, contact marks
 * kept in YEAR.m with their statistics dialog, and the note panel. Click walks a path of menu
 * captions inside DayMenu, performs the last item, then pumps so the redraw runs before the cell
 * is read again.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WoCa2_1_1_2;
using Xunit;

// Anna's cycle starts on Monday 5 January 2026: Monday 12 January is its day 8.
public class DayTests
{
	/// <summary>
	/// Each caption in path replaces menu with its matching child, and the last item found is
	/// clicked; e.g. "Contact mark", "Fine" clicks the mark listed under that submenu.
	/// </summary>
	static void Click(MainForm form, int month, int day, params string[] path)
	{
		Ui.DayMenu(Ui.Cell(form, month, day), open => {
			Menu menu = open;
			foreach (string text in path) menu = Ui.Item(menu, text);
			((MenuItem)menu).PerformClick();
		});
		Ui.Pump();
	}

	static string Notes()
	{
		// The raw text of the open profile's notes file; the tests only check whether strings
		// occur in it.
		return File.ReadAllText(Path.Combine(Ui.Dir, "2026010100000", "2026010100000.profz"));
	}

	[Fact]
	public void DayMenuShowsDateZodiacAndEstimateWithTheDayCommands()
	{
		Ui.Run(() => {
			MainForm form = Ui.StartWithAnna();
			Ui.DayMenu(Ui.Cell(form, 1, 12), menu => {
				// The first item has no caption and is drawn by Draw; "-" entries are separators
				// between the day commands.
				Assert.Equal(new[] { "", "Conception and birth", "-", "Add note", "-", "Add contact mark", "-", "Contact mark statistics" },
					menu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
				Ui.Draw(menu.MenuItems[0]);
				Assert.Equal("Capricorn", menu.zodiak);
				// 12 January is day 12 - 5 + 1 = 8 of a cycle that starts on 5 January.
				Assert.Equal(8, menu.sroknumden);
				// The first conception item is drawn for an infertile day here and for a fertile
				// day below; only that the drawing runs without error is checked.
				Ui.Draw(menu.MenuItems[1].MenuItems[0]);
			});
			Ui.DayMenu(Ui.Cell(form, 1, 17), menu => Ui.Draw(menu.MenuItems[1].MenuItems[0]));   // day 13: fertile
		});
	}

	[Fact]
	public void NoteIsAddedEditedAndDeletedInTheProfzFile()
	{
		Ui.Run(() => {
			MainForm form = Ui.StartWithAnna();
			Ui.Answer<NewZapLForm>(d => { d.t1.Text = "Doctor at ten"; Ui.Press(d, "OK"); });
			Click(form, 1, 12, "Add note");
			Assert.Equal("Doctor at ten", Ui.Cell(form, 1, 12).ProfPrazdnString);
			// ProfPrazdnString holds the day's note, and vidpraz2 marks the day as having one.
			Assert.Equal(1, Ui.Cell(form, 1, 12).vidpraz2);
			Assert.Contains("Doctor at ten", Notes());

			// With a note present the menu offers Edit note; the dialog opens on the old text, and
			// the Yes box answers the question that follows.
			Ui.Answer<NewZapLForm>(d => { Assert.Equal("Doctor at ten", d.t1.Text); d.t1.Text = "Doctor at nine"; Ui.Press(d, "OK"); });
			Ui.Box(DialogResult.Yes);
			Click(form, 1, 12, "Edit note");
			Assert.Equal("Doctor at nine", Ui.Cell(form, 1, 12).ProfPrazdnString);
			Ui.DayMenu(Ui.Cell(form, 1, 12), menu => Assert.Equal("Doctor at nine", Ui.Item(menu, "Note").MenuItems[0].Text));
			// The old text must be gone from the file, not left beside the new one.
			Assert.DoesNotContain("ten", Notes());

			Ui.Answer<DelZapLForm>(d => { Assert.Equal("Doctor at nine", d.t1.Text); Ui.Press(d, "Delete"); });
			Click(form, 1, 12, "Delete note");
			// Deleting sets the cell's string to null and removes the text from the file.
			Assert.Null(Ui.Cell(form, 1, 12).ProfPrazdnString);
			Assert.DoesNotContain("Doctor", Notes());
		});
	}

	[Fact]
	public void ContactMarkIsAddedViewedCountedAndDeleted()
	{
		Ui.Run(() => {
			MainForm form = Ui.StartWithAnna();
			// Marks for the year on show go to YEAR.m in the profile folder.
			string marks = Path.Combine(Ui.Dir, "2026010100000", "2026.m");
			Ui.Answer<RedMetkaForm>(d => { d.r4.Checked = true; d.t1.Text = "Fine"; Ui.Press(d, "OK"); });
			Click(form, 1, 12, "Add contact mark");
			// The added mark sets metki to 3; deleting it below sets -1.
			Assert.Equal(3, Ui.Cell(form, 1, 12).metki);
			Assert.True(File.Exists(marks));

			// Opening the existing mark shows the same dialog read-only, with the saved text and
			// choice, and faz 1.
			Ui.Answer<RedMetkaForm>(d => {
				Assert.True(d.t1.ReadOnly);
				Assert.Equal("Fine", d.t1.Text);
				Assert.True(d.r4.Checked);
				Assert.Equal(1, d.faz);
				Ui.Press(d, "OK");
			});
			Click(form, 1, 12, "Contact mark", "Fine");
			Assert.Contains(Ui.Seen, f => f is RedMetkaForm && ((RedMetkaForm)f).t1.ReadOnly);

			// The answer pumps first so the dialog's counts are filled. One mark gives a total of
			// 1 and single counts in statfaz[1], statocen[3], statmes[1] and the Mo slot of
			// statnedel, since 12 January 2026 is a Monday.
			Ui.Answer<StatKontForm>(s => {
				Ui.Pump();
				Assert.Equal(1, s.obshkol);
				Assert.Equal(1, s.statfaz[1]);
				Assert.Equal(1, s.statocen[3]);
				Assert.Equal(1, s.statmes[1]);
				Assert.Equal(1, s.statnedel[s.DNI.IndexOf("Mo")]);
				Assert.Equal(1, s.statnedel.Sum());
				Ui.Press(s, "OK");
			});
			// The statistics are opened from another day, 3 February, and still count the January
			// mark.
			Click(form, 2, 3, "Contact mark statistics");

			Ui.Box(DialogResult.Yes);
			Click(form, 1, 12, "Delete contact mark");
			Assert.Equal(new[] { "Delete the contact mark of\n12.1.2026 ?" }, Ui.Boxes);
			Assert.Equal(-1, Ui.Cell(form, 1, 12).metki);
			// The .m file stays but is emptied to zero bytes.
			Assert.Equal(0, new FileInfo(marks).Length);
		});
	}

	[Fact]
	public void LeftClickOnADayWithANoteShowsThePanelUntilTheCalendarIsRedrawn()
	{
		Ui.Run(() => {
			MainForm form = Ui.StartWithAnna();
			Ui.Answer<NewZapLForm>(d => { d.t1.Text = "Doctor at ten"; Ui.Press(d, "OK"); });
			Click(form, 1, 12, "Add note");
			// Clicking a day without a note opens no panel.
			Ui.Click(Ui.Cell(form, 1, 13));
			Assert.Empty(form.Controls.OfType<PanelText>());
			PnelS cell = Ui.Cell(form, 1, 12);
			Ui.Click(cell);
			Ui.Pump();
			PanelText panel = form.Controls.OfType<PanelText>().Single();
			// The panel is named after its cell and sits at child index 0, in front of the cells,
			// and timer1 runs while it is shown.
			Assert.Equal("podskaz_" + cell.Name, panel.Name);
			Assert.Equal("Doctor at ten", panel.ProfPrazdnString);
			Assert.Equal("Anna", panel.MenuProfName);
			Assert.Equal(0, form.Controls.GetChildIndex(panel));
			Assert.True(Ui.Field<System.Windows.Forms.Timer>(form, "timer1").Enabled);
			// Going to the next year redraws the calendar, and the panel is removed with it.
			Ui.Press(form, "+");
			Assert.Empty(form.Controls.OfType<PanelText>());
		});
	}
}
