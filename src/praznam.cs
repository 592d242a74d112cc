/*
 * Builds two modal dialogs entirely in code, each with OK and Cancel buttons whose DialogResult is
 * returned by ShowDialog. NewPrazForm gathers a day and month from two spinners and up to 150
 * characters of text, with a progress bar showing how much of that limit is used. Its caption is
 * replaced by pname when the form loads, so the caller sets pname before showing it. DelPrazdnForm
 * shows a sorted list box that the caller fills, and the caller reads the chosen entry after
 * Delete returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public class NewPrazForm:Form
{
    public GroupBox groupBox1 = new GroupBox();
    public Label l1 = new Label();
    public NumericUpDown ud1 = new NumericUpDown();
    public Label l3 = new Label();
    public NumericUpDown ud2 = new NumericUpDown();
    public Label l2=new Label();
    public TextBox t1 =new TextBox();
    public ProgressBar pb1 = new ProgressBar();

    public int mes;
    public int koldn;
    public string pname;
    public string prazdnfil;

    public NewPrazForm()
    {
	this.StartPosition= FormStartPosition.CenterScreen;
	this.FormBorderStyle = FormBorderStyle.FixedDialog;
	this.AutoScaleBaseSize = new Size(5,13);
	this.ClientSize = new Size(400,210);
	// With the control box off there is no close button in the title bar, so the two buttons below
	// are the way to close the dialog.
	ControlBox=false;
	MaximizeBox=false;
	MinimizeBox= false;
	ShowInTaskbar=false;

	this.Text="Новая запись";
	this.Load+=new EventHandler(NewLoad);
   //Подложка
	groupBox1.Parent = this;
	groupBox1.Location = new Point(10,10);
	groupBox1.Size = new System.Drawing.Size(ClientSize.Width-20, 160);
	groupBox1.Text="Установки";
	groupBox1.FlatStyle = FlatStyle.System;
	groupBox1.Enabled=true;
// UpDown День
	ud1.Parent = groupBox1;
	ud1.ReadOnly=true;
	ud1.ImeMode = ImeMode.NoControl;
	ud1.Location = new Point(10,18);
	// Maximum is set before Value, since NumericUpDown throws if Value falls outside
	// Minimum..Maximum; the default range is 0..100. The day range stays 1..31 whatever month is
	// chosen.
	ud1.Maximum=31;
	ud1.Name = "UpD1";
	Decimal x = new Decimal();
	x=1;
	ud1.Increment = x;
	ud1.Size = new Size(70,24);
	ud1.TabIndex=2;
	ud1.Minimum=1;
	ud1.Value = 15;
	ud1.ThousandsSeparator = false;
	l1.Parent = groupBox1;
	l1.Location = new Point(80,25);
	l1.AutoSize = true;
	l1.Text = "День";
//UpDown Месяц
	ud2.Parent = groupBox1;
	ud2.ReadOnly=true;
	ud2.ImeMode = ImeMode.NoControl;
	ud2.Location = new Point(160,18);
	ud2.Maximum=12;
	ud2.Name = "UpD1";
	Decimal b = new Decimal();
	b=1;
	ud2.Increment = b;
	ud2.Size = new Size(70,24);
	ud2.TabIndex=2;
	ud2.Minimum=1;
	ud2.Value = 6;
	ud2.ThousandsSeparator = false;
	l3.Parent = groupBox1;
	l3.Location = new Point(240,25);
	l3.AutoSize = true;
	l3.Text = "Месяц";


	//Label for prazdnik
	l2.Parent = groupBox1;
	l2.Location = new Point(10,45);
	l2.AutoSize=true;
	l2.Text = "Введите текст записи";

	//Текстовое поле

	t1.Parent = groupBox1;
	t1.Location = new Point(10,65);
	t1.Size = new Size(ClientSize.Width-40,70);
	// MaxLength matches pb1.Maximum of 150, so typed text can never push the bar past its maximum
	// in TextCh.
	t1.MaxLength=150;
	t1.Multiline=true;
	t1.TextChanged+=new EventHandler(TextCh);

	pb1.Parent=groupBox1;
	pb1.Location = new Point(10,140);
	pb1.Size=new Size(ClientSize.Width-40,10);
	pb1.Value=0;
	pb1.Maximum=150;
	pb1.Minimum=0;
	pb1.Step=1;
	//Кнопки
	Button b1 = new Button();

	b1.Parent = this;
	b1.Text = "OK";
	b1.Location = new Point(ClientSize.Width/2-65,ClientSize.Height-30);
	b1.Size = new Size(60,24);
	b1.FlatStyle = FlatStyle.System;
	// A button with a DialogResult closes the modal form when clicked and makes ShowDialog return
	// that value.
	b1.DialogResult = DialogResult.OK;
	Button b2 = new Button();

	b2.Parent = this;
	b2.Text = "Cancel";
	b2.Location = new Point(ClientSize.Width/2+5,ClientSize.Height-30);
	b2.Size = new Size(60,24);
	b2.FlatStyle = FlatStyle.System;
	b2.DialogResult = DialogResult.Cancel;
    }
    /// <summary>
    /// Replaces the default caption with pname once the form loads, so pname must be assigned
    /// before ShowDialog.
    /// </summary>
    public void NewLoad (Object obj,EventArgs e)
    {
	this.Text=pname;
    }
	public void Vid()
	{
	}
    // При Текст чейндж
    public void TextCh(Object obj,EventArgs e)
    {
	// Bar fill tracks the character count, for example 75 characters fills half of the 150-wide
	// range.
	pb1.Value=t1.Text.Length;

    }

} // End Class

public class DelPrazdnForm:Form
{
    public GroupBox groupBox1 = new GroupBox();
    public ListBox lb = new ListBox();

    public DelPrazdnForm()
    {
	this.StartPosition= FormStartPosition.CenterScreen;
	this.FormBorderStyle = FormBorderStyle.FixedDialog;
	this.AutoScaleBaseSize = new Size(5,13);
	this.ClientSize = new Size(400,210);
	ControlBox=false;
	MaximizeBox=false;
	MinimizeBox= false;
	ShowInTaskbar=false;

	this.Text="Удаление записи";
	this.Load+=new EventHandler(NewLoad);
//Подложка
	groupBox1.Parent = this;
	groupBox1.Location = new Point(10,10);
	groupBox1.Size = new System.Drawing.Size(ClientSize.Width-20, 160);
	groupBox1.Text="Выберите запись для удаления";
	groupBox1.FlatStyle = FlatStyle.System;
	groupBox1.Enabled=true;
//ListBox
	lb.Parent = groupBox1;
	lb.Location = new Point(10,20);
	// Size derives from the group box set above (380 by 160), giving a 360 by 140 list.
	lb.Size = new Size(groupBox1.Width-20, groupBox1.Height-20);
	// Sorting reorders items alphabetically, so SelectedIndex is the sorted position rather than
	// the order in which items were added.
	lb.Sorted = true;
	lb.Font = new Font("Tahoma",9);

//Кнопки
	Button bd = new Button();

	bd.Parent = this;
	bd.Text = "OK";
	bd.Location = new Point(ClientSize.Width/2-65,ClientSize.Height-30);
	bd.Size = new Size(60,24);
	bd.FlatStyle = FlatStyle.System;
	bd.DialogResult = DialogResult.OK;
	// Overrides the earlier "OK" text; the button still returns DialogResult.OK.
	bd.Text="Delete";

	Button bd2 = new Button();

	bd2.Parent = this;
	bd2.Text = "Cancel";
	bd2.Location = new Point(ClientSize.Width/2+5,ClientSize.Height-30);
	bd2.Size = new Size(60,24);
	bd2.FlatStyle = FlatStyle.System;
	bd2.DialogResult = DialogResult.Cancel;
    }
	public void NewLoad (Object obj, EventArgs e)
	{
	}

} // End New class
