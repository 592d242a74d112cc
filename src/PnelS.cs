/*
 * Paints one 19 by 19 calendar day cell entirely from public fields that the caller sets before
 * the control repaints. The paint handler draws in layers: a background chosen from otd and kras,
 * then a top stripe for PolKnop, the holiday corner triangles, the moon dot, the metki triangle,
 * the dat text and finally the seg frame. Each later layer draws over the earlier ones. All
 * coordinates are fixed pixel values that assume the 19 by 19 size set in the constructor.
 */
using System.Windows.Forms;
using System.Drawing;

/// <summary>
/// Every shape below uses hardcoded coordinates for a 19 pixel square, so changing the size in the
/// constructor also means changing those points.
/// </summary>
public class PnelS : System.Windows.Forms.PictureBox
{
	//Цвета подсветки
	public System.Drawing.Color color_z1 = System.Drawing.Color.LightCoral;
	/// <summary>
	/// color_z1 to color_z4 are the backgrounds for kras values 1 to 4 in that order.
	/// </summary>
	public System.Drawing.Color color_z2 = System.Drawing.Color.IndianRed;
	public System.Drawing.Color color_z3 = System.Drawing.Color.DarkSeaGreen;
	public System.Drawing.Color color_z4 = System.Drawing.Color.SeaGreen;
	/// <summary>
	/// color_z5 fills the cell when otd is -1 or 1. color_z6, color_z7 and color_z8 fill the
	/// professional, religious and state holiday triangles.
	/// </summary>
	public System.Drawing.Color color_z5 = System.Drawing.Color.MistyRose;
	public System.Drawing.Color color_z6 = System.Drawing.Color.MistyRose;
	public System.Drawing.Color color_z7 = System.Drawing.Color.SkyBlue;
	public System.Drawing.Color color_z8 = System.Drawing.Color.Cornsilk;
	/// <summary>
	/// color_moon fills the dot drawn when moon is above zero. color_girl and color_boy fill the
	/// top stripe for PolKnop 2 and 1.
	/// </summary>
	public System.Drawing.Color color_moon = System.Drawing.Color.Gold;
	public System.Drawing.Color color_girl = System.Drawing.Color.Pink;
	public System.Drawing.Color color_boy = System.Drawing.Color.CornflowerBlue;

	/// <summary>
	/// color_met1 to color_met5 are picked by metki values 0 to 4.
	/// </summary>
	public System.Drawing.Color color_met1 = System.Drawing.Color.White;
	public System.Drawing.Color color_met2 = System.Drawing.Color.Tomato;
	public System.Drawing.Color color_met3 = System.Drawing.Color.Yellow;
	public System.Drawing.Color color_met4 = System.Drawing.Color.PaleGreen;
	public System.Drawing.Color color_met5 = System.Drawing.Color.LimeGreen;

	//Подсветка меток
	public int metki = -1;

	//Считываемые параметры
	public string dat;
	/// <summary>
	/// Only -1 and 1 change the background, and both give color_z5. Any other value leaves it white
	/// unless kras overrides it.
	/// </summary>
	public int otd;
	public int moon;
	public int den;
	public int mes;
	/// <summary>
	/// A value of 1 draws the one pixel frame around the cell after everything else.
	/// </summary>
	public int seg;
	public string ProfPrazdnString;
	public string GosPrazdnString;
	public string ReligPrazdnString;
    //Наличие праздника

    public int kras; 
	/// <summary>
	/// For the three vidpraz flags, only the value 1 draws a triangle; any other value draws
	/// nothing.
	/// </summary>
	public int vidpraz1;//Малый треугольник справа внизу для религиозных праздников
	public int vidpraz2;//Треугольник справа внизу для профессиональных праздников
	public int vidpraz3;//Треугольник слева вверху для государственных праздников и субъекта 
	/// <summary>
	/// Values other than 1 and 2 draw no stripe.
	/// </summary>
	public int PolKnop;// пол именинника 1-мужской, 2-женский

