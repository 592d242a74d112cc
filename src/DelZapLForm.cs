/*
 * Confirmation dialog for deleting an entry. Before showing it, the caller sets the public fields
 * and t1.Text. The Delete button returns DialogResult.OK and Cancel returns DialogResult.Cancel.
 * Paint draws a coloured header strip and, left of the read-only text, a calendar-style tile
 * headed by mesname with den in large type, using the three public colours.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
public class DelZapLForm : Form
{
 public int mes=0;
 public int den=0;
 public string mesname=null;
 public string dennum=null;
 public Color color1=Color.SteelBlue;
 public Color color2=Color.White;
 public Color color3=Color.Black;




public DelZapLForm() 
{
StartPosition=FormStartPosition.CenterScreen;
FormBorderStyle = FormBorderStyle.FixedDialog;
AutoScaleBaseSize = new Size (5, 13);
ClientSize = new Size (400, 200);
// With no control box, the form can only be closed by the two buttons. Each one sets DialogResult,
// which closes a modal form.
ControlBox=false;
MaximizeBox=false;
MinimizeBox=false;
Text =" ";
ShowInTaskbar=false;

Paint+=new PaintEventHandler(NewP);

l2.Parent=this;
l2.Location=new Point(100,30);
l2.AutoSize=true;
l2.Text="Удаляемая запись";


t1.Parent=this;
t1.Location=new Point(100,50);
t1.Size=new Size(ClientSize.Width-110,100);
t1.MaxLength=150;
t1.ReadOnly=true;
t1.Multiline=true;
t1.ScrollBars=ScrollBars.Vertical;

Button bOk= new Button();
bOk.Parent = this;
bOk.Text = "OK";
bOk.Location = new Point (ClientSize.Width/2-65,ClientSize.Height-30);
bOk.Size=new Size(60, 24);
bOk.FlatStyle =FlatStyle.System;
bOk.DialogResult=DialogResult.OK;
// This later assignment is the caption that appears; it replaces the "OK" set above.
bOk.Text="Delete";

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
// The strip starts one pixel outside the client area and is one pixel wider than it. Its top, left
// and right edges therefore fall off-screen, and only the bottom border shows.
gr.FillRectangle(brush1,rect1);
gr.DrawRectangle(pen1,rect1);
Font font1 = new System.Drawing.Font("Tahoma",8);
SolidBrush brush2 = new SolidBrush(color2);
string strt="Удаление записи";
gr.DrawString(strt,font1,brush2,10,5);
strt=null;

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

// Six vertical lines at x = 22, 34, 46, 58, 70 and 82, and six horizontal lines at y = 77 to 137,
// divide the 80 by 85 tile into 12-pixel cells. The white square drawn next covers the middle,
// leaving a ring of cells around den.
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

public Label l2=new Label();
public TextBox t1=new TextBox();
}
