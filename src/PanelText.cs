using System;
using System.Windows.Forms;
using System.Drawing;

/// <summary>
/// Pop-up panel listing a day's holidays in three groups (professional, state, religious). It grows
/// its own height while painting and repositions itself next to the cell at (x, y), keeping inside
/// the xmax by ymax area.
/// </summary>
public class PanelText : System.Windows.Forms.Panel
{
	//Цвет1 фона ячейки
	public System.Drawing.Color color1_2 = System.Drawing.Color.SteelBlue;
	public string ProfPrazdnString;//Профессиональные праздники
	public string GosPrazdnString;//Государственные праздники и праздники субъекта
	public string ReligPrazdnString;//Религиозные праздники
	public string MenuProfName;//Наименование - Профессиональные праздники
	public string MenuGosName;//Наименование - Государственные праздники и праздники субъекта
	public string MenuReligName;//Наименование - Религиозные праздники
	public int xmax; //размер ширины рабочего полотна формы
	public int ymax; //размер высоты рабочего полотна формы
	public int x; //координата верхнего левого угла относительно формы panelText - x
	public int y; //координата верхнего левого угла относительно формы panelText - y

	//Создание панели и обработчик события...
	public PanelText()
	{
		this.Size = new System.Drawing.Size(250, 30);
		// x and y are still zero here because field setters run after the constructor; the real
		// position is set at the end of every paint.
		this.Location = new System.Drawing.Point(x, y);

		//Для работы обработчика нового события назначенного для формирования отображения
		//Отображения содержимого по дате или отдельной записи раскрытой
		this.Paint += new System.Windows.Forms.PaintEventHandler(this.NewP);
	}



