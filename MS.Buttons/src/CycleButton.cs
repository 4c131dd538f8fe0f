using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.ComponentModel;
using System.IO;
using System.Drawing.Imaging;


namespace MS.Buttons
{
	/// <summary>
	/// Button that cycles through a list of captions
	/// </summary>
	[ToolboxBitmap(typeof(CycleButton), "CycleButton.bmp")]
	public class CycleButton : System.Windows.Forms.Button
	{
		private int index=0;
		private System.Drawing.Image loadedImage;

		/// <summary>
		/// The array of Captions the Button will track
		/// </summary>
		private string[] captionsarray = new string[0];

		/// <summary>
		/// ImageList to store images that will appear according to the caption of the button
		/// </summary>
		private ImageList captionsImageList = new ImageList();

		[Category("Data"),
		Description("Change state for left click")]
		public bool LeftClickChange
		{
			get { return leftClickChange; }
			set { leftClickChange = value;}
		}
		private bool leftClickChange;

		[Category("Data"),Description("Draw down arrow")]
		public bool DrawDownArrow
		{
			get { return drawDownArrow; }
			set { drawDownArrow = value;}
		}
		private bool drawDownArrow;

		/// <summary>
		/// The array of Captions the Button will track
		/// </summary>
		[Category("Data"),
		Description("Captions for the button")]
		public string[] Captions
		{
			get { return captionsarray; }
			set { captionsarray = value; if (value != null) Index = index; }
		}
		/// <summary>
		/// Changeable index for tracking captions
		/// </summary>
		[Category("Data"),Description("Current choice index"),Bindable(true)]
		public int Index 
		{
			get { return index; }
			set 
			{
				index = value;
				// Any index past the last caption wraps to 0, including when Captions is empty. A
				// negative value is kept as given and is not clamped.
				if((index+1 )> captionsarray.Length)
				{
					index = 0;
				}
			}
		}

		/// <summary>
		/// ImageList to store images that will appear according to the caption of the button
		/// </summary>
		[Category("Appearance"),Description("Imagelist for changing images according to the current caption")]
		public ImageList CaptionsImageList
		{
			get {return captionsImageList; }
			set { captionsImageList = value; }
		}
		private ContextMenu cm;
		/// <summary>
		/// Public constructor that initializes the <see cref="Control.MouseDown"/> 
		/// and <see cref="Control.Paint"/> events
		/// </summary>
		public CycleButton()
		{
			MouseDown+=new MouseEventHandler(OnMouseDown);
			Paint+=new PaintEventHandler(OnPaint);

			// Get Assembly Information
			ResourceManager rm = new ResourceManager(typeof(CycleButton));
			Assembly ResAssembly = Assembly.GetExecutingAssembly();

			// Load the arrow image for painting
			Stream s=ResAssembly.GetManifestResourceStream("AO.arrow.bmp");
			loadedImage=Image.FromStream(s);

			leftClickChange = true;
			drawDownArrow = true;
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		/// <summary>
		/// This event handler manages the painting of the button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnPaint(object sender, PaintEventArgs e)
		{
			// The three points give the top-left, top-right and bottom-left corners of an 11x8
			// area at the right edge. That area matches the source rectangle, so the arrow is
			// drawn unscaled.
			Point X1Y1=new Point(ClientSize.Width-15,ClientSize.Height/2-5);
			Point X2Y2=new Point(ClientSize.Width-4,ClientSize.Height/2-5);
			Point X3Y3=new Point(ClientSize.Width-15,ClientSize.Height/2+3);
			Point[] destinationPoints={X1Y1,X2Y2,X3Y3};

			Color backColor=Color.FromArgb(255,255,255);
			Color changedTransparentColor=Color.FromArgb(255,255,255);

			ImageAttributes imgAttr=new ImageAttributes();
			// The key range runs from white to white, so only pure white pixels of the arrow
			// bitmap are made transparent.
			imgAttr.SetColorKey(backColor, changedTransparentColor, 
				ColorAdjustType.Default);


			Graphics g = e.Graphics;
			if(drawDownArrow)
			{
				g.DrawImage(loadedImage,destinationPoints,
					new Rectangle(0,0,11,8),
					GraphicsUnit.Pixel,imgAttr);
			}

			// Draw the caption image
			if (captionsarray.GetLength(0) > 0)
			{
				// This reads captionsarray[index] on every paint; replacing Captions re-checks the
				// index through Index, so it stays in range.
				this.Text=(string)captionsarray[index];

                // Check if the Image list is not empty
                if (captionsImageList != null && captionsImageList.Images.Count == captionsarray.Length)
                {
                    // The image is centred vertically, and it is pinned to the top when it is
                    // taller than the client area.
                    int yOrig = this.ClientSize.Height - captionsImageList.ImageSize.Height > 0 ? (this.ClientSize.Height - captionsImageList.ImageSize.Height) / 2 : 0;

                    Point imageX1Y1 = new Point(4, yOrig);
                    Point imageX2Y2 = new Point(captionsImageList.ImageSize.Width + 4, yOrig);
                    Point imageX3Y3 = new Point(4, captionsImageList.ImageSize.Height + yOrig);
                    Point[] destinationPoints2 = { imageX1Y1, imageX2Y2, imageX3Y3 };

                    Graphics g2 = e.Graphics;
                    if (this.Enabled)
                        g.DrawImage(captionsImageList.Images[index], destinationPoints2, new Rectangle(0, 0, captionsImageList.ImageSize.Width, captionsImageList.ImageSize.Height), GraphicsUnit.Pixel);
                    else
                        ControlPaint.DrawImageDisabled(g2, (Image)captionsImageList.Images[index], 4, yOrig, this.BackColor);
                }
            }
		}
		private void ChangeStav()
		{
			if(captionsarray.GetLength(0) == 0)
			{
				return;
			}
			// Check if we're at the last string value
			if(captionsarray.GetLength(0) > 0 && captionsarray.GetLength(0) == index+1)
			{
				index=0;
				this.Text = (string)captionsarray[index];
			}
			else 
			{
				this.Text = (string)captionsarray[++index];

			}
		}
		private void OnMouseDown(object sender, MouseEventArgs e)
		{
			switch(e.Button)
			{
				case MouseButtons.Right:
					ChangeStav();
					break;
				case MouseButtons.Left:
					// A left press inside the rightmost 15 pixels (the arrow area) opens the
					// caption menu. When LeftClickChange is true, the caption still advances after
					// Show returns.
					if(e.X > this.ClientSize.Width-15 && captionsarray.GetLength(0) > 0)
					{
						cm = new ContextMenu();
						foreach(string s in captionsarray)
							cm.MenuItems.Add(s, new EventHandler(OnClick));
						// The check mark marks the caption that is current when the menu opens.
						cm.MenuItems[index].Checked = true;
						cm.Show(this,new Point(this.ClientSize.Width-15,
							this.ClientSize.Height/2-5));
					}
					if(leftClickChange)
					{
						ChangeStav();
					}
					break;
				default:
					break;

			}
		}

		private void OnClick(object sender, EventArgs e)
		{
			// A menu item's position equals its caption's position, because the items were added
			// in array order.
			index = ((MenuItem)sender).Index;
			this.Text = (string)captionsarray[index];
			// Refresh forces a repaint right away so that the matching image follows the new
			// caption before Click is raised.
			this.Refresh();

			// Now call the Click event handler:
			this.OnClick(e);
		}
	}
}