	//Создание панели
	public PnelS()
	{
		//Размер панели формирования вида календаря
		this.Size = new System.Drawing.Size(19, 19);
		// The whole cell is drawn by NewLoad on each paint, so a changed field shows only after
		// the control is invalidated.
		this.Paint += new System.Windows.Forms.PaintEventHandler(this.NewLoad);
		// With UserPaint and AllPaintingInWmPaint the control skips the separate background erase,
		// and DoubleBuffer draws into a buffer first, so repainting does not flicker.
		this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
		this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
		this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);

	}

	//Заполнение формы
	//Наполнение содержимого
	public void NewLoad(object sender, System.Windows.Forms.PaintEventArgs e)
	{
		System.Drawing.Graphics formGraphics = e.Graphics;

		//Подсвечивает выделенную ячейку
		if (kras == -1)
		{
			// A kras of -1 is written back as 0, so it gives no highlight both now and on later
			// paints.
			kras = 0;
		}

		// The fill starts white, otd may replace it, and kras 1 to 4 replaces both. For example,
		// otd = 1 with kras = 2 paints color_z2.
		System.Drawing.SolidBrush
				myBrush = new System.Drawing.SolidBrush(System.Drawing.Color.White);//заливка выделенные дни недели в календаре
		System.Drawing.Pen myPen = new System.Drawing.Pen(System.Drawing.Color.Black, 1);//стиль линии
		//выбрать день
		//Перекрывает выходные дни
		if (otd == -1)
		{
			myBrush = new System.Drawing.SolidBrush(color_z5);

		}
		else if (otd == 1)
		{
			myBrush = new System.Drawing.SolidBrush(color_z5);
		}
		//Подсвечивает выделенную ячейку
		if (kras != 0)
		{
			//Подсветка выделенной ячейки
			if (kras == 1)
			{
				myBrush = new System.Drawing.SolidBrush(color_z1);
			}
			else if (kras == 2)
			{
				myBrush = new System.Drawing.SolidBrush(color_z2);

			}
			else if (kras == 3)
			{
				myBrush = new System.Drawing.SolidBrush(color_z3);
			}
			else if (kras == 4)
			{
				myBrush = new System.Drawing.SolidBrush(color_z4);
			}
		}
		//Рабочий прямоугольник панели
		System.Drawing.Rectangle myRect18 = new System.Drawing.Rectangle(0, 0, 19, 19);
		//Окраска рабочего прямоугольника
		formGraphics.FillRectangle(myBrush, myRect18);
		myBrush = null;

		//пол именинника 1-мужской, 2-женский
        if (PolKnop == 1)
        {

            // The stripe runs from (-1,-1) to (19,4), past the visible pixels 0 to 18 on the left,
            // top and right. Only its lower outline at y = 4 shows, as a line under a filled band.
            System.Drawing.Pen myPen5 = new System.Drawing.Pen(System.Drawing.Color.Black, 1);

            System.Drawing.SolidBrush  myBrush5 = new System.Drawing.SolidBrush(color_boy);

            //точки прямоугольника
            System.Drawing.Point point51 = new System.Drawing.Point(-1, -1);

            System.Drawing.Point point52 = new System.Drawing.Point(19, -1);

            System.Drawing.Point point53 = new System.Drawing.Point(19, 4);

            System.Drawing.Point point54 = new System.Drawing.Point(-1, 4);

            System.Drawing.Point[] curvePoints5 = { point51, point52, point53, point54 };

            formGraphics.FillPolygon(myBrush5, curvePoints5);

            formGraphics.DrawPolygon(myPen5, curvePoints5);

            myBrush5 = null;
            myPen5 = null;

        }
        else if (PolKnop == 2)
        {

            // This is the same band as the male case; only the fill colour differs.
            System.Drawing.Pen myPen4 = new System.Drawing.Pen(System.Drawing.Color.Black, 1);

            System.Drawing.SolidBrush myBrush4 =new System.Drawing.SolidBrush(color_girl);

            //точки прямоугольника
            System.Drawing.Point point41 = new System.Drawing.Point(-1, -1);

            System.Drawing.Point point42 = new System.Drawing.Point(19, -1);

            System.Drawing.Point point43 = new System.Drawing.Point(19, 4);

            System.Drawing.Point point44 = new System.Drawing.Point(-1, 4);

            System.Drawing.Point[] curvePoints4 = { point41, point42, point43, point44 };

            formGraphics.FillPolygon(myBrush4, curvePoints4);

            formGraphics.DrawPolygon(myPen4, curvePoints4);

            myBrush4 = null;
            myPen4 = null;

        }
		//Подсвечивает область. Если есть праздник (религиозный, профессиональный
		//или государственный).

		//Выводить в календарь метки
		if (vidpraz3 == 1)
		{
			//Метка государственных праздников - треугольник слева вверху

			System.Drawing.SolidBrush
					myBrush1 = new System.Drawing.SolidBrush(color_z8);//заливка 

			// The corner sits at (-1,-1), outside the cell, so the outline shows only along the
			// diagonal from (10,0) to (0,10).
			System.Drawing.Point point11 = new System.Drawing.Point(-1, -1);//точки треугольника

			System.Drawing.Point point12 = new System.Drawing.Point(10, -1);//точки треугольника

			System.Drawing.Point point13 = new System.Drawing.Point(-1, 10);//точки треугольника

			System.Drawing.Point[] curvePoints1 = { point11, point12, point13 };

			formGraphics.FillPolygon(myBrush1, curvePoints1);

			formGraphics.DrawPolygon(myPen, curvePoints1);

			myBrush1 = null;

		}
		//Метка профессиональных праздников - треугольник справа внизу
		if (vidpraz2 == 1)
		{
			// This triangle covers the whole lower right half, from (19,0) to (0,19). It is drawn
			// before the religious mark so that the smaller triangle stays visible on top of it.
			System.Drawing.SolidBrush myBrush2 = new System.Drawing.SolidBrush(color_z6);

			System.Drawing.Point point21 = new System.Drawing.Point(19, 0);//точки треугольника

			System.Drawing.Point point22 = new System.Drawing.Point(19, 19);//точки треугольника

			System.Drawing.Point point23 = new System.Drawing.Point(0, 19);//точки треугольника

			System.Drawing.Point[] curvePoints2 = { point21, point22, point23 };

			formGraphics.FillPolygon(myBrush2, curvePoints2);

			formGraphics.DrawPolygon(myPen, curvePoints2);

			myBrush2 = null;
		}
		//Метка религиозных праздников - малый треугольник справа внизу
		if (vidpraz1 == 1)
		{
			System.Drawing.SolidBrush myBrush3 =
						new System.Drawing.SolidBrush(color_z7);

			// The smaller triangle, from (19,8) to (8,19), is drawn last of the three, so it sits
			// over the corner of the professional triangle when both flags are set.
			System.Drawing.Point point31 = new System.Drawing.Point(19, 8);//точки треугольника

			System.Drawing.Point point32 = new System.Drawing.Point(19, 19);//точки треугольника

			System.Drawing.Point point33 = new System.Drawing.Point(8, 19);//точки треугольника

			System.Drawing.Point[] curvePoints3 = { point31, point32, point33 };

			formGraphics.FillPolygon(myBrush3, curvePoints3);

			formGraphics.DrawPolygon(myPen, curvePoints3);

			myBrush3 = null;

		}
		// myPen is shared by all three holiday triangles, so it is released only after the last of
		// them.
		myPen = null;

		//При наличии отображать метку для месяца
		if (moon > 0)
		{
			System.Drawing.Pen myPen6 = new System.Drawing.Pen(System.Drawing.Color.Black, 1);
			System.Drawing.SolidBrush myBrush6 = new System.Drawing.SolidBrush(color_moon);
			// The 4 by 4 dot in the top right corner, at x 13 to 17, stays clear of the date text
			// that starts at (3,3).
			System.Drawing.Rectangle myRect = new System.Drawing.Rectangle(13, 1, 4, 4);
			formGraphics.FillEllipse(myBrush6, myRect);
			formGraphics.DrawEllipse(myPen6, myRect);
			myPen6 = null;
			myBrush6 = null;
		}

		//Метки на дату в календаре выбора
		if (metki >= 0)
		{
			//заливка меток
			System.Drawing.Color colors = color_met1;
			// Values above 4 keep color_met1, the same as 0. Negative values skip this mark
			// entirely.
			if (metki == 0)
			{
				colors = color_met1;
			}
			if (metki == 1)
			{
				colors = color_met2;
			}
			if (metki == 2)
			{
				colors = color_met3;
			}
			if (metki == 3)
			{
				colors = color_met4;
			}
			if (metki == 4)
			{
				colors = color_met5;
			}
			System.Drawing.SolidBrush myBrush1 = new System.Drawing.SolidBrush(colors);
			//стиль границ треугольника
			System.Drawing.Pen myPen1 = new System.Drawing.Pen(System.Drawing.Color.Black, 1);
			// The base lies on the bottom edge from x = 5 to 15, with the apex at (10,14), centred
			// under the text.
			System.Drawing.Point point11 = new System.Drawing.Point(5, 19);//точки треугольника
			System.Drawing.Point point12 = new System.Drawing.Point(10, 14);//точки треугольника
			System.Drawing.Point point13 = new System.Drawing.Point(15, 19);//точки треугольника
			System.Drawing.Point[] curvePoints1 = { point11, point12, point13 };
			formGraphics.FillPolygon(myBrush1, curvePoints1);
			formGraphics.DrawPolygon(myPen1, curvePoints1);
			myPen1 = null;
			myBrush1 = null;
		}
		//Вывод содержимого по дате
		System.Drawing.Font myFont1 = new System.Drawing.Font("Tahoma", 8);//шрифт текста
		System.Drawing.SolidBrush myBr1 = new System.Drawing.SolidBrush(System.Drawing.Color.Black);//цвет текста
		// The text is drawn after all the marks, so the number is never covered by a triangle or
		// the stripe.
		formGraphics.DrawString(dat, myFont1, myBr1, 3, 3);
		myFont1 = null;
		myBr1 = null;

		//После выбора нужного дня обводит его рамкой
		if (seg == 1)
		{
			//Тип рамки
			System.Drawing.Pen myPen2 = new System.Drawing.Pen(System.Drawing.Color.Black, 1);
			//окантовка
			System.Drawing.Rectangle myRect2 = new System.Drawing.Rectangle(0, 0, 18, 18);
			// A rectangle of width and height 18 draws pixels 0 through 18, which traces exactly
			// the outer edge of the 19 pixel cell.
			formGraphics.DrawRectangle(myPen2, myRect2);
			//освобождение ресурсов
			myPen2 = null;
		}
		//освобождение ресурсов
		formGraphics = null;
	}
}
