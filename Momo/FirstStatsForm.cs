/*
 * Shows a tour statistics screen. Each paint builds the screen in an off-screen bitmap and then
 * copies it to the form. The screen shows the tour start time, the elapsed time, the last latitude
 * and longitude, and an altitude bar diagram, all read from the shared CockpitForm.tStats. Two
 * hit-tested image regions act as buttons: MouseDown plays a sound, runs the button's action and
 * marks it pressed, and MouseUp sets both back to active. The constructor must call
 * InitializeComponent before creating the buffer, because the buffer takes its size from the
 * client area.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;

namespace MoMo
{
	/// <summary>
	/// End tour statistics window.
	/// </summary>
	public class FirstStatsForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// The three images share one full-screen layout; each button is drawn by copying its own
		/// rectangle out of the image that matches its state.
		/// </summary>
		private System.Drawing.Image ui_stats_enabled;
		private System.Drawing.Image ui_stats_disabled;
		private System.Drawing.Image ui_stats_pushed;

		private MoButton[] buttons;

		// buffered form (eliminates flickering)
		private Bitmap bmpOff;
		/// <summary>
		/// Drawing surface for bmpOff, kept for the form's lifetime and released in Dispose.
		/// </summary>
		private Graphics gxOff;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;

		// Constructor
		public FirstStatsForm()
		{			
			Assembly MyResourceAssembly = 
				System.Reflection.Assembly.GetExecutingAssembly();
			ui_stats_enabled = new Bitmap(MyResourceAssembly.GetManifestResourceStream
				("MoMo.Resources.stats_enabled.png"));
			ui_stats_disabled = new Bitmap(MyResourceAssembly.GetManifestResourceStream
				("MoMo.Resources.stats_disabled.png"));
			ui_stats_pushed = new Bitmap(MyResourceAssembly.GetManifestResourceStream
				("MoMo.Resources.stats_pushed.png"));
			// Assigns the shared click sound, so every new instance of this form replaces the
			// previous sound object.
			CockpitForm.snipp = new Sound(MyResourceAssembly.GetManifestResourceStream
				("MoMo.Resources.snipp.wav"));
		
			// BUTTONS FORM MAP
			buttons = new MoButton[2];// End+Route buttons
			// End Button
			buttons[0] = new MoButton();
			// Index matters: Form_MouseDown treats index 0 as End and index 1 as Route.
			buttons[0].state = ButtonStates.ACTIVE;
			// The buttons' coordinates must match the button regions drawn in the images.
			buttons[0].x = 10; buttons[0].y = 206;
			buttons[0].width = 59; buttons[0].height = 63;
			// Route Button
			buttons[1] = new MoButton();
			buttons[1].state = ButtonStates.ACTIVE;
			buttons[1].x = 183; buttons[1].y = 206;
			buttons[1].width = 58; buttons[1].height = 66;

			InitializeComponent();
			// The buffer is sized from the 240x268 client area that InitializeComponent sets.
			bmpOff = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height);
			gxOff = Graphics.FromImage(bmpOff);
		}
		
		// Pictures refresh
		protected override void OnPaint(PaintEventArgs e)
		{
			Brush textBrush = new SolidBrush(Color.Black);
			StringFormat strFormat = new StringFormat();
			strFormat.Alignment = StringAlignment.Near;
			
			// The enabled image also serves as the whole background, so each paint redraws the
			// entire buffer before text and buttons are layered on top.
			gxOff.DrawImage(ui_stats_enabled, 0, 0);
			DrawAltDistDiagram(gxOff);
			
			//Tour Parameters
			string tp1 = CockpitForm.tStats.TourStart.ToShortTimeString();
			RectangleF rf = new RectangleF(30,14,100,26);
			// Font size is scaled and then truncated to int, so a ratio of 1.25 turns 10 into 12.
			gxOff.DrawString(tp1, new Font("Arial", (int) (12 * CockpitForm.res.FontScaleRatio), FontStyle.Bold),
				textBrush, rf, strFormat);
			// Elapsed time comes from the clock at paint time, so the displayed value only
			// advances when the form repaints.
			TimeSpan tp2 = DateTime.Now - CockpitForm.tStats.TourStart;
			string tp2_st = tp2.ToString();
			rf = new RectangleF(140,14,100,26);
			gxOff.DrawString(tp2_st, new Font("Arial", (int) (12 * CockpitForm.res.FontScaleRatio), FontStyle.Bold),
				textBrush, rf, strFormat);
			//Last position
			rf = new RectangleF(17,178,69,26);
			gxOff.DrawString(Properties.Resources.LAT_STR, new Font("Arial", (int) (10 * CockpitForm.res.FontScaleRatio), FontStyle.Bold),
				textBrush, rf, strFormat);
			rf = new RectangleF(43,178,69,26);
			gxOff.DrawString(CockpitForm.tStats.SLatitude, new Font("Arial", (int) (10 * CockpitForm.res.FontScaleRatio), FontStyle.Bold),
				textBrush, rf, strFormat);
			rf = new RectangleF(133,178,69,26);
			gxOff.DrawString(Properties.Resources.LON_STR, new Font("Arial", (int) (10 * CockpitForm.res.FontScaleRatio), FontStyle.Bold),
				textBrush, rf, strFormat);
			rf = new RectangleF(159,178,69,26);
			gxOff.DrawString(CockpitForm.tStats.SLongitude, new Font("Arial", (int) (10 * CockpitForm.res.FontScaleRatio), FontStyle.Bold),
				textBrush, rf, strFormat);

			// BUTTONS DRAWING
			Rectangle rect;
			foreach(MoButton b in buttons)
			{
				rect = new Rectangle(b.x,b.y,b.width,b.height);
				
				if(b.state == ButtonStates.ACTIVE)
					gxOff.DrawImage(ui_stats_enabled, rect, rect, GraphicsUnit.Pixel);
				else if(b.state == ButtonStates.DEACTIVATED)
					gxOff.DrawImage(ui_stats_disabled, rect, rect, GraphicsUnit.Pixel);
				else if(b.state == ButtonStates.PRESSED)
					gxOff.DrawImage(ui_stats_pushed, rect, rect, GraphicsUnit.Pixel);
			}
			// The buffer is copied through a freshly created Graphics and not through e.Graphics;
			// that Graphics is disposed immediately after.
			Graphics gfx = this.CreateGraphics();
			// Drawing the buffer(with the pic) into the form surface
			gfx.DrawImage(bmpOff, 0, 0, ClientRectangle, GraphicsUnit.Pixel);
			gfx.Dispose();
		}
		
		/// <summary>
		/// Draws alt/dist diagram
		/// </summary>
		private void DrawAltDistDiagram(System.Drawing.Graphics g)
		{
			// Starting values of 10000 and -10000 let the first sample replace both; with an empty
			// AQueue they remain, and the labels print 10000 and -10000.
			double minAlt,maxAlt;
			minAlt = 10000;
			maxAlt = -10000;
			foreach(int alt in CockpitForm.tStats.AQueue)
			{
				if(alt>maxAlt)
					maxAlt = alt;
				if(alt<minAlt)
					minAlt = alt;
			}
			double altDiv,altCoef;
			altDiv = maxAlt-minAlt;
			// Maps the altitude range onto 70 pixels. For example, min 200 and max 340 give a
			// coefficient of 0.5, so altitude 270 draws a 35-pixel bar. A flat profile gives 0, so
			// every bar has height 0.
			altCoef = altDiv > 0 ? 70.0/altDiv : 0;
			int x,y;
			x = 24;
			foreach(int alt in CockpitForm.tStats.AQueue)
			{
				y = (int)((alt-minAlt)*altCoef);
				// Each sample takes one pixel column starting at x=24: a light blue bar rises from
				// baseline 143, capped by a one-pixel black line at its top.
				g.DrawLine(Pens.LightBlue, x,143, x, 143-y);
				g.DrawLine(Pens.Black, x, 143-y-1, x, 143-y);
				x++;
			}
			Brush textBrush = new SolidBrush(Color.Black);
			StringFormat strFormat = new StringFormat();
			strFormat.Alignment = StringAlignment.Near;
			
			// The minimum label sits just under the baseline and the maximum label near the top of
			// the 70-pixel range.
			RectangleF rf = new RectangleF(13,144,34,11);
			g.DrawString(minAlt.ToString(), new Font("Arial", (int) (6 * CockpitForm.res.FontScaleRatio), FontStyle.Bold),
				textBrush, rf, strFormat);
			rf = new RectangleF(13,60,34,11);
			g.DrawString(maxAlt.ToString(), new Font("Arial", (int) (6 * CockpitForm.res.FontScaleRatio), FontStyle.Bold),
				textBrush, rf, strFormat);
		}
		/// <summary>
		/// Overrides default background paint to reduce flickering
		/// </summary>
		protected override void OnPaintBackground (PaintEventArgs paintg) 
		{}
		
		/// <summary>
		/// Checks whether the mouse pointer lies inside the button
		/// </summary>
		private bool isButton(MoButton button, MouseEventArgs e)
		{
			// Strict comparisons exclude the edges, so button 0 (x 10, width 59) responds only to
			// X from 11 to 68.
			return e.X > button.x && e.X < button.x+button.width 
				&& e.Y > button.y && e.Y < button.y+button.height;
		}
		
		private void Form_MouseDown(object sender, MouseEventArgs e)
		{
			for(int i = 0; i < buttons.Length; i++)
			{
				// The two button regions do not overlap, so at most one button acts per press;
				// deactivated buttons are skipped.
				if(isButton(buttons[i], e) && buttons[i].state != ButtonStates.DEACTIVATED)
				{
					//Button signal
					CockpitForm.snipp.Play();	
					// Specific button actions
					if(i == 0)//End button
						this.Hide();
					else if(i == 1)// Route button
					{
						// The last position is passed before Show, so the route form opens on it.
						CockpitForm.routeForm.SetActualPosition(CockpitForm.tStats.Position);
						CockpitForm.routeForm.Show();
					}						
					// Change button state
					buttons[i].state = ButtonStates.PRESSED;
					// Repaints immediately so the pressed image appears until MouseUp restores it.
					this.Refresh();
				}
			}
		}
		/// <summary>
		/// When the mouse button is released, set all buttons ACTIVE
		/// </summary>
		private void Form_MouseUp(object sender, MouseEventArgs e)
		{
			// Sets both buttons active wherever the pointer is released, which also overrides any
			// DEACTIVATED state.
			buttons[0].state = ButtonStates.ACTIVE;
			buttons[1].state = ButtonStates.ACTIVE;
			this.Refresh();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
				// The Graphics over the buffer is disposed before the bitmap it draws into.
				gxOff.Dispose();
				bmpOff.Dispose();
				ui_stats_enabled.Dispose();
				ui_stats_disabled.Dispose();
				ui_stats_pushed.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirstStatsForm));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.SuspendLayout();
			// FirstStatsForm
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "FirstStatsForm";
			this.Text = "Tour Statistics";
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Form_MouseUp);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form_MouseDown);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
