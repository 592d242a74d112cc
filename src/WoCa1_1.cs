using System.Resources;
using System.Windows.Forms;
using System.Drawing;

/// <summary>
/// Menu item that carries a display name and a language file name next to the usual menu text.
/// </summary>
public class MenLang : System.Windows.Forms.MenuItem//Меню выбора языка
{
	string Namel;//Наименование элемента menu
	string Filel;//Файл языка

	//Наименовние элемента
	public string NameI
	{
		get
		{
			return Namel;
		}
		set
		{
			Namel = value;
		}
	}
	//Файл языка
	public string FileI
	{
		get
		{
			return Filel;
		}
		set
		{
			Filel = value;
		}
	}

	//Новый элемент меню
	public MenLang()
	{
	}
}

/// <summary>
/// Menu item for one profile: ProfI carries the profile's folder name, indexI its place in the
/// profile menu.
/// </summary>
public class MenProf : System.Windows.Forms.MenuItem
{
	string Prof;//Профессиональный праздник в текущем календаре
	int index;//Признак
	//Наименование профессионального праздника
	public string ProfI
	{
		get
		{
			return Prof;
		}
		set
		{
			Prof = value;
		}
	}

	//Признак
	public int indexI
	{
		get
		{
			return index;
		}
		set
		{
			index = value;
		}
	}
	//Новый элемент меню
	public MenProf()
	{
	}
}


//Меню для удаления профессиональных праздников
public class MenProfDelMen : System.Windows.Forms.MenuItem
{
	string Proffil;//Файл праздника
	string nameProf;//Наименование
	int index;
	//Имя файла
	public string ProfI
	{
		get
		{
			return Proffil;
		}
		set
		{
			Proffil = value;
		}
	}
	//Наименование
	public string nameProfI
	{
		get
		{
			return nameProf;
		}
		set
		{
			nameProf = value;
		}
	}

	//Признак
	public int indexI
	{
		get
		{
			return index;
		}
		set
		{
			index = value;
		}
	}
	//Новый элемент меню
	public MenProfDelMen()
	{
	}
}
//Меню для быстрого перехода к выделенному профессиональному празднику
public class MenProfStartMen : System.Windows.Forms.MenuItem
{
	string Proffil;//Файл праздника
	string nameProf;//Наименование
	int index;
	//Имя файла
	public string ProfI
	{
		get
		{
			return Proffil;
		}
		set
		{
			Proffil = value;
		}
	}
	//Наименование
	public string nameProfI
	{
		get
		{
			return nameProf;
		}
		set
		{
			nameProf = value;
		}
	}

	//Признак
	public int indexI
	{
		get
		{
			return index;
		}
		set
		{
			index = value;
		}
	}
	//Новый элемент меню
	public MenProfStartMen()
	{
	}
}

/// <summary>
/// Menu item that carries a state holiday's name and an index.
/// </summary>
public class MenGos : System.Windows.Forms.MenuItem
{
	string Gos;//Государственный праздник в календаре
	int index;//признак
	//Наименование государственного праздника
	public string GosI
	{
		get
		{
			return Gos;
		}
		set
		{
			Gos = value;
		}
	}

	//признак
	public int indexI
	{
		get
		{
			return index;
		}
		set
		{
			index = value;
		}
	}
	//Новый элемент меню
	public MenGos()
	{
	}
}

/// <summary>
/// Menu item that carries a religious holiday's name and an index.
/// </summary>
public class MenRelig : System.Windows.Forms.MenuItem
{
	string Relig;//Религиозный праздник в календаре
	int index;//признак
	//Наименование религиозного праздника
	public string ReligI
	{
		get
		{
			return Relig;
		}
		set
		{
			Relig = value;
		}
	}

	//признак
	public int indexI
	{
		get
		{
			return index;
		}
		set
		{
			index = value;
		}
	}
	//Новый элемент меню
	public MenRelig()
	{
	}
}


/// <summary>
/// Password prompt with OK and Cancel; the caller reads t1.Text after the dialog closes.
/// </summary>
public class Pass : System.Windows.Forms.Form
{
	//Поле ввода
	public TextBox t1 = new TextBox();
	//рамка вокруг поля ввода
	private System.Windows.Forms.GroupBox groupBox1 = new System.Windows.Forms.GroupBox();

	//Создание формы
	public Pass()
	{
		StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		ClientSize = new System.Drawing.Size(300, 80);
		// With no control box the dialog can only close through OK, Cancel or Enter.
		ControlBox = false;
		MaximizeBox = false;
		MinimizeBox = false;
		ShowInTaskbar = false;
		this.Text = "";


		//Окаймляющий прямоугольник
		groupBox1.Location = new Point(10, 0);
		groupBox1.Size = new Size(ClientSize.Width - 20, ClientSize.Height - 30);
		groupBox1.Text = "Password";
		groupBox1.Parent = this;
		groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
		// OK
		System.Windows.Forms.Button b1 = new System.Windows.Forms.Button();
		b1.Parent = this;
		b1.Text = "OK";
		b1.Location = new Point(ClientSize.Width / 2 - 70, ClientSize.Height - 28);
		b1.Size = new System.Drawing.Size(60, 24);
		b1.FlatStyle = System.Windows.Forms.FlatStyle.System;
		// Setting DialogResult on a button closes a modal form on click with that result.
		b1.DialogResult = System.Windows.Forms.DialogResult.OK;

		//CANCEL
		System.Windows.Forms.Button b2 = new System.Windows.Forms.Button();
		b2.Parent = this;
		b2.Text = "Cancel";
		b2.Location = new Point(ClientSize.Width / 2 + 10, ClientSize.Height - 28);
		b2.Size = new System.Drawing.Size(60, 24);
		b2.FlatStyle = System.Windows.Forms.FlatStyle.System;
		b2.DialogResult = System.Windows.Forms.DialogResult.Cancel;

		t1.Parent = groupBox1;
		t1.Location = new Point(5, 20);
		t1.Size = new Size(groupBox1.Width - 10, 24);
		// Input is limited to 100 characters.
		t1.MaxLength = 100;
		t1.Name = "t1";
		// Starts with sample text shown masked; typing adds to it unless the user clears it first.
		t1.Text = "Password";
		t1.PasswordChar = '*';

		//Событие нажатия клавиш клавиатуры
		t1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.t1KeyUp);
	}

	//Обработчик события ввода пароля
	private void t1KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
	{
		//Если нажат Enter - работает событие нажатие ОК
		if (e.KeyCode == System.Windows.Forms.Keys.Return)
		{
			// Setting DialogResult closes a modal dialog, so Enter works like OK; it has no effect
			// if the form is shown modeless.
			DialogResult = System.Windows.Forms.DialogResult.OK;
		}
	}
}
