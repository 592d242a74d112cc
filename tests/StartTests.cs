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
			Assert.Equal("December", Ui.Field<System.Collections.ArrayList>(form, "MES")[11]);
			Assert.Equal("Su", Ui.Field<System.Collections.ArrayList>(form, "DNI")[0]);
			Assert.Contains(Ui.Seen, f => f is Progress);
			Assert.Contains(Ui.Seen, f => f is OprogForm && f.Text == "What's new");
			Assert.True(Ui.Field<NotifyIcon>(form, "notifyIcon1").Visible);
			Assert.Empty(Ui.Boxes);
			Ui.Exit(form);
			Assert.True(form.IsDisposed);
		});
	}
}