	//Обработчик события формирования содержимого контейнера
	public void NewP(object sender, System.Windows.Forms.PaintEventArgs e)
	{
		//Описываем графический объект
		System.Drawing.Graphics formGraphics = e.Graphics;
		//Цвет фона панели
		System.Drawing.SolidBrush myBrush = new System.Drawing.SolidBrush(System.Drawing.Color.White);
		//Стиль линии обрамления
		System.Drawing.Pen myPen = new System.Drawing.Pen(System.Drawing.SystemColors.ControlDark, 1);
		//Рабочий прямоугольник панели
		System.Drawing.Rectangle myRect = new System.Drawing.Rectangle(0, 0, this.Width - 1, this.Height - 1);
		//Окраска рабочего прямоугольника
		formGraphics.FillRectangle(myBrush, myRect);
		//Обрамление рабочего прямоугольника
		formGraphics.DrawRectangle(myPen, myRect);


		//Начать описание текста
		int z1 = 10;//Точка начала строки по ширине
		// Words are split on a single space, so consecutive spaces give empty words that take no
		// width.
		string Rbol = " ";//Препятствие на пути строки
		char[] povorot = Rbol.ToCharArray();//Преобразование препятствия для чтения слов строки
		int z2 = 10;//Точка начала заголовка по ширине
		//Наименование - профессиональные
		if (ProfPrazdnString != null)
		{
			System.Drawing.Font myFontM = new System.Drawing.Font("Tahoma", 8, System.Drawing.FontStyle.Bold);//шрифт текста
			System.Drawing.SolidBrush myBrM = new System.Drawing.SolidBrush(System.Drawing.Color.Black);//цвет текста
			formGraphics.DrawString(MenuProfName, myFontM, myBrM, z2, z1);
			myFontM = null;
			myBrM = null;
			z1 = z1 + 12;//Новая строка для текста
			// Growing Height inside Paint makes the control repaint, so the text is laid out again
			// on the next pass until the height stops changing.
			if (this.ClientSize.Height < z1 + 20)
			{
				int Za = this.ClientSize.Height;
				// Grows 20 pixels at a time; a panel 30 high with z1 at 22 becomes 50 high.
				this.Height = Convert.ToInt32(Za + 20);
			}

			//Тело праздника
			string[] dann = null;//Слова
			dann = ProfPrazdnString.Split(povorot);
			int kk = 0;//Счетчик слов в строке
			System.Drawing.Font myFont = new System.Drawing.Font("Tahoma", 8);//шрифт текста
			System.Drawing.SolidBrush myBr = new System.Drawing.SolidBrush(System.Drawing.Color.Black);//цвет текста

			//Вывод текста по строчно
			for (int i = 0; i <= dann.Length - 1; i++)
			{
				string ldat = dann[i];//подготовка
				// Words after the first on a line are measured and drawn with a leading space; a word
				// that wraps to a new line keeps it.
				if (z2 != 10)
				{
					ldat = " " + dann[i];
				}
				//однослововое описание строки
				System.Drawing.SizeF sizeRectObl = formGraphics.MeasureString(ldat, myFont);
				// Width is truncated to whole pixels, so long lines can drift slightly left of the
				// measured total.
				kk = (int)sizeRectObl.Width;//Длина строки

				//При выходе за пределы ширины рабочего полотна контейнера
				//Новая строка для текста
				//контроль высоты рабочего полотна

				if (z2 + kk >= 190)
				{
					z2 = 10;
					z1 = z1 + 12;
				}
				if (this.ClientSize.Height < z1 + 20)
				{
					int ZA = this.ClientSize.Height;
					this.Height = Convert.ToInt32(ZA + 20);
				}
				//Вывод текста
				formGraphics.DrawString(ldat, myFont, myBr, z2, z1);
				z2 = z2 + kk;
			}
			myFont = null;
			myBr = null;
			z2 = 10;//Точка начала заголовка по ширине
			// Extra 20 pixels separates this group from the next heading; the last group gets no
			// such gap.
			z1 = z1 + 20;
		}
		//Наименование - государственные
		if (GosPrazdnString != null)
		{
			System.Drawing.Font myFontM = new System.Drawing.Font("Tahoma", 8, System.Drawing.FontStyle.Bold);//шрифт текста
			System.Drawing.SolidBrush myBrM = new System.Drawing.SolidBrush(System.Drawing.Color.Black);//цвет текста
			formGraphics.DrawString(MenuGosName, myFontM, myBrM, z2, z1);
			myFontM = null;
			myBrM = null;
			z1 = z1 + 12;//Новая строка для текста
			if (this.ClientSize.Height < z1 + 20)
			{
				int Za = this.ClientSize.Height;
				this.Height = Convert.ToInt32(Za + 20);
			}

			//Тело праздника
			string[] time1 = null;//Слова
			time1 = GosPrazdnString.Split(povorot);
			int k1 = 0;//Счетчик слов в строке
			System.Drawing.Font myFont1 = new System.Drawing.Font("Tahoma", 8);//шрифт текста
			System.Drawing.SolidBrush myBr1 = new System.Drawing.SolidBrush(System.Drawing.Color.Black);//цвет текста

			//Вывод текста по строчно
			for (int j = 0; j <= time1.Length - 1; j++)
			{
				string ltim = time1[j];//подготовка
				if (z2 != 10)
				{
					ltim = " " + time1[j];
				}
				//однослововое описание строки
				System.Drawing.SizeF sizeRectObl1 = formGraphics.MeasureString(ltim, myFont1);
				k1 = (int)sizeRectObl1.Width;//Длина строки
				//При выходе за пределы ширины рабочего полотна контейнера
				//Новая строка для текста
				//контроль высоты рабочего полотна
				if (z2 + k1 >= 190)
				{
					z2 = 10;
					z1 = z1 + 12;
				}
				if (this.ClientSize.Height < z1 + 20)
				{
					int Za = this.ClientSize.Height;
					this.Height = Convert.ToInt32(Za + 20);
				}
				//Вывод текста
				formGraphics.DrawString(ltim, myFont1, myBr1, z2, z1);
				z2 = z2 + k1;
			}
			myFont1 = null;
			myBr1 = null;
			z2 = 10;//Точка начала заголовка по ширине
			z1 = z1 + 20;
		}
		//Наименование - религиозные
		if (ReligPrazdnString != null)
		{
			System.Drawing.Font myFontM = new System.Drawing.Font("Tahoma", 8, System.Drawing.FontStyle.Bold);//шрифт текста
			System.Drawing.SolidBrush myBrM = new System.Drawing.SolidBrush(System.Drawing.Color.Black);//цвет текста
			formGraphics.DrawString(MenuReligName, myFontM, myBrM, z2, z1);
			myFontM = null;
			myBrM = null;
			z1 = z1 + 12;//Новая строка для текста
			if (this.ClientSize.Height < z1 + 20)
			{
				int Za = this.ClientSize.Height;
				this.Height = Convert.ToInt32(Za + 20);
			}

			//Тело праздника
			string[] religi = null;//Слова
			religi = ReligPrazdnString.Split(povorot);
			int k2 = 0;//Счетчик слов в строке
			System.Drawing.Font myFont2 = new System.Drawing.Font("Tahoma", 8);//шрифт текста
			System.Drawing.SolidBrush myBr2 = new System.Drawing.SolidBrush(System.Drawing.Color.Black);//цвет текста

			//Вывод текста по строчно
			for (int k = 0; k <= religi.Length - 1; k++)
			{
				string lreligi = religi[k];//подготовка
				if (z2 != 10)
				{
					lreligi = " " + religi[k];
				}
				//однослововое описание строки
				System.Drawing.SizeF sizeRectObl2 = formGraphics.MeasureString(lreligi, myFont2);
				k2 = (int)sizeRectObl2.Width;//Длина строки
				//При выходе за пределы ширины рабочего полотна контейнера
				//Новая строка для текста
				//контроль высоты рабочего полотна
				if (z2 + k2 >= 190)
				{
					z2 = 10;
					z1 = z1 + 12;
				}
				if (this.ClientSize.Height < z1 + 20)
				{
					int Za = this.ClientSize.Height;
					this.Height = Convert.ToInt32(Za + 20);
				}

				//Вывод текста
				formGraphics.DrawString(lreligi, myFont2, myBr2, z2, z1);
				z2 = z2 + k2;
			}
			myFont2 = null;
			myBr2 = null;
		}
		// Placement below works with the panel's current size, which may still grow during this
		// paint.
		int ClOK = 0;//точка начала фрейма по ширине
		int ClYOK = 0;//точка начала фрейма по высоте
		// If the panel, placed 19 pixels right of x, would cross the right edge (10 pixel margin),
		// it is flipped to the left of x.
		int ClOx = xmax - this.ClientSize.Width - 10 - 19;//разница в ширине экрана и рабочих полотен
		// The 60 pixel margin at the bottom is larger than the right one; crossing it flips the
		// panel above y.
		int ClOy = ymax - this.ClientSize.Height - 60;//разница в высоте экрана и рабочих полотен
		int sm1 = 1;//позиция курсора по умолчанию по ширине
		int sm2 = 1;//позиция курсора по умолчанию по высоте
		if (x > ClOx)
		{
			// With the +19 below, the right edge lands at x, just left of the cell.
			ClOK = x - this.ClientSize.Width - 19;
			sm1 = 2;
		}
		else
		{
			ClOK = x;
			sm1 = 1;
		}
		if (y > ClOy)
		{
			ClYOK = y - this.ClientSize.Height - 19;
			sm2 = 2;
		}
		else
		{
			ClYOK = y;
			sm2 = 1;
		}
		// 19 matches the 19 pixel cell size, so in the default case the panel starts just past the
		// cell's bottom-right corner.
		this.Location = new System.Drawing.Point(ClOK + 19, ClYOK + 19);
		//Треугольник указывающий на местоположение ячейки курсора
		if (sm1 == 1 && sm2 == 1)
		{
			//Выделенная ячейка и левый верхний угол
			System.Drawing.Pen myPen1 = new System.Drawing.Pen(System.Drawing.Color.Black, 1);
			System.Drawing.SolidBrush myBrush1 = new System.Drawing.SolidBrush(System.Drawing.Color.Tomato);
			//Точки треугольника
			System.Drawing.Point point1 = new System.Drawing.Point(2, 2);
			System.Drawing.Point point2 = new System.Drawing.Point(17, 2);
			System.Drawing.Point point3 = new System.Drawing.Point(2, 17);
			System.Drawing.Point[] curvePoints1 = { point1, point2, point3 };
			formGraphics.FillPolygon(myBrush1, curvePoints1);
			formGraphics.DrawPolygon(myPen1, curvePoints1);
			myPen1 = null;
			myBrush1 = null;
		}
		if (sm1 == 2 && sm2 == 1)
		{
			//Выделенная ячейка и правый верхний угол
			System.Drawing.Pen myPen1 = new System.Drawing.Pen(System.Drawing.Color.Black, 1);
			System.Drawing.SolidBrush myBrush1 = new System.Drawing.SolidBrush(System.Drawing.Color.Tomato);
			//Точки треугольника
			System.Drawing.Point point1 = new System.Drawing.Point(this.ClientSize.Width - 18, 2);
			System.Drawing.Point point2 = new System.Drawing.Point(this.ClientSize.Width - 3, 2);
			System.Drawing.Point point3 = new System.Drawing.Point(this.ClientSize.Width - 3, 17);
			System.Drawing.Point[] curvePoints1 = { point1, point2, point3 };
			formGraphics.FillPolygon(myBrush1, curvePoints1);
			formGraphics.DrawPolygon(myPen1, curvePoints1);
			myPen1 = null;
			myBrush1 = null;
		}
		if (sm1 == 1 && sm2 == 2)
		{
			//Выделенная ячейка и левый нижний угол
			System.Drawing.Pen myPen1 = new System.Drawing.Pen(System.Drawing.Color.Black, 1);
			System.Drawing.SolidBrush myBrush1 = new System.Drawing.SolidBrush(System.Drawing.Color.Tomato);
			//Точки треугольника
			System.Drawing.Point point1 = new System.Drawing.Point(2, this.ClientSize.Height - 18);
			System.Drawing.Point point2 = new System.Drawing.Point(2, this.ClientSize.Height - 3);
			System.Drawing.Point point3 = new System.Drawing.Point(17, this.ClientSize.Height - 3);
			System.Drawing.Point[] curvePoints1 = { point1, point2, point3 };
			formGraphics.FillPolygon(myBrush1, curvePoints1);
			formGraphics.DrawPolygon(myPen1, curvePoints1);
			myPen1 = null;
			myBrush1 = null;
		}
		if (sm1 == 2 && sm2 == 2)
		{
			//Выделенная ячейка и правый нижний угол
			System.Drawing.Pen myPen1 = new System.Drawing.Pen(System.Drawing.Color.Black, 1);
			System.Drawing.SolidBrush myBrush1 = new System.Drawing.SolidBrush(System.Drawing.Color.Tomato);
			//Точки треугольника
			System.Drawing.Point point1 = new System.Drawing.Point(this.ClientSize.Width - 3, this.ClientSize.Height - 18);
			System.Drawing.Point point2 = new System.Drawing.Point(this.ClientSize.Width - 3, this.ClientSize.Height - 3);
			System.Drawing.Point point3 = new System.Drawing.Point(this.ClientSize.Width - 18, this.ClientSize.Height - 3);
			System.Drawing.Point[] curvePoints1 = { point1, point2, point3 };
			formGraphics.FillPolygon(myBrush1, curvePoints1);
			formGraphics.DrawPolygon(myPen1, curvePoints1);
			myPen1 = null;
			myBrush1 = null;
		}
		formGraphics = null;
	}
}
