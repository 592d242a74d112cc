/*
 * Defines several Windows Forms dialogs that share the same fixed-dialog setup and return their
 * outcome through DialogResult or files beside the executable. LegendForm paints a numbered day
 * grid colored by ranges its caller sets, followed by a five-entry color key. RegForm derives a
 * code from the entered name and, if it equals the entered code, stores both in k.wc. OprogForm is
 * either an About box or a startup notice whose checkbox is persisted as n.wc. NewSpisPrForm
 * collects a holiday list type and name, and DelSpisPrForm lists holiday list files of the chosen
 * type from a language subfolder for selection.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;

/// <summary>
/// Callers fill the public range fields and strings before showing the form; all drawing is done in
/// NewPaint from those fields.
/// </summary>
public class LegendForm : Form
  {
  public string imya="";
  public int srokmax;
  public int srokmin;
  /// <summary>
  /// Number of day cells drawn, numbered 1 to sroksred; zero draws no grid, and the key then starts
  /// at y=70.
  /// </summary>
  public int sroksred;
  public int srokvidel;
  /// <summary>
  /// Zero makes the color_z4 span follow from and; any other value marks cells ovul and ovul+1.
  /// </summary>
  public int ovul;
  public int and;
  public int end;
  public string str;
  public string str1;
  public string str2;
  public string str3;
  public string str4;
  /// <summary>
  /// Its DialogResult of OK closes the form when it is shown with ShowDialog.
  /// </summary>
  public Button b1=new Button();
  public PictureBox pictureBox1=new PictureBox();
  public Color color_z1=Color.LightCoral;
  public Color color_z2=Color.IndianRed;
  public Color color_z3=Color.DarkSeaGreen;
  public Color color_z4=Color.SeaGreen;
  public LegendForm()
    {
    this.StartPosition=FormStartPosition.CenterScreen;
    this.FormBorderStyle=FormBorderStyle.FixedDialog;
    this.AutoScaleBaseSize=new Size(5, 13);
	this.ClientSize=new Size(400,250);
    this.ControlBox=false;
	this.MaximizeBox=false;
	this.MinimizeBox=false;
    this.ShowInTaskbar=false;
    this.Text="Легенда";
	this.Load+=new System.EventHandler(this.NewLoad);
    this.Paint+=new System.Windows.Forms.PaintEventHandler(this.NewPaint);
    
    this.pictureBox1.BackgroundImageLayout=ImageLayout.None;
	pictureBox1.Parent=this;
    // An x of -1 with a width two pixels wider than the client area puts the banner's left and
    // right border lines just outside the visible area.
    pictureBox1.Location=new Point(-1,0);
    pictureBox1.Name="pictureBox1";
    pictureBox1.Size=new Size(this.ClientSize.Width+2,49);
    pictureBox1.BackColor=Color.White;
    pictureBox1.BorderStyle=BorderStyle.FixedSingle;
    pictureBox1.TabIndex=3;
    pictureBox1.TabStop=false;
    b1.Parent=this;
    b1.Text="OK";
    b1.Location=new Point(this.ClientSize.Width/2-30,this.ClientSize.Height-30);
    b1.Size=new Size(60,24);
    b1.FlatStyle=FlatStyle.System;
    b1.DialogResult=DialogResult.OK;
    }
  public void Clo(object obj, System.EventArgs e)
    {
      this.Close();
    }
  public void NewLoad(object obj, System.EventArgs e)
    {
    // The caption gains the name only when one was set before loading.
    if (imya!="")
    this.Text=this.Text+": "+imya;
    }
  /// <summary>
  /// Runs on every Paint, so it rebuilds the whole layout from the fields each time. Cells are
  /// 19x19 and advance by 19 pixels, so neighbouring cells share one border line.
  /// </summary>
  public void NewPaint(object sender, PaintEventArgs e)
    {
    
    Graphics g=e.Graphics;
    
    int x=10;
    int y=70;
    
    int i;
    int count1;
    int count2=0;
    int sumdays;
    count1=sroksred;
    sumdays=0;
    // The loop starts at 0, but the i>0 test skips that pass, so cells 1 to count1 are drawn.
    for (i=0;i<=count1;i++)
      {
      if (i>0)
	{
	Font f=new Font("Tahoma",8);
	SolidBrush tbr=new SolidBrush(Color.Black);
	Pen NPen=new Pen(Color.Black,1);
	
	SolidBrush sbr=new SolidBrush(Color.White);
        sbr=new SolidBrush(Color.MistyRose);

        Rectangle rect=new Rectangle(x,y,19,19);
	
        sbr=new SolidBrush(Color.White);
	
	// Each later test overwrites the brush, so the last matching range wins. Example: and=5,
	// srokvidel=4, end=14, ovul=0 gives cells 1-4 color_z2, 5 color_z1, 6-14 color_z3 except 9-10
	// color_z4, and 15 onward white.
	if (i>0 & i<=this.and) sbr=new SolidBrush(this.color_z1);
	if (i>0 & i<=this.srokvidel) sbr=new SolidBrush(this.color_z2);
        if (i>this.and & i<=this.end) sbr=new SolidBrush(this.color_z3);
        if (this.ovul==0)
          {
          // With ovul zero, the span is cells and+4 and and+5.
          if (i>(this.and+3) & i<=(this.and+5)) sbr=new SolidBrush(this.color_z4);
          }
        else
          if (i>=(this.ovul) & i<=(this.ovul+1)) sbr=new SolidBrush(this.color_z4);
        g.FillRectangle(sbr,rect);
        g.DrawRectangle(NPen,rect);
	g.DrawString(i.ToString(),f,tbr,x+3,y+3);
	f=null;
	tbr=null;
	sbr=null;
        NPen=null;
	x=x+19;
	// count2 holds the number of the last cell that ended a row, so rows wrap after cells 20, 40
	// and so on. Twenty cells end at x=10+20*19=390, inside the 400-pixel client width.
	if (i==(count2+20))
	  {
	  y=y+19;
	  x=10;
	  count2=i;
	  }
	}
      }
    // y still points at the top of the last grid row, so the key starts 40 pixels below that row's
    // top.
    if (sroksred>0)
      {
      x=10;
      y=y+40;
      }
    // Each key swatch sits 23 pixels below the previous one, and its text is placed 25 right and 6
    // down to sit beside the 19-pixel box.
    Font f2=new Font("Tahoma",8);
    SolidBrush tbr2=new SolidBrush(Color.Black);
    // Pairs are color_z2 with str, color_z1 with str1, color_z3 with str2, color_z4 with str3, and
    // white with str4.
    SolidBrush sbr2=new SolidBrush(this.color_z2);
    Rectangle rect2=new Rectangle(x,y,19,19);
    Pen NPen2=new Pen(Color.Black,1);
    g.FillRectangle(sbr2,rect2);
    g.DrawRectangle(NPen2,rect2);
    g.DrawString(this.str,f2,tbr2,x+25,y+6);
    y=y+23;
    	
    sbr2=new SolidBrush(this.color_z1);
    rect2=new Rectangle(x,y,19,19);
   
    g.FillRectangle(sbr2,rect2);
    g.DrawRectangle(NPen2,rect2);
      
    g.DrawString(this.str1,f2,tbr2,x+25,y+6);
    y=y+23;
    	
    sbr2=new SolidBrush(this.color_z3);
    rect2=new Rectangle(x,y,19,19);
   
    g.FillRectangle(sbr2,rect2);
    g.DrawRectangle(NPen2,rect2);
      
    g.DrawString(this.str2,f2,tbr2,x+25,y+6);
    y=y+23;
    	
    sbr2=new SolidBrush(this.color_z4);
    rect2=new Rectangle(x,y,19,19);
   
    g.FillRectangle(sbr2,rect2);
    g.DrawRectangle(NPen2,rect2);
      
    g.DrawString(this.str3,f2,tbr2,x+25,y+6);
    y=y+23;
    	
    sbr2=new SolidBrush(Color.White);
    rect2=new Rectangle(x,y,19,19);
   
    g.FillRectangle(sbr2,rect2);
    g.DrawRectangle(NPen2,rect2);
      
    g.DrawString(this.str4,f2,tbr2,x+25,y+6);
   
    tbr2=null;
    sbr2=null;
    NPen2=null;
    f2=null;
    g=null;
    }
  }

/// <summary>
/// Collects a name and a code; only Ok validates them, while Cancel closes through its
/// DialogResult.
/// </summary>
public class RegForm : Form
  {
  public PictureBox pictureBox1=new PictureBox();
  public TextBox t1=new TextBox();
  public TextBox t2=new TextBox();
  public Label l1=new Label();
  public Label l2=new Label();
  public RegForm()
    {
    this.StartPosition=FormStartPosition.CenterScreen;
    this.FormBorderStyle=FormBorderStyle.FixedDialog;
    this.AutoScaleBaseSize = new Size(5,13);
    this.ClientSize=new Size(300,280);
    this.ControlBox=false;
    this.MaximizeBox=false;
    this.MinimizeBox=false;
    this.ShowInTaskbar=false;
    this.Text="Регистрация";
      
    pictureBox1.Parent=this;
    pictureBox1.Location=new Point(-1,0);
    pictureBox1.Name="pictureBox1";
    pictureBox1.Size=new Size(302,49);
    pictureBox1.TabIndex=3;
    pictureBox1.TabStop=false;
    pictureBox1.BackColor=Color.White;
    pictureBox1.BorderStyle=BorderStyle.FixedSingle;
    this.l1.Parent=this;
    this.l1.Location=new Point(10,64);
    this.l1.AutoSize=true;
    this.l1.Text="Введите имя";
    this.t1.Parent=this;
    this.t1.Location=new Point(10,80);
    this.t1.Size=new Size(this.ClientSize.Width-20,24);
    this.t1.MaxLength=80;
    this.t1.Name="t1";
    this.t1.Text="";
      
    this.l2.Parent=this;
    this.l2.Location=new Point(10,104);
    this.l2.AutoSize=true;
    this.l2.Text="Введите регистрационный код";
    this.t2.Parent=this;
    this.t2.Location=new Point(10,120);
    this.t2.Size=new Size(this.ClientSize.Width-20,100);
    this.t2.Multiline=true;
    this.t2.Name="t1";
    this.t2.Text="";
      
    Button b=new Button();
    b.Parent=this;
    b.Click+=new System.EventHandler(this.Ok);
    b.Text="OK";
    b.Location=new Point(this.ClientSize.Width/2-65,this.ClientSize.Height-30);
    b.Size=new Size(60,24);
    b.FlatStyle=FlatStyle.System;
    Button c=new Button();
    c.Parent=this;
    c.Text="Cancel";
    c.Location=new Point(this.ClientSize.Width/2+5,this.ClientSize.Height-30);
    c.Size=new Size(60,24);
    c.FlatStyle=FlatStyle.System;
    c.DialogResult=DialogResult.Cancel;
    }
  /// <summary>
  /// Builds the expected code from the name in four passes: decimal character codes, '1' digit
  /// replacement, a prefix digit before every character, and pairs turned back into characters. The
  /// result is compared with the typed code.
  /// </summary>
  public void Ok(object obj, System.EventArgs e)
    {
    string ss=this.t1.Text.Trim();
    string ss1=this.t2.Text.Trim();
    // If either trimmed entry is shorter than five characters nothing happens, and the dialog
    // stays open because the OK button has no DialogResult.
    if (ss.Length>=5 & ss1.Length>=5)
      {
      int length=ss.Length;
      string sss=null;
      string sss1=null;
      int i;
      // Each character contributes its decimal code; "Ab" gives 65 and 98, so sss becomes "6598".
      for (i=0;i<length;i++)
	{
	int j=ss[i];
	sss=sss+j.ToString();
	sss1=sss1+"-"+j.ToString();
	}
      int length2=sss.Length;
      string aa=null;
      int i2;
      // Every '1' digit is replaced by its own index in sss. In "97108" the '1' at index 2 becomes
      // "2", giving "97208"; from index 10 on, a replacement is two digits long and lengthens the
      // string.
      for (i2=0;i2<length2;i2++)
	{
	char a=sss[i2];
	string aa1=a.ToString();
	if (aa1!="1") aa=aa+aa1;
	else aa=aa+i2.ToString();
	}
      int length3=aa.Length;
      string aa2=null;
      int i3=0;
      // Traced through the i3 tests: characters 1-9 get prefix "7", 10-18 get "8", and all later
      // ones get "9". The result is always even in length.
      for (i=0;i<length3;i++)
	{
	string ss2 = aa[i].ToString();
	string ss3 = "";
	if (i3<10)
	  {
	  ss3="7";
	  i3+=1;
	  }
	if (i3>=10)
	  {
	  ss3="8";
	  i3+=1;
	  }
	if (i3>=20)
	  {
	  ss3="9";
	  i3+=1;
	  }
	if (i3==30)
	  {
	  ss3="7";
	  i3=0;
	  }
	aa2=aa2+ss3+ss2;
	}
      int length4=aa2.Length;
      int i4=0;
      string rr=null;
      int j4=0;
      // Each two-digit pair is therefore 70-99 before the offset is added. For example, pair "79"
      // at offset 0 becomes the character with code 79.
      while (i4<length4)
	{
	string ss4=aa2.Substring(i4,2);
	int r1=Int32.Parse(ss4)+j4;
	char onek=(char)r1;
	string r=onek.ToString();
	rr=rr+r;
	i4+=2;
	j4+=1;
	// Offsets run 0 to 19, then -15 up to 19 again, repeating.
	if (j4==20) j4=-15;
	}
      // The comparison is exact and case-sensitive against the trimmed typed code.
      if (ss1==rr)
	{
	string txtFilePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
	string filePath=Path.GetDirectoryName(txtFilePath);
	// k.wc lives beside the executable and is replaced on each successful registration.
	string trek=filePath+"\\k.wc";
	BinaryWriter binWriter=null;
	try
	  {
          binWriter=new BinaryWriter(new FileStream(trek,System.IO.FileMode.Create));
	  }
	catch
	  {
	  // On a failure to create the file, the dialog stays open and nothing is written.
	  MessageBox.Show("Поток не создан!","!",MessageBoxButtons.OK,MessageBoxIcon.Error);
	  return;
	  }
	try
          {
          // Layout is a double 33, then the name, then the code. BinaryWriter length-prefixes the
          // strings, so a reader must read a double and then two strings in that order.
          double vers=33;
	  binWriter.Write(vers);
          binWriter.Write(ss);
	  binWriter.Write(ss1);
	  binWriter.Close();
          }
	catch
	  {MessageBox.Show("Error record!","!",MessageBoxButtons.OK,MessageBoxIcon.Error);
	  return;
          }
	binWriter=null;
	// Setting DialogResult closes a dialog shown with ShowDialog and reports success.
	DialogResult=DialogResult.OK;
	}
      else
	{
	// A wrong code shows the message and then closes the dialog as Cancel.
	MessageBox.Show("Password not valid!","!",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
	DialogResult=DialogResult.Cancel;
	}
      }
    }
  }

/// <summary>
/// Serves as the About box when copir is set, and otherwise as a startup notice with a "don't show"
/// checkbox.
/// </summary>
public class OprogForm : Form
  {
  public PictureBox pictureBox1=new PictureBox();
  public RichTextBox tb=new RichTextBox();
  public CheckBox CheckBox1=new CheckBox();
  /// <summary>
  /// Any non-empty value switches the form to About mode; it must be set before the form loads.
  /// </summary>
  public string copir="";
  public Label l1=new Label();
  public Label l2=new Label();
  public Button b1=new Button();
  public OprogForm()
    {
    this.FormBorderStyle=FormBorderStyle.FixedDialog;
    this.AutoScaleBaseSize = new Size(5,13);
    this.ClientSize=new Size(300,310);
    this.ControlBox=false;
    this.MaximizeBox=false;
    this.MinimizeBox=false;
    this.ShowInTaskbar=false;
    this.Text="О программе";
    this.Load+=new System.EventHandler(this.NewLoad);
    pictureBox1.Parent=this;
    pictureBox1.Location=new Point(-1,0);
    pictureBox1.Name="pictureBox1";
    pictureBox1.Size=new Size(302,49);
    pictureBox1.TabIndex=3;
    pictureBox1.TabStop=false;
    pictureBox1.BackColor=Color.White;
    pictureBox1.BorderStyle=BorderStyle.FixedSingle;

    this.l1.Parent=this;
    this.l1.Location=new Point(8,58);
    this.l1.AutoSize=true;
    this.l1.Text="";
     
    this.tb.Location=new Point(2,80);
    this.tb.Parent=this;
    this.tb.Multiline=true;
    this.tb.ReadOnly=true;
    this.tb.WordWrap=true;
    this.tb.BackColor=Color.White;
    this.tb.BorderStyle=BorderStyle.Fixed3D;
    this.tb.LinkClicked+=new LinkClickedEventHandler(this.Kl);
     
    this.l2.Parent=this;
    this.l2.Location=new Point(10,this.ClientSize.Height-50);
    this.l2.AutoSize=true;
    // copir is still empty while the constructor runs, so NewLoad copies the caller's value into
    // l2 later.
    this.l2.Text=copir;

    this.CheckBox1.Parent=this;
    this.CheckBox1.Width=280;
    this.CheckBox1.Text="Не показывать при открытии программы";
      
    this.b1.Parent=this;
    this.b1.Text="OK";
    this.b1.Size=new Size(60,24);
    this.b1.FlatStyle=FlatStyle.System;
    this.b1.Click+=new EventHandler(this.Ok);
    }
  
  private void Kl(object sender, LinkClickedEventArgs e)
    {
      // The clicked link text is passed to Process.Start to be opened.
      Process.Start(e.LinkText);
    }

  /// <summary>
  /// An empty n.wc file next to the executable stands for "don't show at startup"; only its
  /// presence matters. Unchecking the box deletes the file. The About box (copir set) hides the box
  /// and leaves the file as it is.
  /// </summary>
  public void Ok(object obj, System.EventArgs e)
    {
      string txtFilePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
      string filePath=Path.GetDirectoryName(txtFilePath);
      string trek=filePath+"\\n.wc";
      if (this.copir=="")
	{
	if (this.CheckBox1.Checked)
	  {
	  if (!File.Exists(trek)) File.Create(trek).Close();
	  }
	else
	  if (File.Exists(trek)) File.Delete(trek);
	}
      this.Close();
    }

  public void NewLoad(object obj, System.EventArgs e)
    {
      // Exactly one of l2 and CheckBox1 is visible, chosen by whether copir is set.
      if (this.copir!="")
	{
	this.l2.Text=this.copir;
	this.l2.Visible=true;
	this.CheckBox1.Visible=false;
	}
      else
	{
	this.l2.Visible=false;
	this.CheckBox1.Visible=true;
	}
    }
  }


/// <summary>
/// The caller reads the chosen type from RadioButton1/RadioButton2 and the name from t1 after OK;
/// the form itself stores nothing.
/// </summary>
public class NewSpisPrForm : Form
  {
    public RadioButton RadioButton1=new RadioButton();
    public RadioButton RadioButton2=new RadioButton();
    public TextBox t1=new TextBox();
    public Label l1=new Label();
    public GroupBox groupBox1=new GroupBox();
    public GroupBox groupBox2=new GroupBox();
    
    public NewSpisPrForm()
    {
    this.StartPosition=FormStartPosition.CenterScreen;
    this.FormBorderStyle=FormBorderStyle.FixedDialog;
    this.AutoScaleBaseSize = new Size(5,13);
    this.ClientSize=new Size(450,160);
    this.ControlBox=false;
    this.MaximizeBox=false;
    this.MinimizeBox=false;
    this.ShowInTaskbar=false;
    this.Text="Новый список праздников";
    this.Load+=new System.EventHandler(this.NewLoad);
    
    this.groupBox1.Parent=this;
    this.groupBox1.Location=new Point(10,10);
    this.groupBox1.Size=new Size(this.ClientSize.Width-20,50);
    this.groupBox1.Text="Тип списка праздников";
    this.groupBox1.FlatStyle=FlatStyle.System;
    this.groupBox1.Enabled=true;
    // Both radio buttons share groupBox1 as parent, so checking one unchecks the other.
    this.RadioButton1.Parent=this.groupBox1;
    this.RadioButton1.Location=new Point(10,18);
    this.RadioButton1.FlatStyle=FlatStyle.System;
    this.RadioButton1.Text="Государственные праздники";
    this.RadioButton1.Checked=true;
    this.RadioButton1.Width=200;
    this.RadioButton2.Parent=this.groupBox1;
    this.RadioButton2.Location=new Point(220,18);
    this.RadioButton2.FlatStyle=FlatStyle.System;
    this.RadioButton2.Text="Религиозные праздники";
    this.RadioButton2.Checked=false;
    this.RadioButton2.Width=200;

    this.groupBox2.Parent=this;
    this.groupBox2.Location=new Point(10,70);
    this.groupBox2.Size=new Size(this.ClientSize.Width-20,50);
    this.groupBox2.Text="Введите название";
    this.groupBox2.FlatStyle=FlatStyle.System;
    this.groupBox2.Enabled=true;

    this.t1.Parent=this.groupBox2;
    this.t1.Location=new Point(10,18);
    this.t1.Size=new Size(400,24);
    // Names are limited to 30 characters.
    this.t1.MaxLength=30;
    this.t1.Text="";
      
    Button bb=new Button();
    bb.Parent=this;
    bb.Text="OK";
    bb.Location=new Point(this.ClientSize.Width/2-65,this.ClientSize.Height-30);
    bb.Size=new Size(60,24);
    bb.FlatStyle=FlatStyle.System;
    bb.DialogResult=DialogResult.OK;
    

    Button b=new Button();
    b.Parent=this;
    b.Text="Cancel";
    b.Location=new Point(this.ClientSize.Width/2+5,this.ClientSize.Height-30);
    b.Size=new Size(60,24);
    b.FlatStyle=FlatStyle.System;
    b.DialogResult=DialogResult.Cancel;
    }
  public void NewLoad(object obj, System.EventArgs e)
    {
    
    }
}

/// <summary>
/// Lists holiday list files of the selected type so the caller can pick one and an action; the
/// caller reads list at the combo's selected index.
/// </summary>
public class DelSpisPrForm : Form
  {
    public Button b1=new Button();
    public Button b2=new Button();
    public RadioButton RadioButton1=new RadioButton();
    public RadioButton RadioButton2=new RadioButton();
    public RadioButton RadioButton3=new RadioButton();
    public RadioButton RadioButton4=new RadioButton();
    public ComboBox ComboBox1=new ComboBox();
    public Label l1=new Label();
    public GroupBox groupBox1=new GroupBox();
    public GroupBox groupBox2=new GroupBox();
    public GroupBox groupBox3=new GroupBox();
    /// <summary>
    /// File names kept at the same index as their titles in ComboBox1.
    /// </summary>
    public ArrayList list=new ArrayList();
    /// <summary>
    /// Subfolder of the executable's directory that is searched; it must be set before the form
    /// loads.
    /// </summary>
    public string LangS="";
    public string MenuGosName;
    public string MenuReligName;
    
    public DelSpisPrForm()
    {
    this.StartPosition=FormStartPosition.CenterScreen;
    this.FormBorderStyle=FormBorderStyle.FixedDialog;
    this.AutoScaleBaseSize = new Size(5,13);
    this.ClientSize=new Size(450,160);
    this.ControlBox=false;
    this.MaximizeBox=false;
    this.MinimizeBox=false;
    this.ShowInTaskbar=false;
    this.Text="Удаление списка праздников";
    this.Load+=new System.EventHandler(this.NewLoad);
    
    this.groupBox1.Parent=this;
    this.groupBox1.Location=new Point(10,10);
    this.groupBox1.Size=new Size(this.ClientSize.Width-20,50);
    this.groupBox1.Text="Тип списка праздников";
    this.groupBox1.FlatStyle=FlatStyle.System;
    this.groupBox1.Enabled=true;
    this.RadioButton1.Parent=this.groupBox1;
    this.RadioButton1.Location=new Point(10,18);
    this.RadioButton1.FlatStyle=FlatStyle.System;
    this.RadioButton1.Text="Государственные праздники";
    // Checked is set before Zagr is attached, so construction triggers no scan; the first scan
    // happens in NewLoad.
    this.RadioButton1.Checked=true;
    this.RadioButton1.Width=200;
    this.RadioButton1.CheckedChanged+=new System.EventHandler(this.Zagr);  
    this.RadioButton2.Parent=this.groupBox1;
    this.RadioButton2.Location=new Point(220,18);
    this.RadioButton2.FlatStyle=FlatStyle.System;
    this.RadioButton2.Text="Религиозные праздники";
    this.RadioButton2.Checked=false;
    this.RadioButton2.Width=200;
    this.RadioButton2.CheckedChanged+=new System.EventHandler(this.Zagr);  

    this.groupBox2.Parent=this;
    this.groupBox2.Location=new Point(10,70);
    this.groupBox2.Size=new Size(this.ClientSize.Width-20,50);
    this.groupBox2.Text="Выберите список";
    this.groupBox2.FlatStyle=FlatStyle.System;
    this.groupBox2.Enabled=true;

    this.ComboBox1.Parent=this.groupBox2;
    this.ComboBox1.Location=new Point(10,18);
    this.ComboBox1.Size=new Size(this.ClientSize.Width-40,18);
    this.ComboBox1.DropDownStyle=ComboBoxStyle.DropDownList;

    this.groupBox3.Parent=this;
    this.groupBox3.Location=new Point(10,130);
    this.groupBox3.Size=new Size(this.ClientSize.Width-20,50);
    this.groupBox3.Text="Выберите действие";
    this.groupBox3.FlatStyle=FlatStyle.System;
    this.groupBox3.Enabled=true;

    this.RadioButton3.Parent=this.groupBox3;
    this.RadioButton3.Location=new Point(10,18);
    this.RadioButton3.FlatStyle=FlatStyle.System;
    this.RadioButton3.Text="Добавить праздники";
    this.RadioButton3.Checked=true;
    this.RadioButton3.Width=200;
    this.RadioButton4.Parent=this.groupBox3;
    this.RadioButton4.Location=new Point(220,18);
    this.RadioButton4.FlatStyle=FlatStyle.System;
    this.RadioButton4.Text="Удалить праздники";
    this.RadioButton4.Checked=false;
    this.RadioButton4.Width=200;

    this.b1.Parent=this;
    this.b1.Text="Delete";
    this.b1.Size=new Size(60,24);
    this.b1.FlatStyle=FlatStyle.System;
    this.b1.DialogResult=DialogResult.OK;

    this.b2.Parent=this;
    this.b2.Text="Cancel";
    this.b2.Size=new Size(60,24);
    this.b2.FlatStyle=FlatStyle.System;
    this.b2.DialogResult=DialogResult.Cancel;
    }
  public void NewLoad(object obj, System.EventArgs e)
    {
    // Buttons are centred along the bottom edge using the client size current at load.
    this.b1.Location=new Point(this.ClientSize.Width/2-65,this.ClientSize.Height-30);
    this.b2.Location=new Point(this.ClientSize.Width/2+5,this.ClientSize.Height-30);
    int vid=0;
    ZagrRab(vid);
    }
  /// <summary>
  /// Rebuilds ComboBox1 and list together from the files of one type, clearing both first so their
  /// indexes stay aligned.
  /// </summary>
  public void ZagrRab(int v)
    {
    this.ComboBox1.Items.Clear();
    this.list.Clear();
    string txtFilePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
	string filePath=Path.GetDirectoryName(txtFilePath);
	DirectoryInfo mydir = new DirectoryInfo(filePath+"\\"+this.LangS);
	string p=null;
	string pt=null;
	// v=1 selects *.rel files and the religious menu title; any other value selects *.gos files
	// and the state menu title.
	if (v==1)
	  {
	  p="*.rel";
	  pt=this.MenuReligName;
	  }
	else
	  {
	  p="*.gos";
	  pt=this.MenuGosName;
	  }
        try
          {
	  int l=0; 
	  // An exception here, such as a missing folder, or any unhandled exception from a later file,
	  // goes to the outer catch. It shows "Error!" and stops the scan with whatever was already
	  // listed.
	  foreach (FileInfo file in mydir.GetFiles(p))
	    {
	    string fileName=file.Name;
	    string[] pathElements=new string[]{filePath,"\\",this.LangS,"\\",fileName};
	    string nameFile=String.Concat(pathElements);
	    if (File.Exists(nameFile))
	      {
	      BinaryReader binReader=null;
	      try
	        {
	        // OpenOrCreate creates an empty file if a listed file has vanished; reading it then
	        // ends at the EndOfStreamException handler.
	        binReader=new BinaryReader(new FileStream(nameFile,System.IO.FileMode.OpenOrCreate));
	        }
	      catch
	        {
	        // Skips this file; the rest are still listed.
	        continue;
	        }
	      try
	        {
	        int j=0;
                // Both branches break on the first pass, so only the first string of each file,
                // its title, is read.
                while(true)
	          {
	          if (j==0)
		    {
		    string st=binReader.ReadString();
                    // A file whose title equals the menu title for this type is left out of the
                    // list.
                    if (st==pt) break;

                    this.ComboBox1.Items.Add(st);
                    this.list.Add(fileName);
		    break;
                    }
                  j++;
		  }
                }
              catch (System.IO.EndOfStreamException)
	        {}
              // Close sits after the catch, so files that end early are still closed.
              binReader.Close();
	      }
            l=l+1;	    
	    }
	  }
	catch
            {MessageBox.Show("Error!","",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);}
	mydir=null;
    // The first entry is preselected when any file was listed, so SelectedIndex is -1 only when
    // the list is empty.
    if (this.ComboBox1.Items.Count>0) this.ComboBox1.SelectedIndex=0;
    }
  /// <summary>
  /// Attached to both type buttons; it reloads the list for whichever one is now checked.
  /// </summary>
  public void Zagr(object obj, System.EventArgs e)
    {
    int vid=0;
    if (this.RadioButton1.Checked) vid=0;
    else vid=1;
    ZagrRab(vid);
    }
  }
