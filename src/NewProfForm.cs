/*
 * Dialog for creating or editing a profile: cycle lengths, discharge duration, ovulation day,
 * cycle start date, name and optional password. The caller sets the public fields, where zero or
 * empty means the control keeps its constructor default. On Load, NewLoad copies the fields into
 * the controls. MaxMin then ties the ranges of the up-down controls to one another, and Shot
 * reruns it after every value change. OK closes the form only when the checks in Ok pass. OvulRed
 * updates ovul and ovulauto; every other chosen value stays in the public controls and is not
 * written back to the fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
public class NewProfForm : Form
{
 /// <summary>
 /// These four fields are read only by NewLoad; a zero leaves the matching control at its
 /// constructor value.
 /// </summary>
 public int srokmax=0;
 public int srokmin=0;
 public int sroksred=0;
 public int srokvidel=0;
 public int ovul=0;
 /// <summary>
 /// A value of 1 means the ovulation day is automatic: CheckBox1 is checked and ud6 is disabled.
 /// Because it starts at 1, a profile with no stored setting opens in automatic mode.
 /// </summary>
 public int ovulauto=1;
 public string pass="";
 /// <summary>
 /// A nonzero value makes NewLoad check CheckBox2, enable t2 and fill it from pass.
 /// </summary>
 public int passauto=0;
 public string name="";
 public int god=0;
 public int mes=0;
 public int den=0;

public NewProfForm() 
{
StartPosition=FormStartPosition.CenterScreen;
FormBorderStyle = FormBorderStyle.FixedDialog;
AutoScaleBaseSize = new Size (5, 13);
ClientSize = new Size (400, 430);
ControlBox=false;
MaximizeBox=false;
MinimizeBox=false;
ShowInTaskbar=false;
Text ="Новый профиль";

Load+=new EventHandler(NewLoad);

groupBox1.Parent=this;
groupBox1.Location=new Point(10,10);
groupBox1.Size=new Size(ClientSize.Width-20,150);
groupBox1.Text="Установки сроков (в днях)";
groupBox1.FlatStyle =FlatStyle.System;
groupBox1.Enabled=true;

ud1.Parent=groupBox1;
// ReadOnly stops typing into the box, so the value changes only through the arrows, which keep it
// inside Minimum and Maximum.
ud1.ReadOnly=true;
ud1.ImeMode=ImeMode.NoControl;
ud1.Location=new Point(10,18);
ud1.Maximum=50;
ud1.Name="UpD1";
ud1.Increment=1;
ud1.Size=new Size(70,24);
ud1.TabIndex = 2;
ud1.Minimum=14;
ud1.Value=30;
ud1.ThousandsSeparator=false;
ud1.ValueChanged+= new EventHandler(Shot);


l1.Parent=groupBox1;
l1.Location=new Point(80,25);
l1.AutoSize=true;
l1.Text="Максимальная продолжительность цикла";

ud2.Parent=groupBox1;
ud2.ReadOnly=true;
ud2.ImeMode=ImeMode.NoControl;
ud2.Location=new Point(10,52);
ud2.Maximum=50;
ud2.Name="UpD2";
ud2.Size=new Size(70,24);
ud2.TabIndex = 2;
ud2.Minimum=14;
ud2.Value=26;
ud2.ThousandsSeparator=false;
ud2.ValueChanged+= new EventHandler(Shot);

l2.Parent=groupBox1;
l2.Location=new Point(80,59);
l2.AutoSize=true;
l2.Text="Минимальная продолжительность цикла";

ud3.Parent=groupBox1;
ud3.ReadOnly=true;
ud3.ImeMode=ImeMode.NoControl;
ud3.Location=new Point(10,86);
ud3.Maximum=50;
ud3.Name="UpD3";
ud3.Size=new Size(70,24);
ud3.TabIndex = 2;
ud3.Minimum=14;
ud3.Value=28;
ud3.ThousandsSeparator=false;

ud3.ValueChanged+= new EventHandler(Shot);

l3.Parent=groupBox1;
l3.Location=new Point(80,93);
l3.AutoSize=true;
l3.Text="Средняя продолжительность цикла";

ud4.Parent=groupBox1;
ud4.ReadOnly=true;
ud4.ImeMode=ImeMode.NoControl;
ud4.Location=new Point(10,120);
ud4.Maximum=15;
ud4.Name="UpD4";
ud4.Size=new Size(70,24);
ud4.TabIndex = 2;
ud4.Minimum=1;
ud4.Value=4;
ud4.ThousandsSeparator=false;
ud4.ValueChanged+= new EventHandler(Shot);

l4.Parent=groupBox1;
l4.Location=new Point(80,127);
l4.AutoSize=true;
l4.Text="Продолжительность выделений";



groupBox2.Parent=this;
groupBox2.Location=new Point(10,170);
groupBox2.Size=new Size(ClientSize.Width-20,50);
groupBox2.Text="День овуляции от начала цикла";
groupBox2.FlatStyle =FlatStyle.System;
groupBox2.Enabled=true;

CheckBox1.Parent=groupBox2;
CheckBox1.Location=new Point(10,18);
CheckBox1.FlatStyle =FlatStyle.System;
CheckBox1.Text="Автоматическое определение";
CheckBox1.Checked=false;
CheckBox1.Width= 200;
CheckBox1.CheckedChanged+= new EventHandler(OvulRed);

// This fixed 4 to 28 range is replaced as soon as MaxMin runs.
ud6.Parent=groupBox2;
ud6.ReadOnly=true;
ud6.ImeMode=ImeMode.NoControl;
ud6.Location=new Point(280,18);
ud6.Maximum=28;
ud6.Name="UpD6";
ud6.Size=new Size(70,24);
ud6.TabIndex = 2;
ud6.Minimum=4;
ud6.ThousandsSeparator=false;
ud6.ValueChanged+= new EventHandler(Shot);


groupBox3.Parent=this;
groupBox3.Location=new Point(10,230);
groupBox3.Size=new Size(ClientSize.Width-20,50);
groupBox3.Text="Дата начала цикла (первый день выделений)";
groupBox3.FlatStyle =FlatStyle.System;
groupBox3.Enabled=true;

ud7.Parent=groupBox3;
ud7.ReadOnly=true;
ud7.ImeMode=ImeMode.NoControl;
ud7.Location=new Point(10,18);
// Every year in this range is valid for DateTime.DaysInMonth in MaxMin.
ud7.Maximum=2800;
ud7.Name="UpD7";
ud7.Size=new Size(70,24);
ud7.TabIndex = 2;
ud7.Minimum=2006;
ud7.ThousandsSeparator=false;
ud7.ValueChanged+= new EventHandler(Shot);


l6.Parent=groupBox3;
l6.Location=new Point(85,25);
l6.AutoSize=true;
l6.Text="Год";


ud8.Parent=groupBox3;
ud8.ReadOnly=true;
ud8.ImeMode=ImeMode.NoControl;
ud8.Location=new Point(130,18);
ud8.Maximum=12;
ud8.Name="UpD8";
ud8.Size=new Size(70,24);
ud8.TabIndex = 2;
ud8.Minimum=1;
ud8.ThousandsSeparator=false;
ud8.ValueChanged+= new EventHandler(Shot);


l7.Parent=groupBox3;
l7.Location=new Point(205,25);
l7.AutoSize=true;
l7.Text="Месяц";


ud9.Parent=groupBox3;
ud9.ReadOnly=true;
ud9.ImeMode=ImeMode.NoControl;
ud9.Location=new Point(260,18);
// MaxMin lowers this limit to the length of the chosen month.
ud9.Maximum=31;
ud9.Name="UpD9";
ud9.Size=new Size(70,24);
ud9.TabIndex = 2;
ud9.Minimum=1;
ud9.ThousandsSeparator=false;

ud9.ValueChanged+= new EventHandler(Shot);


l8.Parent=groupBox3;
l8.Location=new Point(335,25);
l8.AutoSize=true;
l8.Text="День";

groupBox4.Parent=this;
groupBox4.Location=new Point(10,290);
groupBox4.Size=new Size(ClientSize.Width-20,100);
groupBox4.Text="Личные данные";
groupBox4.FlatStyle =FlatStyle.System;
groupBox4.Enabled=true;

t1.Parent=groupBox4;
t1.Location=new Point(10,18);
t1.Size=new Size(200,24);
t1.MaxLength=30;
t1.Name="t1";
t1.Text="";



l9.Parent=groupBox4;
l9.Location=new Point(215,23);
l9.AutoSize=true;
l9.Text="Имя";

CheckBox2.Parent=groupBox4;
CheckBox2.Location=new Point(215,53);
CheckBox2.FlatStyle =FlatStyle.System;
CheckBox2.Text="Пароль при входе";
CheckBox2.Checked=false;
CheckBox2.Width= 150;
CheckBox2.CheckedChanged+= new EventHandler(PassRed);

t2.Parent=groupBox4;
t2.Location=new Point(10,53);
t2.Size=new Size(200,24);
t2.MaxLength=30;
t2.Name="t2";
t2.Text="";

Button bOk= new Button();
bOk.Parent = this;
bOk.Text = "OK";
bOk.Location = new Point (ClientSize.Width/2-65,ClientSize.Height-30);
bOk.Size=new Size(60, 24);
bOk.FlatStyle =FlatStyle.System;
// OK has no DialogResult of its own; the form closes only when Ok sets one after validation.
bOk.Click+= new EventHandler(Ok);

Button bCancel= new Button();
bCancel.Parent = this;
bCancel.Text = "Cancel";
bCancel.Location = new Point (ClientSize.Width/2+5,ClientSize.Height-30);
bCancel.Size=new Size(60, 24);
bCancel.FlatStyle =FlatStyle.System;
bCancel.DialogResult=DialogResult.Cancel;

}

#region ok
/// <summary>
/// Both checks always run, so the user may see two messages; stoplist stays 1 only if every check
/// passes. Text is trimmed only for counting: "  ab " counts as 2 and is rejected, while the box
/// keeps its spaces.
/// </summary>
public void Ok(object obj,EventArgs e)
{
int stoplist=1;
string vvod2;
if (CheckBox2.Checked)
 {
 vvod2=t2.Text.Trim();
 if (vvod2.Length<=3)
 {
 stoplist=0;
 MessageBox.Show("Password less 4 symbol!", "!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
 }
 }
string vvod1;
vvod1=t1.Text.Trim();
if (vvod1.Length<=2)
 {
 stoplist=0;
 MessageBox.Show("Name less 3 symbol!", "!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
 }

// Setting DialogResult on a modal form closes it with OK.
if (stoplist==1) DialogResult = DialogResult.OK;
}
#endregion


#region passred
/// <summary>
/// Unchecking also wipes the password, so re-checking the box starts from an empty field.
/// </summary>
public void PassRed(object obj,EventArgs e)
{
if(CheckBox2.Checked==false)
 {
t2.Clear();
t2.Enabled=false;
 }
else
 {
t2.Enabled=true;
 }
}
#endregion

#region ovulred
/// <summary>
/// Keeps ovulauto and ovul in step with CheckBox1. Manual mode copies the current value of ud6 into
/// ovul; automatic mode stores 0.
/// </summary>
public void OvulRed(object obj,EventArgs e)
{
if(CheckBox1.Checked==false)
 {
 ovulauto=0;
 ovul=(int)ud6.Value;
 ud6.Enabled=true;
 }
else
 {
 ovulauto=1;
 ovul=0;
 ud6.Enabled=false;
 }
}
#endregion



#region NewLoad
/// <summary>
/// Each Value assignment raises ValueChanged, so Shot runs MaxMin after it. Later controls are
/// therefore already bounded by earlier ones, and each stored value must lie within the bounds in
/// force when it is assigned.
/// </summary>
public void NewLoad(object obj,EventArgs e)
{
if(srokmax!=0)
 {
ud1.Value=srokmax;
 }
if(srokmin!=0)
 {
ud2.Value=srokmin;
 }
if(sroksred!=0)
 {
ud3.Value=sroksred;
 }
if(srokvidel!=0)
 {
ud4.Value=srokvidel;
 }
// Checking CheckBox1 here raises CheckedChanged, so OvulRed also sets ovul to 0. In the else
// branch the box is already unchecked, so no event fires and ud6 stays enabled.
if (ovulauto==1)
 {
CheckBox1.Checked=true;
ud6.Enabled=false; 
 }
else
 {
CheckBox1.Checked=false;
if(ovul!=0)
 {
ud6.Value=ovul;
 }
 }
if(god!=0)
 {
ud7.Value=god;
 }
if(mes!=0)
 {
ud8.Value=mes;
 }
if(den!=0)
 {
ud9.Value=den;
 }
if(passauto==0)
 {
t2.Clear();
t2.Enabled=false;
CheckBox2.Checked=false;
 }
else
 {
t2.Enabled=true;
t2.Text=pass;
CheckBox2.Checked=true;
 }

if(name!="")
 {
t1.Text=name;
 }

// Final pass that applies every cross-limit, including when no field was nonzero and so no
// ValueChanged fired.
MaxMin();
}
#endregion

#region Shot
public void Shot(object obj,EventArgs e)
{
MaxMin();
}

#endregion
#region MaxMin
/// <summary>
/// Enforces these limits: ud2 and ud3 at most ud1, ud3 at least ud2, ud4 at most half of ud3, ud6
/// between ud2 − 18 and ud1 − 11 (each floored at 1), and ud9 at most the days of the ud7/ud8
/// month. With defaults 30, 26 and 28 this gives ud4 ≤ 14 and ud6 in 8..19.
/// </summary>
public void MaxMin()
{
// ud2 is capped before ud3.Minimum reads it, and ud3 is capped before ud4 reads it, so each later
// limit uses an already bounded value.
ud2.Maximum=ud1.Value;
ud3.Maximum=ud1.Value;
ud4.Maximum=ud3.Value/2;
ud3.Minimum=ud2.Value;
// Because ud2 never exceeds ud1, vmin never exceeds vmax. For example, ud2 = 14 gives −4, which is
// floored to 1.
int vmin=(int)ud2.Value-18;
if (vmin<1) vmin=1;
int vmax=(int)ud1.Value-11;
if (vmax<1) vmax=1;
ud6.Maximum=vmax;
ud6.Minimum=vmin;
int va;
int vb;
int vc;
va=(int)ud7.Value;
vb=(int)ud8.Value;
// For example, year 2008 and month 2 give 29, so a chosen day of 31 is lowered to 29.
vc=DateTime.DaysInMonth(va,vb);
ud9.Maximum=vc;
}
#endregion


public GroupBox groupBox1=new GroupBox();
public Label l1=new Label();
public Label l2=new Label();
public Label l3=new Label();
public Label l4=new Label();
public Label l5=new Label();
public NumericUpDown ud1=new NumericUpDown(); 
public NumericUpDown ud2=new NumericUpDown(); 
public NumericUpDown ud3=new NumericUpDown(); 
public NumericUpDown ud4=new NumericUpDown(); 
public NumericUpDown ud5=new NumericUpDown();
public GroupBox groupBox2=new GroupBox();
public CheckBox CheckBox1=new CheckBox();
public NumericUpDown ud6=new NumericUpDown(); 
public GroupBox groupBox3=new GroupBox();
public NumericUpDown ud7=new NumericUpDown(); 
public NumericUpDown ud8=new NumericUpDown(); 
public NumericUpDown ud9=new NumericUpDown(); 
public Label l6=new Label();
public Label l7=new Label();
public Label l8=new Label();
public GroupBox groupBox4=new GroupBox();
public TextBox t1=new TextBox();
public Label l9=new Label();
public CheckBox CheckBox2=new CheckBox();
public TextBox t2=new TextBox();
}
