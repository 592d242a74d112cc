/*
 * Builds a WinForms context menu that is rebuilt on every popup from public fields the caller
 * fills in. It holds an owner-drawn header row with a date and a zodiac name, up to four submenus
 * that each hold one owner-drawn text card, an optional owner-drawn card of date calculations, and
 * action items chosen by integer flags. Each card has a measure handler that word-wraps its text
 * into a private ArrayList and sizes the item, and a draw handler that paints a 32-pixel flag
 * image, a divider at y=38 and the wrapped lines, so each draw handler needs its measure handler
 * to have run first. ZodiakOp writes the shared zodiak field, and the header and the date card
 * read it right after calling it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

public class ConMenuKn : ContextMenu
	{
		/// <summary>
		/// den, mes and god give the header date. DItem shows them as month.day.year, or
		/// day.month.year when langShem is "rus", and passes den and mes to ZodiakOp.
		/// </summary>
		public int den;
		public int mes;
		public int god;
		/// <summary>
		/// Only a kras of 1 turns on the date card's longer layout with the projected date and
		/// percentage text; any other value skips that block, and M55 measures the card shorter.
		/// </summary>
		public int kras;
		/// <summary>
		/// D55 moves back sroknumden days for the projection and sroknumden-1 days to find the
		/// cycle start, and compares sroknumden with ovul2 to choose the percentage text.
		/// </summary>
		public int sroknumden;
		public int ovul2;
		/// <summary>
		/// D55 uses id and m as zero-based month and day in new DateTime(god, id+1, m+1), which
		/// throws if the result is not a valid calendar date.
		/// </summary>
		public int id;
		public int m;
		/// <summary>
		/// srok is the cycle length in days that D55 divides by, so it must not be zero. D55 adds
		/// srokand and srokend to the cycle start to bound the "+" window, which includes srokand
		/// and excludes srokend.
		/// </summary>
		public int srok;
		public int srokand;
		public int srokend;
		public string child;
		public string conception;

		/// <summary>
		/// Only the value 1 adds the date card submenu and the record and marker action items;
		/// statkont depends only on its own flag.
		/// </summary>
		public int men_num=-1;

		public string ProfPrazdnString;
		public PictureBox pb1 = new PictureBox();
		/// <summary>
		/// M11 fills this list and D11 reads it. GosMass, RelMass and MetMass pair with their
		/// handlers in the same way.
		/// </summary>
		private ArrayList ProfMass= new ArrayList();
		public string GosPrazdnString;
		public PictureBox pb2 = new PictureBox();
		private ArrayList GosMass = new ArrayList();
		public string ReligPrazdnString;	
		public PictureBox pb3 = new PictureBox();
		private ArrayList RelMass= new ArrayList();
		public string MetkaString;
		public string MetkaFaza;
		public string MetkaOcenka;
		public PictureBox pb4 = new PictureBox();
		private ArrayList MetMass= new ArrayList();
		public PictureBox pb5 = new PictureBox();

		/// <summary>
		/// The header row is kept for the menu's lifetime and added first again on each popup.
		/// </summary>
		private MenuItem m0= new MenuItem();
		/// <summary>
		/// These action items are created once and only added again on each popup; their Click
		/// handlers are wired by the caller.
		/// </summary>
		public MenuItem addzap=new MenuItem();
		public MenuItem redzap=new MenuItem();
		public MenuItem delzap=new MenuItem();
		public MenuItem addmet=new MenuItem();
		public MenuItem delmet=new MenuItem();
		public MenuItem statkont=new MenuItem();
		public EventHandler vismet;
		/// <summary>
		/// Each of these flags shows its item only when it equals 1.
		/// </summary>
		public int addzap_int=0;
		public int redzap_int=0;
		public int delzap_int=0;
		public int addmet_int=0;
		public int delmet_int=0;
		public int statkontint=0;

		/// <summary>
		/// c1 fills the header background and the square behind each flag image; c2 colours the
		/// header text.
		/// </summary>
		public Color c1 = Color.IndianRed; 
		public Color c2 = Color.Black;
			
		public string zodiak;
		/// <summary>
		/// zod needs at least 12 entries, because ZodiakOp indexes it from 0 to 11.
		/// </summary>
		public string[] zod;
		/// <summary>
		/// Caller-supplied text. ls, gosud, religi and kontakt are the submenu captions, and the
		/// other strings are headings drawn inside the cards.
		/// </summary>
		public string lang;
		public string ls;
		public string gosud;
		public string religi;
		public string kontakt;
		public string rojden;
		public string phase;
		public string ocenka;
		public string komment;
		public string zachvoz;
		public string zachnevoz;
		public string zacrog;
		public string verzach;
		public string rekdat;
		public string segrog;
		public string denfert;
		public string dennofert;
		/// <summary>
		/// fasic needs 5 entries, indexed by the marker phase codes "0" to "4" in D44.
		/// </summary>
		public string[] fasic;

		/// <summary>
		/// Only "rus" switches dates to day.month.year and lowers the row counts in M55; only "en"
		/// adds a spacer line after the headings in D55.
		/// </summary>
		public string langShem="en";

		/// <summary>
		/// Hooks the header's owner-draw handlers once; the rest of the menu is built in Ris each
		/// time the menu pops up.
		/// </summary>
		public ConMenuKn()
		{
			m0.OwnerDraw=true;
			m0.Enabled=true;
			m0.MeasureItem += new MeasureItemEventHandler(MItem);
			m0.DrawItem += new DrawItemEventHandler(DItem);

			this.Popup += new System.EventHandler(Ris);
		}

		/// <summary>
		/// Maps a day and month to an index into zod and stores that entry in zodiak. Each month
		/// splits at a fixed day: with mes=6, days 1 to 21 give zod[5] and days from 22 give
		/// zod[6], and late December wraps to zod[0]. A month outside 1-12 or a day outside 1-31
		/// matches no branch and leaves zodiak with its previous value.
		/// </summary>
		public void ZodiakOp(int den, int mes)
		{
			if (mes== 1)
			{   
				if (den>=1 & den <= 20)
				{
					zodiak=zod[0];
				}
				if (den >= 21 & den <= 31)
				{
					zodiak=zod[1];
				}
			}
			if (mes== 2)
			{
				if (den >= 1 & den <= 20)
				{
					zodiak=zod[1];
				}
				if (den >= 21 & den <= 31)
				{
					zodiak=zod[2];
				}
			}
			if (mes == 3)
			{
				if (den >= 1 & den <= 20)
				{
					zodiak=zod[2];
				}
				if (den >= 21 & den <= 31)
				{
					zodiak=zod[3];
				}
			}
			if (mes == 4)
			{
				if (den >= 1 & den <= 20)
				{
					zodiak=zod[3];
				}
				if (den >= 21 & den <= 31)
				{
					zodiak=zod[4];
				}
			}
			if (mes == 5)
			{
				if (den >= 1 & den <= 20)
				{
					zodiak=zod[4];
				}
				if (den >= 21 & den <= 31)
				{
					zodiak=zod[5];
				}
			}
			if (mes == 6)
			{
				if (den >= 1 & den <= 21)
				{
					zodiak=zod[5];
				}
				if (den >= 22 & den <= 31)
				{
					zodiak=zod[6];
				}
			}
			if (mes == 7)
			{
				if (den >= 1 & den <= 22)
				{
					zodiak=zod[6];
				}
				if (den >= 23 & den <= 31)
				{
					zodiak=zod[7];
				}
			}
			if (mes == 8)
			{
				if (den >= 1 & den <= 23)
				{
					zodiak=zod[7];
				}
				if (den >= 24 & den <= 31)
				{
					zodiak=zod[8];
				}
			}
			if (mes == 9)
			{
				if (den >= 1 & den <= 23)
				{
					zodiak=zod[8];
				}
				if (den >= 24 & den <= 31)
				{
					zodiak=zod[9];
				}
			}
			if (mes == 10)
			{
				if (den >= 1 & den <= 23)
				{
					zodiak=zod[9];
				}
				if (den >= 24 & den <= 31)
				{
					zodiak=zod[10];
				}
			}
			if (mes == 11)
			{
				if (den >= 1 & den <= 22)
				{
					zodiak=zod[10];
				}
				if (den >= 23 & den <= 31)
				{
					zodiak=zod[11];
				}
			}
			if (mes == 12)
			{
				if (den >= 1 & den <= 21)
				{
					zodiak=zod[11];
				}
				if (den >= 22 & den <= 31)
				{
					zodiak=zod[0];
				}
			}
		}

		/// <summary>
		/// Clears and rebuilds the items on every popup so they match the current fields. The order
		/// is: header, the text submenus whose strings are non-null, the date card, then the action
		/// groups.
		/// </summary>
		public void Ris(Object obj, EventArgs e)
		{
			this.MenuItems.Clear();
			this.MenuItems.Add(m0);
			if (ProfPrazdnString!=null)
			{
				// The child's Text is the string, but M11 and D11 work from ProfPrazdnString and
				// ProfMass rather than from the item.
				MenuItem m1 = new MenuItem(ls);
				MenuItem m11 = new MenuItem(ProfPrazdnString);

				m11.OwnerDraw=true;
				m11.MeasureItem += new MeasureItemEventHandler(M11);
				m11.DrawItem += new DrawItemEventHandler(D11);
		
				m1.MenuItems.Add(m11);
				this.MenuItems.Add(m1);
				m1=null;
				m11=null;
			}
			if (GosPrazdnString!=null)
			{
				MenuItem m2 = new MenuItem(gosud);
				MenuItem m22 = new MenuItem(GosPrazdnString);

				m22.OwnerDraw=true;
				m22.MeasureItem += new MeasureItemEventHandler(M22);
				m22.DrawItem += new DrawItemEventHandler(D22);
		
				m2.MenuItems.Add(m22);
				this.MenuItems.Add(m2);
				m2=null;
				m22=null;
			}
			if (ReligPrazdnString!=null)
			{
				MenuItem m3 = new MenuItem(religi);
				MenuItem m33  = new MenuItem(ReligPrazdnString);

				m33.OwnerDraw=true;
				m33.MeasureItem += new MeasureItemEventHandler(M33);
				m33.DrawItem += new DrawItemEventHandler(D33);
		
				m3.MenuItems.Add(m33);
				this.MenuItems.Add(m3);
				m3=null;
				m33=null;
			}
			if (MetkaString!=null)
			{
				MenuItem m4 = new MenuItem(kontakt);
				MenuItem m44  = new MenuItem(MetkaString);

				m44.OwnerDraw=true;
				m44.MeasureItem += new MeasureItemEventHandler(M44);
				m44.DrawItem += new DrawItemEventHandler(D44);
				// Clicking the marker card runs the caller's vismet handler. The card is a new
				// item on each popup, so one item never holds the handler twice.
				m44.Click += vismet;
		
				m4.MenuItems.Add(m44);
				this.MenuItems.Add(m4);
				m4=null;
				m44=null;
			}
			if(men_num==1)
			{
			MenuItem mr = new MenuItem(rojden);
			// The date card child has no text; everything it shows is painted by D55.
			MenuItem mr2  = new MenuItem();

			mr2.OwnerDraw=true;
			mr2.MeasureItem += new MeasureItemEventHandler(M55);
			mr2.DrawItem += new DrawItemEventHandler(D55);
		
			mr.MenuItems.Add(mr2);
			this.MenuItems.Add(mr);
			mr=null;
			mr2=null;
			}

			if(men_num==1)
			{
			// A separator goes in only when at least one item of the group that follows will be
			// shown.
			if (addzap_int==1 | redzap_int==1 | delzap_int==1)
			{
				this.MenuItems.Add("-");
			}
			if (addzap_int==1)
			{
				this.MenuItems.Add(addzap);
			}
			if (redzap_int==1)
			{
				this.MenuItems.Add(redzap);
			}
			if (delzap_int==1)
			{
				this.MenuItems.Add(delzap);
			}
			if (addmet_int==1 | delmet_int==1)
			{
				this.MenuItems.Add("-");
			}

			if (addmet_int==1)
			{
				this.MenuItems.Add(addmet);
			}
			if (delmet_int==1)
			{
				this.MenuItems.Add(delmet);
			}
			}
			// This test sits outside the men_num check, so statkont can appear even when the other
			// actions are hidden.
			if (statkontint==1)
			{
				this.MenuItems.Add("-");
				this.MenuItems.Add(statkont);
			}
		}
		/// <summary>
		/// Word-wraps ProfPrazdnString to 190 pixels in Tahoma 8 and stores the lines in ProfMass
		/// for D11. The item height is 40 pixels for the flag band plus one line height per stored
		/// line plus one spare line. With a line height of 13 and three lines, ItemHeight is
		/// 40+13*4=92.
		/// </summary>
		private void M11(object sender, MeasureItemEventArgs e)
		{
			
			Graphics g = e.Graphics;
			Font f = new Font("Tahoma", 8);
			SizeF s;
			// Only the height of this measurement is used, as the line height.
			s=g.MeasureString(f.Name, f);
			// Line breaks and tabs become spaces, and doubled spaces are collapsed once; longer
			// runs of spaces still leave empty words after Split, and these are appended as extra
			// spaces.
			string text1=ProfPrazdnString.Replace("\n", " ");
			string text2=text1.Replace("\r", " ");
			string text3=text2.Replace("\t", " ");
			string text4=text3.Replace("  ", " ");
			ProfMass.Clear();
			string[] words=null;
			words=text4.Split(' ');
			string sh_str=null;
			int count=0;
			for (int i=0; i<words.Length;i++)
			{
				string full_str=sh_str+" "+words[i];
				SizeF s2=g.MeasureString(full_str, f);
				int width=200-10;
				if (s2.Width>=width)
				{
					if (sh_str!=null)
						ProfMass.Add(sh_str.Trim());
					sh_str=null;
					count++;
					sh_str=words[i];
				}
				else
					sh_str=sh_str+" "+words[i];
				full_str=null;
			}
			// The last line is added untrimmed, and it is added even for empty text, so the list
			// always holds at least one entry.
			ProfMass.Add(sh_str);
			int itemHeight=ProfMass.Count+1;
			e.ItemHeight = 40+(int)s.Height*itemHeight;
			e.ItemWidth = 200;
			text1=null;
			text2=null;
			text3=null;
			text4=null;
			f=null;
			g=null;
			e=null;       
		}
		/// <summary>
		/// Paints the card laid out by M11: a c1-filled 32-pixel square under pb1.Image, which must
		/// be set, a divider at y=38, then the ProfMass lines one line height apart from y=40.
		/// </summary>
		private void D11(object sender, DrawItemEventArgs e)
		{
			
			Graphics g = e.Graphics;
			Font f = new Font("Tahoma", 8);
			SizeF s;
			s=g.MeasureString(f.Name, f); 

			Brush b = new SolidBrush(SystemColors.ControlText);
			Pen p = new Pen(SystemColors.ControlDark,1);

			Rectangle rectFlag = new Rectangle(2,2, 32, 32);
			SolidBrush sb = new SolidBrush(c1);
			g.FillRectangle(sb,rectFlag);
			g.DrawImage(pb1.Image, rectFlag);

			Point z1= new Point (0,38);
			Point z2= new Point (e.Bounds.Width,38);
			g.DrawLine(p, z1,z2);
			
			for (int i=0; i<ProfMass.Count;i++)
			{
				string s1=ProfMass[i].ToString();
				// Blank lines are skipped but keep their slot, so the lines after them do not move
				// up.
				if (s1.Trim()!="")
				{
					int step=i;
					int y=40+(int)s.Height*step;
					int x1=0+2;
					Rectangle rectLabel = new Rectangle(x1,y, e.Bounds.Width, e.Bounds.Height);
					g.DrawString(s1, f,b, rectLabel);
				}
				s1=null;
			}
			e.DrawFocusRectangle();
			b=null;
			sb=null;
			p=null;
			g=null;
			e=null;

		}

		/// <summary>
		/// Same wrap and sizing as M11, applied to GosPrazdnString and stored in GosMass for D22.
		/// </summary>
		private void M22(object sender, MeasureItemEventArgs e)
		{
			Graphics g = e.Graphics;
			Font f = new Font("Tahoma", 8);
			SizeF s;
			s=g.MeasureString(f.Name, f);
			string text1=GosPrazdnString.Replace("\n", " ");
			string text2=text1.Replace("\r", " ");
			string text3=text2.Replace("\t", " ");
			string text4=text3.Replace("  ", " ");
			GosMass.Clear();
			string[] words=null;
			words=text4.Split(' ');
			string sh_str=null;
			int count=0;
			for (int i=0; i<words.Length;i++)
			{
				string full_str=sh_str+" "+words[i];
				SizeF s2=g.MeasureString(full_str, f);
				int width=200-10;
				if (s2.Width>=width)
				{
					if (sh_str!=null)
						GosMass.Add(sh_str.Trim());
					sh_str=null;
					count++;
					sh_str=words[i];
				}
				else
					sh_str=sh_str+" "+words[i];
				full_str=null;
			}
			GosMass.Add(sh_str);
			int itemHeight=GosMass.Count+1;
			e.ItemHeight = 40+(int)s.Height*itemHeight;
			e.ItemWidth = 200;
			text1=null;
			text2=null;
			text3=null;
			text4=null;
			f=null;
			g=null;
			e=null;       
		}
		/// <summary>
		/// Same layout as D11, using GosMass and pb2.Image.
		/// </summary>
		private void D22(object sender, DrawItemEventArgs e)
		{
			
			Graphics g = e.Graphics;
			Font f = new Font("Tahoma", 8);
			SizeF s;
			s=g.MeasureString(f.Name, f); 

			Brush b = new SolidBrush(SystemColors.ControlText);
			Pen p = new Pen(SystemColors.ControlDark,1);

			Rectangle rectFlag = new Rectangle(2,2, 32, 32);
			SolidBrush sb = new SolidBrush(c1);
			g.FillRectangle(sb,rectFlag);
			g.DrawImage(pb2.Image, rectFlag);

			Point z1= new Point (0,38);
			Point z2= new Point (e.Bounds.Width,38);
			g.DrawLine(p, z1,z2);
			
			for (int i=0; i<GosMass.Count;i++)
			{
				string s1=GosMass[i].ToString();
				if (s1.Trim()!="")
				{
					int step=i;
					int y=40+(int)s.Height*step;
					int x1=0+2;
					Rectangle rectLabel = new Rectangle(x1,y, e.Bounds.Width, e.Bounds.Height);
					g.DrawString(s1, f,b, rectLabel);
				}
				s1=null;
			}
			e.DrawFocusRectangle();
			b=null;
			sb=null;
			p=null;
			g=null;
			e=null;

		}

		/// <summary>
		/// Same wrap and sizing as M11, applied to ReligPrazdnString and stored in RelMass for D33.
		/// </summary>
		private void M33(object sender, MeasureItemEventArgs e)
		{
			Graphics g = e.Graphics;
			Font f = new Font("Tahoma", 8);
			SizeF s;
			s=g.MeasureString(f.Name, f);
			string text1=ReligPrazdnString.Replace("\n", " ");
			string text2=text1.Replace("\r", " ");
			string text3=text2.Replace("\t", " ");
			string text4=text3.Replace("  ", " ");
			RelMass.Clear();
			string[] words=null;
			words=text4.Split(' ');
			string sh_str=null;
			int count=0;
			for (int i=0; i<words.Length;i++)
			{
				string full_str=sh_str+" "+words[i];
				SizeF s2=g.MeasureString(full_str, f);
				int width=200-10;
				if (s2.Width>=width)
				{
					if (sh_str!=null)
						RelMass.Add(sh_str.Trim());
					sh_str=null;
					count++;
					sh_str=words[i];
				}
				else
					sh_str=sh_str+" "+words[i];
				full_str=null;
			}
			RelMass.Add(sh_str);
			int itemHeight=RelMass.Count+1;
			e.ItemHeight = 40+(int)s.Height*itemHeight;
			e.ItemWidth = 200;
			text1=null;
			text2=null;
			text3=null;
			text4=null;
			f=null;
			g=null;
			e=null;       
		}
		/// <summary>
		/// Same layout as D11, using RelMass and pb3.Image.
		/// </summary>
		private void D33(object sender, DrawItemEventArgs e)
		{
			
			Graphics g = e.Graphics;
			Font f = new Font("Tahoma", 8);
			SizeF s;
			s=g.MeasureString(f.Name, f); 

			Brush b = new SolidBrush(SystemColors.ControlText);
			Pen p = new Pen(SystemColors.ControlDark,1);

			Rectangle rectFlag = new Rectangle(2,2, 32, 32);
			SolidBrush sb = new SolidBrush(c1);
			g.FillRectangle(sb,rectFlag);
			g.DrawImage(pb3.Image, rectFlag);

			Point z1= new Point (0,38);
			Point z2= new Point (e.Bounds.Width,38);
			g.DrawLine(p, z1,z2);
			
			for (int i=0; i<RelMass.Count;i++)
			{
				string s1=RelMass[i].ToString();
				if (s1.Trim()!="")
				{
					int step=i;
					int y=40+(int)s.Height*step;
					int x1=0+2;
					Rectangle rectLabel = new Rectangle(x1,y, e.Bounds.Width, e.Bounds.Height);
					g.DrawString(s1, f,b, rectLabel);
				}
				s1=null;
			}
			e.DrawFocusRectangle();
			b=null;
			sb=null;
			p=null;
			g=null;
			e=null;

		}

		/// <summary>
		/// Wraps MetkaString into MetMass as M11 does, but reserves Count+6 lines so the five
		/// heading and value rows that D44 draws above the text fit. With 2 wrapped lines and a
		/// line height of 13, the height is 40+13*8=144.
		/// </summary>
		private void M44(object sender, MeasureItemEventArgs e)
		{
			Graphics g = e.Graphics;
			Font f = new Font("Tahoma", 8);
			SizeF s;
			s=g.MeasureString(f.Name, f);
			string text1=MetkaString.Replace("\n", " ");
			string text2=text1.Replace("\r", " ");
			string text3=text2.Replace("\t", " ");
			string text4=text3.Replace("  ", " ");
			MetMass.Clear();
			string[] words=null;
			words=text4.Split(' ');
			string sh_str=null;
			int count=0;
			for (int i=0; i<words.Length;i++)
			{
				string full_str=sh_str+" "+words[i];
				SizeF s2=g.MeasureString(full_str, f);
				int width=200-10;
				if (s2.Width>=width)
				{
					if (sh_str!=null)
						MetMass.Add(sh_str.Trim());
					sh_str=null;
					count++;
					sh_str=words[i];
				}
				else
					sh_str=sh_str+" "+words[i];
				full_str=null;
			}
			MetMass.Add(sh_str);
			int itemHeight=MetMass.Count+6;
			e.ItemHeight = 40+(int)s.Height*itemHeight;
			e.ItemWidth = 200;
			text1=null;
			text2=null;
			text3=null;
			text4=null;
			f=null;
			g=null;
			e=null;          
		}
		/// <summary>
		/// Draws the marker card. Rows 0 to 4 below the divider hold the phase heading, the phase
		/// name, the rating heading, the rating number and the comment heading, and the MetMass
		/// lines start at row 5, matching the rows M44 reserved.
		/// </summary>
		private void D44(object sender, DrawItemEventArgs e)
		{
			
			Graphics g = e.Graphics;
			Font f = new Font("Tahoma", 8);
			Font f2 = new Font("Tahoma", 8,FontStyle.Bold);
			SizeF s;
			s=g.MeasureString(f.Name, f); 

			Brush b = new SolidBrush(SystemColors.ControlText);
			Brush b2 = new SolidBrush(Color.Tomato);
			Pen p = new Pen(SystemColors.ControlDark,1);

			Rectangle rectFlag = new Rectangle(2,2, 32, 32);
			SolidBrush sb = new SolidBrush(c1);
			g.FillRectangle(sb,rectFlag);
			g.DrawImage(pb4.Image, rectFlag);

			Point z1= new Point (0,38);
			Point z2= new Point (e.Bounds.Width,38);
			g.DrawLine(p, z1,z2);
			Rectangle hearLabel = new Rectangle(2,40, e.Bounds.Width, e.Bounds.Height);
			string hear=phase;
			
			g.DrawString(hear, f2,b2, hearLabel);

			hear=null;
			string phase_string=null;
			// MetkaFaza must be non-null. The trimmed codes "0" to "4" pick a fasic entry, and any
			// other code leaves phase_string null.
			if (MetkaFaza.Trim()=="0") {phase_string=fasic[0];}
			if (MetkaFaza.Trim()=="1") {phase_string=fasic[1];}
			if (MetkaFaza.Trim()=="2") {phase_string=fasic[2];}
			if (MetkaFaza.Trim()=="3") {phase_string=fasic[3];}
			if (MetkaFaza.Trim()=="4") {phase_string=fasic[4];}
			int gg=40+(int)s.Height;
			Rectangle phaseLabel = new Rectangle(7,gg, e.Bounds.Width, e.Bounds.Height);

			g.DrawString(phase_string, f,b, phaseLabel);

			hear=null;
			phase_string=null;
			

			hear=ocenka;
			Rectangle ocenkaLabel = new Rectangle(2,40+(int)s.Height*2, e.Bounds.Width, e.Bounds.Height);

			g.DrawString(hear, f2,b2, ocenkaLabel);
			// The rating is stored zero-based and shown one-based, so "0" is drawn as 1; int.Parse
			// throws on a value that is not an integer.
			int intNum=int.Parse(MetkaOcenka.Trim())+1;
			Rectangle ocenkaLabel2 = new Rectangle(7,40+(int)s.Height*3, e.Bounds.Width, e.Bounds.Height);

			g.DrawString(intNum.ToString(), f,b, ocenkaLabel2);

			hear=null;

			hear=komment;
			Rectangle kommentLabel = new Rectangle(2,40+(int)s.Height*4, e.Bounds.Width, e.Bounds.Height);
			g.DrawString(hear, f2,b2, kommentLabel);
			hear=null;
			
			for (int i=0; i<MetMass.Count;i++)
			{
				string s1=MetMass[i].ToString();
				if (s1.Trim()!="")
				{
					int step=i;
					int y=40+(int)s.Height*step+(int)s.Height*5;
					int x1=0+2;
					Rectangle rectLabel = new Rectangle(x1,y, e.Bounds.Width, e.Bounds.Height);
					g.DrawString(s1, f,b, rectLabel);
				}
				s1=null;
			}

			e.DrawFocusRectangle();
			b=null;
			b2=null;
			sb=null;
			p=null;
			g=null;
			e=null;

		}
		/// <summary>
		/// Sizes the date card in rows to match D55: one more row than D55 uses. With kras 1 that
		/// is 11 rows, or 9 for "rus"; otherwise it is 7 rows, or 6 for "rus". The "rus" counts are
		/// lower because D55 adds the spacer line after each heading only for "en".
		/// </summary>
		private void M55(object sender, MeasureItemEventArgs e)
		{
			
			Graphics g = e.Graphics;
			Font f = new Font("Tahoma", 8);
			SizeF s;
			s=g.MeasureString(f.Name, f);
			int itemHeight=11;
			if (langShem=="rus")	{itemHeight=9;}
			if (kras!=1)
			{
				itemHeight=7;     
				if (langShem=="rus")	{itemHeight=6;}
	   
			}
			e.ItemHeight = 40+(int)s.Height*itemHeight;//Высота
			e.ItemWidth = 200; //Ширина
			f=null;
			g=null;
			e=null;          
		}
		/// <summary>
		/// Draws the date card for the date built from god, id+1 and m+1. It shows a heading chosen
		/// by kras. When kras is 1, it adds a projected date with its zodiac name and a percentage
		/// text. It always shows the date nine months earlier with a fertile or not-fertile label
		/// and, when that label is not fertile, a suggested date.
		/// </summary>
		private void D55(object sender, DrawItemEventArgs e)
		{
			
			Graphics g = e.Graphics;
			Font f = new Font("Tahoma", 8);
			Font f2 = new Font("Tahoma", 8,FontStyle.Bold);
			SizeF s;
			s=g.MeasureString(f.Name, f); 

			Brush b = new SolidBrush(SystemColors.ControlText);
			Brush b2 = new SolidBrush(Color.Tomato);
			Pen p = new Pen(SystemColors.ControlDark,1);

			Rectangle rectFlag = new Rectangle(2,2, 32, 32);
			SolidBrush sb = new SolidBrush(c1);
			g.FillRectangle(sb,rectFlag);
			g.DrawImage(pb5.Image, rectFlag);

			string fin;
			fin="";
			Brush b3 = new SolidBrush(Color.Tomato);
			// A kras of 1 picks zachvoz in green for the heading; otherwise zachnevoz is drawn in
			// tomato.
			if (kras==1)
			{
				fin=zachvoz; 
				b3 = new SolidBrush(Color.Green);
			}
			else
			{
				fin=zachnevoz;
			}
			int hear_x=46;
			int hear_y=12;

				Rectangle hearLabel = new Rectangle(hear_x,hear_y, e.Bounds.Width, e.Bounds.Height);
				
				g.DrawString(fin, f2,b3, hearLabel);
			
			Point z1= new Point (0,38);
			Point z2= new Point (e.Bounds.Width,38);
			g.DrawLine(p, z1,z2);
			int x=40;

			if (kras==1)
			{
				// Projection: go back sroknumden days, forward ovul2 days, then forward nine
				// months. With sroknumden 10 and ovul2 14, this lands nine months after the day 4
				// days past the card date.
				DateTime last_men=new DateTime(god,id+1,m+1);
				int last_m=sroknumden-(sroknumden*2);

				DateTime last_men2=last_men.AddDays(last_m);
				DateTime last_men3=last_men2.AddDays(ovul2);
				DateTime last_men4=last_men3.AddMonths(9);
				
				string day_str=last_men4.Month.ToString()+"."+last_men4.Day.ToString()+"."+last_men4.Year.ToString();
				if (langShem=="rus")	
				{
					day_str=last_men4.Day.ToString()+"."+last_men4.Month.ToString()+"."+last_men4.Year.ToString();
				}

				Rectangle hearLabel2 = new Rectangle(2,x, e.Bounds.Width, e.Bounds.Height);
				string hearLabel2_str=zacrog;
				g.DrawString(hearLabel2_str, f2,b2, hearLabel2);
				if (langShem=="en")
				{
					x+=(int)s.Height; 
				}

				// ZodiakOp takes the day first, then the month, and overwrites the shared zodiak
				// field.
				ZodiakOp(last_men4.Day,last_men4.Month);
				string s_st=day_str+"  ("+zodiak+")";

				string sroknum_str=null;
			
				string sroknum_str2=fin;
				string sroknum_str3="%";
				// The chain covers every integer, because none lies strictly between ovul2-1 and
				// ovul2. With sroknumden 10 and ovul2 14, the ovul2-6 and ovul2-5 tests fail and
				// ovul2-4 matches, giving "~14".
				if (sroknumden<=ovul2-6)
				{
					sroknum_str="~1-2";
				}
				else if (sroknumden<=ovul2-5)
				{
					sroknum_str="~10";
				}
				else if (sroknumden<=ovul2-4)
				{
					sroknum_str="~14";
				}
				else if (sroknumden<=ovul2-3)
				{
					sroknum_str="~16";
				}
				else if (sroknumden<=ovul2-2)
				{
					sroknum_str="~27";
				}
				else if (sroknumden<=ovul2-1)
				{
					sroknum_str="~31";
				}
				else if (sroknumden==ovul2)
				{
					sroknum_str="~33";
				}
				else if (sroknumden==ovul2+1)
				{
					sroknum_str="~33";
				}
				else if (sroknumden==ovul2+2)
				{
					sroknum_str="~5-10";
				}
				else if (sroknumden>ovul2+2)
				{
					sroknum_str="~1-5";
				}
				// fin is reused as the prefix of the percentage text, followed by the chosen range
				// and "%".
				string d_str=(sroknum_str2+sroknum_str+sroknum_str3);
				string all_str=(s_st+"\n"+d_str);
				Rectangle hear2Label = new Rectangle(7,x+(int)s.Height, e.Bounds.Width, e.Bounds.Height);
				g.DrawString(all_str, f,b, hear2Label);

				x+=(int)s.Height*3;
				day_str=null;
				hearLabel2_str=null;
				all_str=null;
				d_str=null;
				sroknum_str2=null;
				sroknum_str3=null;
			}

			// This part always runs. god_for is nine months before the card date, and srok_vynash
			// counts the days between them; Int32.Parse on TotalDays works because both dates fall
			// at midnight, so the span is a whole number.
			DateTime all_date=new DateTime(god, id+1, m+1);
			DateTime god_for=all_date.AddMonths(-9);
			god_for.ToShortDateString();

			TimeSpan tssrok = all_date-god_for;
			int srok_vynash=Int32.Parse(tssrok.TotalDays.ToString());

			// all_date_ja is the card date moved back sroknumden-1 days, so with sroknumden 1 it
			// is the card date itself.
			int last_ja_day=sroknumden-(sroknumden*2)+1;
			int last_ja=Int32.Parse(last_ja_day.ToString());
			
			DateTime all_date_ja=all_date.AddDays(last_ja);

			DateTime all_date_ja_jr=all_date_ja.AddMonths(-9);

			TimeSpan tszach = all_date_ja-all_date_ja_jr;
			int zach_num=Int32.Parse(tszach.TotalDays.ToString());

			// Steps back from all_date_ja by whole srok-day cycles; a6 is the largest multiple of
			// srok not above zach_num. With srok 28 and zach_num 274, a5 is 10 and al is 252 days
			// before all_date_ja.
			int a5=zach_num/srok+1;
			int a6=srok*(a5-1);
			int a7=a6-(a6*2);
			
			
			DateTime al=all_date_ja.AddDays(a7);
			
			TimeSpan ts = all_date-al;
			int num = Int32.Parse(ts.TotalDays.ToString());
			// If al is still later than god_for, one more cycle back is taken. Continuing the
			// example with sroknumden 5, num is 256; if srok_vynash is 274, al moves to 280 days
			// before all_date_ja.
			if (num<srok_vynash)
			{
				a5=zach_num/srok+1+1;
				a6=srok*(a5-1);
				a7=a6-(a6*2);
				al=all_date_ja.AddDays(a7);
			}

			// num2 and num3 count the days from al+srokand and from al+srokend to the card date.
			DateTime al2=al.AddDays(srokand);
			
			TimeSpan ts2 = all_date-al2;
			int num2 = Int32.Parse(ts2.TotalDays.ToString());
			
			DateTime al3=al.AddDays(srokend);
			TimeSpan ts3 = all_date-al3;
			int num3 = Int32.Parse(ts3.TotalDays.ToString());
			
			string fertstr="-";
			// Together these tests mean god_for is on or after al+srokand and before al+srokend,
			// which gives "+".
			if(srok_vynash<=num2 & srok_vynash > num3)
			{
				fertstr="+";
			}

			// The suggested date is al plus ovul2-1 days, prefixed by rekdat, and it is drawn only
			// when the result is "-".
			int min2=ovul2-1;
			DateTime last_men9=al.AddDays(min2);
			string day_str9=rekdat+(last_men9.Month).ToString()+"."+(last_men9.Day).ToString()+"."+(last_men9.Year).ToString();
			if (langShem=="rus")
			{
				day_str9=rekdat+(last_men9.Day).ToString()+"."+(last_men9.Month).ToString()+"."+(last_men9.Year).ToString();
			}

			// Formats god_for, rebuilt from the same fields, in the language's date order.
			string day_str11=(new DateTime(god, id+1, m+1).AddMonths(-9)).Month.ToString()+"."+(new DateTime(god, id+1, m+1).AddMonths(-9)).Day.ToString()+"."+(new DateTime(god, id+1, m+1).AddMonths(-9)).Year.ToString();
			if (langShem=="rus")
			{
				day_str11=(new DateTime(god, id+1, m+1).AddMonths(-9)).Day.ToString()+"."+(new DateTime(god, id+1, m+1).AddMonths(-9)).Month.ToString()+"."+(new DateTime(god, id+1, m+1).AddMonths(-9)).Year.ToString();
			}
			string hearLabel3_str=segrog;
			// When kras is not 1, x is still 40 here, so this heading takes the first row under
			// the divider.
			Rectangle hearLabel3 = new Rectangle(2,x, e.Bounds.Width, e.Bounds.Height);
				
			g.DrawString(hearLabel3_str, f2,b2, hearLabel3);
			if (langShem=="en")
			{
				x+=(int)s.Height; 
			}
			x+=(int)s.Height;

			string sx=day_str11;
			string sx2=null;
			SolidBrush b4 = new SolidBrush(Color.Green);
			if (fertstr=="+")
			{
				sx2=denfert;
			}
			else 
			{
				sx2=dennofert;
				b4.Color=Color.Red;
			}
			Rectangle rectFlag2 = new Rectangle(7,x, e.Bounds.Width, e.Bounds.Height);
					g.DrawString(sx, f,b, rectFlag2);
			x+=(int)s.Height;
			Rectangle rectFlag3 = new Rectangle(10,x, e.Bounds.Width, e.Bounds.Height);
			// denfert is drawn in green for "+", and dennofert in red otherwise.
			g.DrawString(sx2, f,b4, rectFlag3);


			// Moving two rows down leaves one blank row before the suggested date.
			x+=(int)s.Height*2;
			if (fertstr=="-")
			{
				Brush b_d = new SolidBrush(Color.Blue);
				Rectangle rectFlag_d = new Rectangle(10,x, e.Bounds.Width, e.Bounds.Height);
				g.DrawString(day_str9, f,b_d, rectFlag_d);

				b_d=null;
			}

			day_str9=null;
			day_str11=null;
			fertstr=null;
			hearLabel3_str=null;
			sx=null;
			sx2=null;


			string _day_str11=day_str11;
			Rectangle rectFlag4 = new Rectangle(7,40+(int)s.Height, e.Bounds.Width, e.Bounds.Height);
			g.DrawString(_day_str11, f,b, rectFlag4);
	
			_day_str11=null;

			e.DrawFocusRectangle();
			b=null;
			b2=null;
			sb=null;
			p=null;
			b4=null;
			g=null;
			e=null;

		}



		/// <summary>
		/// Sizes the header row to one Tahoma 10 line, the font DItem draws the date with, and 200
		/// pixels wide.
		/// </summary>
		private void MItem(object sender, MeasureItemEventArgs   e)
		{
			Graphics g = e.Graphics;
			Font f = new Font("Tahoma", 10);
			SizeF s=g.MeasureString(f.Name, f);
			e.ItemHeight = (int)s.Height;
			e.ItemWidth = 200;
			
			f=null;
			g=null;
			e=null;          
		}
		/// <summary>
		/// Fills the header with c1 and draws the date in c2. The zodiac name follows in Tahoma 8,
		/// placed 10 pixels after the measured width of the date.
		/// </summary>
		private void DItem(object sender, DrawItemEventArgs e)
		{
			Graphics g = e.Graphics;

			SolidBrush sb= new SolidBrush(c1);

			e.Graphics.FillRectangle(sb , e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
			sb=null;
			Brush b = new SolidBrush(c2);
			Font f = new Font("Tahoma", 10);
			// ZodiakOp must run before zodiak is read, since the field may still hold the value
			// D55 set for its projected date.
			ZodiakOp(den, mes);
			string s=zodiak;
			string date="";
			date=mes+"."+den+"."+god;
			if (langShem=="rus")
			{
				date=den+"."+mes+"."+god;
			}

			Rectangle rect = new Rectangle(0,0, e.Bounds.Width, e.Bounds.Height);
			g.DrawString(date, f, b, rect);

			Font f2 = new Font("Tahoma", 8);
			
			SizeF sizeZodiac=e.Graphics.MeasureString(date,f);
			int x=(int)sizeZodiac.Width+10;

			Rectangle rect2 = new Rectangle(x,2, e.Bounds.Width, e.Bounds.Height);
			g.DrawString(s, f2, b, rect2);

			e.DrawFocusRectangle();

			b=null;
			f=null;
			f2=null;
			g=null;
			date=null;
			s=null;

			e=null;
		}
	}
