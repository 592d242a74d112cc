/*
 * Builds a fixed dialog for marking one day, closed by OK or Cancel with the matching
 * DialogResult. The public fields top, mesname, den, faz and chek feed the display, while ocenka
 * and the t1 text box hold what the user enters. On load, chek decides which of five radio buttons
 * is checked, and each change among them rewrites ocenka through Red. Each repaint draws a banner,
 * a calendar tile showing den, and five colour swatches, with the swatch for faz outlined more
 * heavily.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
public class RedMetkaForm: Form
	{
	 public int mes=0;
	 public int koldn=0;
	 public int den=0;
	 /// <summary>
	 /// Phase index whose swatch NewP outlines with a 2-pixel pen: values 1 to 4 pick the first
	 /// four swatches and 0 picks the fifth, so any other value highlights none.
	 /// </summary>
	 public int faz=0;
	 /// <summary>
	 /// Rating from 0 to 4 that Red derives from the checked button, r1 giving 0 and r5 giving 4;
	 /// it stays 0 when no button is checked.
	 /// </summary>
	 public int ocenka=0;
	 public string mesname;
	 public string dennum;
	 public string top;
	 /// <summary>
	 /// Rating to preselect on load, on the same 0 to 4 scale as ocenka; any other value leaves
	 /// every button unchecked.
	 /// </summary>
	 public int chek=0;
	 public Label l1=new Label(); //"Фаза цикла"
	 public Label l2=new Label(); 
	 public Label l3=new Label(); //"Оценка ощущений"
	 public RadioButton r1=new RadioButton();
	 public RadioButton r2=new RadioButton();
     public RadioButton r3=new RadioButton();
	 public RadioButton r4=new RadioButton();
	 public RadioButton r5=new RadioButton();
	 public TextBox t1=new TextBox();
     public Color color1=Color.SteelBlue;
    public Color color2=Color.White;
    public Color color3=Color.Black;
	 public Color color_faz1=Color.White;
	 public Color color_faz2=Color.LightCoral;
	 public Color color_faz3=Color.IndianRed;
	 public Color color_faz4=Color.DarkSeaGreen;
	 public Color color_faz5=Color.SeaGreen;
	 public Color color_met1=Color.LightCoral;
	 public Color color_met2=Color.DarkOrange;
	 public Color color_met3=Color.Yellow;
	 public Color color_met4=Color.PaleGreen;
	 public Color color_met5=Color.Green;
     public RedMetkaForm()
        {
        StartPosition=FormStartPosition.CenterScreen;
        FormBorderStyle=FormBorderStyle.FixedDialog;
        AutoScaleBaseSize=new System.Drawing.Size(5,13);
        ClientSize=new System.Drawing.Size(400,200);
        ControlBox=false; MaximizeBox=false; MinimizeBox=false;
        ShowInTaskbar=false; Text=" ";
	 Load+=new EventHandler(NewLoad);
        Paint+=new PaintEventHandler(NewP);
	 l1.Parent=this; l1.Location=new Point(100,30); l1.AutoSize=true; l1.Text="Фаза цикла"; 
	 l3.Parent=this; l3.Location=new Point(100,55); l3.AutoSize=true; l3.Text="Оценка ощущений"; 
       // r1 is checked before its handler is attached, so constructing the form does not run Red;
       // all five buttons share this form as parent, which makes them one mutually exclusive
       // group.
       r1.Parent=this; r1.Location=new Point(220,50); r1.Text="1"; r1.Checked=true; r1.FlatStyle=FlatStyle.System; r1.Width=30; r1.CheckedChanged+=new EventHandler(Red);
	 r2.Parent=this; r2.Location=new Point(250,50); r2.Text="2"; r2.Checked=false; r2.Width=30; r2.FlatStyle=FlatStyle.System; r2.CheckedChanged+=new EventHandler(Red);
	 r3.Parent=this; r3.Location=new Point(280,50); r3.Text="3"; r3.Checked=false; r3.Width=30; r3.FlatStyle=FlatStyle.System; r3.CheckedChanged+=new EventHandler(Red);
	 r4.Parent=this; r4.Location=new Point(310,50); r4.Text="4"; r4.Checked=false; r4.Width=30; r4.FlatStyle=FlatStyle.System; r4.CheckedChanged+=new EventHandler(Red);
	 r5.Parent=this; r5.Location=new Point(340,50); r5.Text="5"; r5.Checked=false; r5.Width=30; r5.FlatStyle=FlatStyle.System; r5.CheckedChanged+=new EventHandler(Red);
	 l2.Parent=this; l2.Location=new Point(100,80); l2.AutoSize=true;
	 t1.Parent=this; t1.Location=new Point(100,100); t1.Size=new Size(ClientSize.Width-110,50); t1.MaxLength=100; t1.Multiline=true; t1.ScrollBars=ScrollBars.Vertical;
       Button OK=new Button(); 
       OK.Parent=this; OK.Text="OK";
       OK.Location=new Point(ClientSize.Width/2-65, ClientSize.Height-30);
       OK.Size=new Size(60,24); OK.FlatStyle=FlatStyle.System; OK.DialogResult=DialogResult.OK;
       Button Can=new Button(); 
       Can.Parent=this; Can.Text="Cancel";
       Can.Location=new Point(ClientSize.Width/2+5, ClientSize.Height-30);
       Can.Size=new Size(60,24); Can.FlatStyle=FlatStyle.System; Can.DialogResult=DialogResult.Cancel;   
       }
     void NewP(Object sender, PaintEventArgs e)
       {
       Graphics gr=e.Graphics; 

       SolidBrush brush=new SolidBrush(color1); 
       Pen pen=new Pen(Color.Black,1);
       // Starting at -1 and spanning Width+1 pushes the outline's left, top and right edges
       // outside the client area, so only its bottom line shows under the banner.
       Rectangle rt=new Rectangle(-1,-1,ClientSize.Width+1,20); gr.FillRectangle(brush, rt); gr.DrawRectangle(pen,rt);
       Font font=new Font("Tahoma",8);
       SolidBrush brush2=new SolidBrush(color2);
       String txt=top;
       gr.DrawString(txt,font,brush2,10,5);
       Rectangle rt2=new Rectangle(10,50,80,15);
       String txt2=mesname;
       gr.FillRectangle(brush, rt2); gr.DrawRectangle(pen,rt2);
       gr.DrawString(txt2,font,brush2,12,52);

       Rectangle rt3=new Rectangle(10,65,80,85); 
       SolidBrush brush3=new SolidBrush(Color.WhiteSmoke);
       gr.FillRectangle(brush3, rt3); gr.DrawRectangle(pen,rt3);
	 // Six vertical lines from x 22 to 82 and six horizontal ones from y 77 to 137 rule the tile
	 // into a 12-pixel grid, and the white square drawn afterwards covers the interior, leaving
	 // the lines as a border around the day number.
	 int poz=22; 
	 for(int i=0; i<6; i++)
		 { 
		 Point pa=new Point(poz,65); 
		 Point pb=new Point(poz,150); 
		 gr.DrawLine(pen,pa,pb); 
		 poz+=12;
		 }
	 poz=77; 
	 for(int i=0; i<6; i++)
		 { 
		 Point pa=new Point(10,poz); 
		 Point pb=new Point(90,poz); 
		 gr.DrawLine(pen,pa,pb); 
		 poz+=12;
		 }

       Rectangle rt4=new Rectangle(20,75,60,60);
       SolidBrush brush4=new SolidBrush(Color.White);
       gr.FillRectangle(brush4, rt4); gr.DrawRectangle(pen,rt4);
	 String txt4=den.ToString();
       SolidBrush brush5=new SolidBrush(color3);
	 Font font4=new Font("Tahoma",16);
       gr.DrawString(txt4,font4,brush5,35,90);

       // Swatches sit 20 pixels apart from x 180; the selected one shrinks to height 9 from y 31,
       // so its bottom stays at y 40 while the thicker pen marks it. For faz 3 the swatch at x 220
       // is drawn this way.
       Rectangle rt3x; int x=180; 
	 if(faz==1) 
		 {pen=new Pen(Color.Black,2); rt3x=new Rectangle(x,31,20,9);}
	 else
		 {pen=new Pen(Color.Black,1); rt3x=new Rectangle(x,30,20,10);}
       SolidBrush brush3x=new SolidBrush(color_faz2);
       gr.FillRectangle(brush3x, rt3x); gr.DrawRectangle(pen,rt3x);
	 if(faz==2) 
		 {pen=new Pen(Color.Black,2); rt3x=new Rectangle(x+20,31,20,9);}
	 else
		 {pen=new Pen(Color.Black,1); rt3x=new Rectangle(x+20,30,20,10);}
       brush3x=new SolidBrush(color_faz3);
       gr.FillRectangle(brush3x, rt3x); gr.DrawRectangle(pen,rt3x);
	 if(faz==3) 
		 {pen=new Pen(Color.Black,2); rt3x=new Rectangle(x+40,31,20,9);}
	 else
		 {pen=new Pen(Color.Black,1); rt3x=new Rectangle(x+40,30,20,10);}
       brush3x=new SolidBrush(color_faz4);
       gr.FillRectangle(brush3x, rt3x); gr.DrawRectangle(pen,rt3x);
	 if(faz==4) 
		 {pen=new Pen(Color.Black,2); rt3x=new Rectangle(x+60,31,20,9);}
	 else
		 {pen=new Pen(Color.Black,1); rt3x=new Rectangle(x+60,30,20,10);}
       brush3x=new SolidBrush(color_faz5);
       gr.FillRectangle(brush3x, rt3x); gr.DrawRectangle(pen,rt3x);
	 if(faz==0) 
		 {pen=new Pen(Color.Black,2); rt3x=new Rectangle(x+80,31,20,9);}
	 else
		 {pen=new Pen(Color.Black,1); rt3x=new Rectangle(x+80,30,20,10);}
       brush3x=new SolidBrush(color_faz1);
       gr.FillRectangle(brush3x, rt3x); gr.DrawRectangle(pen,rt3x);
	 pen=null; brush=null; brush2=null; brush3=null; brush4=null; brush5=null; font=null; font4=null; gr=null;
	 }

    public void NewLoad(Object obj, EventArgs e)
	 {
	 // Clearing every button first leaves only the chosen one checked; each change raises Red, so
	 // ocenka ends equal to chek when chek is 0 to 4.
	 r1.Checked=false; r2.Checked=false; r3.Checked=false; r4.Checked=false; r5.Checked=false;
	 if(chek==0){ r1.Checked=true;}
	 if(chek==1){ r2.Checked=true;}
	 if(chek==2){ r3.Checked=true;}
	 if(chek==3){ r4.Checked=true;}
	 if(chek==4){  r5.Checked=true;}
	 }

    public void Red(Object obj, EventArgs e)
	 {
       // Resetting first makes ocenka 0 when no button is checked, which happens while NewLoad
       // clears them.
       ocenka=0;
	 if(r1.Checked) {ocenka=0;}
       if(r2.Checked) {ocenka=1;}
       if(r3.Checked) {ocenka=2;}
       if(r4.Checked) {ocenka=3;}
       if(r5.Checked) {ocenka=4;}
       }
		 
	}
