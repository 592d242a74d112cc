/*
 * Draws a fixed statistics dialog holding four horizontal bar charts, all painted in the Paint
 * handler from public fields. The charts show counts per phase (statfaz), per rating (statocen),
 * per month (statmes, labelled from MES) and per weekday (statnedel, labelled from DNI), each
 * under its caption string. The banner shows ttt followed by the sum of statfaz. Each chart scales
 * its bars against its largest count, right-aligns labels against a vertical axis and writes each
 * count just past the end of its bar.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
public class StatKontForm: Form
    {
    public string polput;
    public int obshkol=0;
    public string ttt;
    public string fs; public string f1; public string f2; public string f3; public string f4; public string f5; public string fos;
    public string fsm; public string fsn;
    public int[] statmes=new int[12];
    public int[] statfaz=new int[5];
    public int[] statocen=new int[5];
    public int[] statnedel=new int[7];
    public Color color1=Color.SteelBlue;
    public Color color2=Color.White;
    public Color color_z1=Color.LightCoral;
    public Color color_z2=Color.IndianRed;
    public Color color_z3=Color.DarkSeaGreen;
    public Color color_z4=Color.SeaGreen;
    public ArrayList MES=new ArrayList();
    public ArrayList DNI=new ArrayList();

    public StatKontForm()
        {
        StartPosition=FormStartPosition.CenterScreen;
        FormBorderStyle=FormBorderStyle.FixedDialog;
        AutoScaleBaseSize=new System.Drawing.Size(5,13);
        ClientSize=new System.Drawing.Size(590,470);
        ControlBox=false; MaximizeBox=false; MinimizeBox=false;
        ShowInTaskbar=false; Text=" ";
        Paint+=new PaintEventHandler(NewP);
        Button OK=new Button(); 
        OK.Parent=this; OK.Text="OK";
        OK.Location=new Point(ClientSize.Width/2-30, ClientSize.Height-30);
        OK.Size=new Size(60,24); OK.FlatStyle=FlatStyle.System; OK.DialogResult=DialogResult.OK;
        }
    void NewP(Object sender, PaintEventArgs e)
        {
        Graphics gr=e.Graphics; 

        SolidBrush brush=new SolidBrush(color1); 
        Pen pen=new Pen(Color.Black,1);
        Rectangle rt=new Rectangle(-1,-1,ClientSize.Width+1,20); gr.FillRectangle(brush, rt); gr.DrawRectangle(pen,rt);
        // The banner total is the sum of the five phase counts, so counts of 3, 5, 0, 2 and 1 give
        // 11.
        int n=0; for(int i=0; i<5; i++) {n=n+statfaz[i];}
        Font font=new Font("Tahoma",8);
        SolidBrush brush2=new SolidBrush(color2);
        string s=n.ToString(); string txt=ttt+" "+s;
        gr.DrawString(txt,font,brush2,10,5);

	// t switches between the two green fills row by row and is never reset between charts. The
	// rating chart therefore starts with color_z3, and because its five rows leave t at 1, the
	// month and weekday charts start with color_z4.
	int t=0;
        SolidBrush brush3=new SolidBrush(Color.White);
        SolidBrush brush3a=new SolidBrush(Color.LightGray);
        SolidBrush brush5=new SolidBrush(color_z3);
        SolidBrush brush5a=new SolidBrush(color_z4);
	 Pen pen4=new Pen(Color.Black,1);
        Rectangle rt4=new Rectangle(10,40,280,20);
        Rectangle rt4x=new Rectangle(10,40,280,120);
        SolidBrush brush4=new SolidBrush(color1);
        // Each panel is a white box with a color1 caption strip and a grey area right of the axis
        // that holds the bars; this first panel spans x 10 to 290 and y 40 to 160.
        gr.FillRectangle(brush3, rt4x); gr.FillRectangle(brush4, rt4); gr.DrawRectangle(pen,rt4x);
        gr.DrawString(fs,font,brush2,15,45);
	 Rectangle rtx=new Rectangle(150,60,140,100); gr.FillRectangle(brush3a, rtx); 
        Point p1x=new Point(10,60); Point p2x=new Point(290,60); Point p3x=new Point(150,60); Point p4x=new Point(150,160);
        Pen penn=new Pen(Color.Black,1); gr.DrawLine(penn,p1x,p2x); gr.DrawLine(penn,p3x,p4x); penn=null;

	ArrayList sta=new ArrayList();
        sta.Add(f1); sta.Add(f2); sta.Add(f3); sta.Add(f4); sta.Add(f5);
	int max=0; for(int i=0; i<5; i++) {if(statfaz[i]>max){max=statfaz[i];}}
	// Scaling makes the longest bar 100 pixels for any max. For example, max 200 gives mod 0.5 and
	// max 3 gives mod 33.3. With no data, mod stays 0 and no division by zero occurs.
	double mod=0; if(max>0) {mod=100.0/max;}// 100 пикселей
	ArrayList stc=new ArrayList();
        // Bars come in phase order 2, 1, 3, 4, 0 and pair by position with labels f1 to f5, so f1
        // labels statfaz[2] and f5 labels statfaz[0].
        stc.Add(statfaz[2]); stc.Add(statfaz[1]); stc.Add(statfaz[3]); stc.Add(statfaz[4]); stc.Add(statfaz[0]); 
	int i2=65; int i3=60;
       SolidBrush brush6=new SolidBrush(Color.White);
       Font font6=new Font("Tahoma",8);
       SolidBrush brush7=new SolidBrush(Color.Black);
	for(int i=0; i<5; i++)
		{
              // Each label is measured and drawn so it ends 5 pixels left of the axis at x 150;
              // rows step down 20 pixels, and text sits 5 pixels below the top of its bar.
              SizeF size=e.Graphics.MeasureString(sta[i].ToString(), font6); int s1=(int)size.Width+5; 
		gr.DrawString(sta[i].ToString(),font6,brush7,150-s1,i2);
		// The width truncates toward zero: with max 7, mod is about 14.29, so a count of 3 gives a
		// 42-pixel bar.
		int ws=(int)((int)stc[i]*mod);
              Rectangle rt6=new Rectangle(150,i3,ws,20);
		// Row colours follow the reordered phases: color_z2 first, color_z1 second, then color_z3
		// and color_z4, and white for the fifth row.
		if(i==1) {brush6=new SolidBrush(color_z1);}
		if(i==0) {brush6=new SolidBrush(color_z2);}
		if(i==2) {brush6=new SolidBrush(color_z3);}
		if(i==3) {brush6=new SolidBrush(color_z4);}
		if(i==4) {brush6=new SolidBrush(Color.White);}
              gr.FillRectangle(brush6, rt6); gr.DrawRectangle(pen,rt6);
		// The count is written 5 pixels past the end of the bar, which starts at x 150, hence
		// ws+155.
		gr.DrawString(stc[i].ToString(),font,brush7,ws+155,i3+5);
		i2=i2+20; i3=i3+20;
		}
		 brush7=null; font6=null; sta=null; stc=null; brush6=null;


       Pen pen1=new Pen(Color.Black,1);
        Rectangle rt1=new Rectangle(300,40,280,20);
        Rectangle rt1x=new Rectangle(300,40,280,120);
        SolidBrush brush1=new SolidBrush(color1);
        gr.FillRectangle(brush3, rt1x); gr.FillRectangle(brush1, rt1); gr.DrawRectangle(pen1,rt1x);
        gr.DrawString(fos,font,brush2,305,45);
	 rtx=new Rectangle(440,60,140,100); gr.FillRectangle(brush3a, rtx); 
        Point p1x5=new Point(300,60); Point p2x5=new Point(580,60); Point p3x5=new Point(440,60); Point p4x5=new Point(440,160);
        Pen pen7=new Pen(Color.Black,1); gr.DrawLine(pen7,p1x5,p2x5); gr.DrawLine(pen7,p3x5,p4x5); pen7=null;
	// The rating chart uses the same floating-point scaling; its row labels are the numbers 1 to
	// 5, while the values come from statocen[0] to statocen[4].
	int max1=0; for(int i=0; i<5; i++) {if(statocen[i]>max1){max1=statocen[i];}}
	double mod1=0; if(max1>0) {mod1=100.0/max1;}// 100 пикселей
       SolidBrush brush7a=new SolidBrush(Color.Black);
       SolidBrush brush7b=new SolidBrush(Color.White);
       Font font7=new Font("Tahoma",8);
	int i24=65; int i31=60;
        for(int i=0; i<5; i++)
		{
              int num=i+1; SizeF size=e.Graphics.MeasureString(num.ToString(), font7); int ss=(int)size.Width+5; 
		gr.DrawString(num.ToString(),font7,brush7a,440-ss,i24);
		int w1=(int)(statocen[i]*mod1);
              Rectangle rt7=new Rectangle(440,i31,w1,20);
		if(t==0) {gr.FillRectangle(brush5, rt7); t=1;}
		else {gr.FillRectangle(brush5a, rt7); t=0;}
              gr.DrawRectangle(pen,rt7);
		gr.DrawString(statocen[i].ToString(),font,brush7a,w1+445,i31+5);
		i24=i24+20; i31=i31+20;
		}
		 brush7a=null; font7=null;


       Pen pen2=new Pen(Color.Black,1);
        Rectangle rt2=new Rectangle(10,170,280,20);
        Rectangle rt2x=new Rectangle(10,170,280,260);
        SolidBrush brush2x=new SolidBrush(color1);
        gr.FillRectangle(brush3, rt2x); gr.FillRectangle(brush2x, rt2); gr.DrawRectangle(pen2,rt2x);
        gr.DrawString(fsm,font,brush2,15,175);
	 rtx=new Rectangle(150,190,140,240); gr.FillRectangle(brush3a, rtx); 
        Point p1x6=new Point(10,190); Point p2x6=new Point(290,190); Point p3x6=new Point(150,190); Point p4x6=new Point(150,430);
        Pen pen8=new Pen(Color.Black,1); gr.DrawLine(pen8,p1x6,p2x6); gr.DrawLine(pen8,p3x6,p4x6); pen8=null;
	int max2=0; for(int i=0; i<statmes.Length; i++) {if(statmes[i]>max2){max2=statmes[i];}}
	// Integer division truncates this scale: max2 30 gives mod2 3 and a longest bar of 90 pixels,
	// and any max2 above 100 gives 0, so every bar has zero width.
	int mod2=0; if(max2>0) {mod2=100/max2;}// 100 пикселей
       SolidBrush brush8=new SolidBrush(Color.Black);
       SolidBrush brush8a=new SolidBrush(Color.White);
	int i41=195; int i51=190;
        for(int i=0; i<12; i++)
		{
              // MES needs at least 12 entries and DNI at least 7, because rows index them
              // directly.
              SizeF size=e.Graphics.MeasureString(MES[i].ToString(), font); int s2=(int)size.Width+5; 
		gr.DrawString(MES[i].ToString(),font,brush8,150-s2,i41);
		int w2=statmes[i+1]*mod2;
              Rectangle rt8=new Rectangle(150,i51,w2,20);
		if(t==0) {gr.FillRectangle(brush5, rt8); t=1;}
		else {gr.FillRectangle(brush5a, rt8); t=0;}
              gr.DrawRectangle(pen,rt8);
		gr.DrawString(statmes[i+1].ToString(),font,brush8,w2+155,i51+5);
		i41=i41+20; i51=i51+20;
		}
		 brush8=null;


       Pen pen3=new Pen(Color.Black,1);
        // The weekday panel mirrors the month panel in the lower right, with its axis at x 440.
        Rectangle rt3=new Rectangle(300,170,280,20);
        Rectangle rt3x=new Rectangle(300,170,280,260);
        SolidBrush brush3x=new SolidBrush(color1);
        gr.FillRectangle(brush3, rt3x); gr.FillRectangle(brush3x, rt3); gr.DrawRectangle(pen3,rt3x);
        gr.DrawString(fsn,font,brush2,305,175);
	 rtx=new Rectangle(440,190,140,240); gr.FillRectangle(brush3a, rtx); 
        Point p1x7=new Point(300,190); Point p2x7=new Point(580,190); Point p3x7=new Point(440,190); Point p4x7=new Point(440,430);
        Pen pen9=new Pen(Color.Black,1); gr.DrawLine(pen9,p1x7,p2x7); gr.DrawLine(pen9,p3x7,p4x7); pen9=null;
	int max3=0; for(int i=0; i<7; i++) {if(statnedel[i]>max3){max3=statnedel[i];}}
	// Weekday scaling uses the same integer division, so max3 4 gives 25 pixels per count.
	int mod3=0; if(max3>0) {mod3=100/max3;}// 100 пикселей
       SolidBrush brush9=new SolidBrush(Color.Black);
       SolidBrush brush9a=new SolidBrush(Color.White);
	int i61=195; int i71=190;
        for(int i=0; i<7; i++)
		{
              SizeF size=e.Graphics.MeasureString(DNI[i].ToString(), font); int s4=(int)size.Width+5; 
		gr.DrawString(DNI[i].ToString(),font,brush9,440-s4,i61);
		// Row i draws statnedel[i] next to the label DNI[i], starting from the top at y 190.
		int w4=statnedel[i]*mod3;
              Rectangle rt9=new Rectangle(440,i71,w4,20);
		if(t==0) {gr.FillRectangle(brush5, rt9); t=1;}
		else {gr.FillRectangle(brush5a, rt9); t=0;}
              gr.DrawRectangle(pen,rt9);
		gr.DrawString(statnedel[i].ToString(),font,brush9,w4+445,i71+5);
		i61=i61+20; i71=i71+20;
		}
		 brush9=null;
	 brush2=null; brush3=null; brush3a=null; brush4=null; brush1=null; brush2x=null; 
	 brush5=null; brush5a=null; brush7=null; brush8=null;  pen2=null; pen3=null; pen4=null; pen=null; brush=null; font=null; gr=null;
	 }
    }
