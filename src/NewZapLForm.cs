/*
 * Dialog for entering the text of a new entry. A multi-line box holds up to 150 characters, and a
 * progress bar below it fills as the text grows. Beside the box sits the same calendar-style tile
 * the delete dialog paints, with its header text taken from ttt. The caller sets ttt, mesname and
 * den before showing the form. OK and Cancel close it through DialogResult without validation, and
 * the text stays in the public t1.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
public class NewZapLForm : Form
{
 public int mes=0;
 public int koldn=0;
 public int den=0;
 public string mesname=null;
 public string dennum=null;
 public string ttt=null;
 public Color color1=Color.SteelBlue;
 public Color color2=Color.White;
 public Color color3=Color.Black;




public NewZapLForm() 
{
StartPosition=FormStartPosition.CenterScreen;
FormBorderStyle = FormBorderStyle.FixedDialog;
AutoScaleBaseSize = new Size (5, 13);
ClientSize = new Size (400, 200);
ControlBox=false;
MaximizeBox=false;
MinimizeBox=false;
ShowInTaskbar=false;
Text =" ";
Load+=new EventHandler(NewLoad);
Paint+=new PaintEventHandler(NewP);

l2.Parent=this;
l2.Location=new Point(100,30);
l2.AutoSize=true;
l2.Text="Введите текст записи";


t1.Parent=this;
t1.Location=new Point(100,50);
t1.Size=new Size(ClientSize.Width-110,100);
t1.MaxLength=150;
t1.Multiline=true;
t1.ScrollBars=ScrollBars.Vertical;
t1.TextChanged+= new EventHandler(TextCh);

pb1.Parent=this;
pb1.Location=new Point(100,152);
pb1.Size=new Size(ClientSize.Width-110,10);
pb1.Value=0;
// The maximum equals t1.MaxLength, so the length that TextCh copies in always lies inside the
// bar's range.
pb1.Maximum = 150;
    pb1.Minimum = 0;
    pb1.Step = 1;

Button bOk= new Button();
bOk.Parent = this;
bOk.Text = "OK";
bOk.Location = new Point (ClientSize.Width/2-65,ClientSize.Height-30);
bOk.Size=new Size(60, 24);
bOk.FlatStyle =FlatStyle.System;
bOk.DialogResult=DialogResult.OK;

Button bCancel= new Button();
bCancel.Parent = this;
bCancel.Text = "Cancel";
bCancel.Location = new Point (ClientSize.Width/2+5,ClientSize.Height-30);
bCancel.Size=new Size(60, 24);
bCancel.FlatStyle =FlatStyle.System;
bCancel.DialogResult=DialogResult.Cancel;

}

private void NewP(System.Object sender, System.Windows.Forms.PaintEventArgs e)
{
Graphics gr = e.Graphics;
SolidBrush brush1 = new SolidBrush(color1);
Pen pen1 = new Pen(Color.Black, 1);

//Mes
Rectangle rect1=new Rectangle(-1,-1,ClientSize.Width+1,20);
gr.FillRectangle(brush1,rect1);
gr.DrawRectangle(pen1,rect1);
Font font1 = new System.Drawing.Font("Tahoma",8);
SolidBrush brush2 = new SolidBrush(color2);
// Unlike the delete dialog, the header text is not fixed; it is whatever the caller put in ttt.
gr.DrawString(ttt,font1,brush2,10,5);

//keydate-mes
Rectangle rect2=new Rectangle(10,50,80,15);
String st2=mesname;
gr.FillRectangle(brush1,rect2);
gr.DrawRectangle(pen1,rect2);
gr.DrawString(st2,font1,brush2,12,52);
st2=null;
//keydate-den
Rectangle rect3=new Rectangle(10,65,80,85);
SolidBrush brush3=new SolidBrush(Color.WhiteSmoke);
gr.FillRectangle(brush3,rect3);
gr.DrawRectangle(pen1,rect3);

// Vertical lines run every 12 px from x = 22 to 82 and horizontal lines from y = 77 to 137. The
// white square at 20,75 then hides the centre, leaving only a border of cells around den.
int from1=22;
for (int i1=0;i1<6;i1++)
 {
Point p1 = new Point(from1, 65);
Point p2 = new Point(from1, 150);
gr.DrawLine(pen1,p1,p2);
from1=from1+12;
 }
from1=77;

for (int i2=0;i2<6;i2++)
 {
Point p1 = new Point(10, from1);
Point p2 = new Point(90, from1);
gr.DrawLine(pen1,p1,p2);
from1=from1+12;
 }

Rectangle rect4=new Rectangle(20,75,60,60);
SolidBrush brush4=new SolidBrush(Color.White);
gr.FillRectangle(brush4,rect4);
gr.DrawRectangle(pen1,rect4);

String st3=den.ToString();
SolidBrush brush5=new SolidBrush(color3);
Font font2 = new System.Drawing.Font("Tahoma",16);
gr.DrawString(st3,font2,brush5,35,90);
st3=null;



pen1=null;
brush1=null;
brush2=null;
brush3=null;
brush4=null;
brush5=null;
font1=null;
font2=null;
gr=null;
}

public void NewLoad(object obj,EventArgs e)
{

}

#region TextCh
/// <summary>
/// Runs on every edit, so the bar follows the current length; for example, 75 characters fill it
/// halfway.
/// </summary>
public void TextCh(object obj,EventArgs e)
{
pb1.Value=t1.Text.Length;
}
#endregion

public Label l2=new Label();
public TextBox t1=new TextBox();
public ProgressBar pb1=new ProgressBar();
}
