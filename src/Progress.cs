/*
 * Shows a fixed, centred dialog that reports progress through a 30-day span and closes with
 * DialogResult.OK. Each repaint copies progr into a bar whose maximum is 30 and updates the labels
 * for elapsed and remaining days.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public class Progress: Form
    {
    public string polput;
    public int progr=0;
    public ProgressBar pb=new ProgressBar();
    public Label l1=new Label();
    public Label l2=new Label();
    public Progress()
        {
        StartPosition=FormStartPosition.CenterScreen;
        FormBorderStyle=FormBorderStyle.FixedDialog;
        AutoScaleBaseSize=new System.Drawing.Size(5,13);
        ClientSize=new System.Drawing.Size(400,100);
        ControlBox=false; MaximizeBox=false; MinimizeBox=false;
        ShowInTaskbar=false; Text=" "; 
        Paint+=new PaintEventHandler(New);
 	 l1.Parent=this; l1.Location=new Point(20,20); l1.AutoSize=true; 
	 l2.Parent=this; l2.Location=new Point(200,20); l2.Size=new Size(180,20); l2.TextAlign=ContentAlignment.MiddleRight; 
 	 pb.Parent=this; pb.Location=new Point(20,40); pb.Size=new Size(ClientSize.Width-40,20); pb.Maximum=30; 
        Button OK=new Button(); 
        OK.Parent=this; OK.Text="OK";
        OK.Location=new Point(ClientSize.Width/2-30, ClientSize.Height-30);
        OK.Size=new Size(60,24); OK.FlatStyle=FlatStyle.System; OK.DialogResult=DialogResult.OK;
        }
    void New(Object sender, PaintEventArgs e)
       {
	// progr must lie between 0 and 30, the bar's range, or setting Value throws; for progr 12 the
	// labels read 12 days and 18 days.
	pb.Value=progr;
	l1.Text=progr.ToString()+" days";
	int p=30-progr;
	l2.Text=p.ToString()+" days";
	}
    }
