/*
 * Draws a horizontal slider: a gradient or background-image fill, a track, and a round thumb whose
 * position shows Value within Min..Max. Mouse presses and left-button drags turn the pointer's x
 * coordinate back into a value through SetValueFromPosition, which assigns Value. The Value setter
 * clamps, repaints and raises ValueChanged. Painting and hit mapping share one geometry, a track
 * inset by half the 16-pixel thumb on each side, so a clicked point lines up with the drawn thumb.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace PicNumber;

public class kaliBarNew : Control
{
	/// <summary>
	/// Current position, kept inside min..max by the Value, Min and Max setters.
	/// </summary>
	private int value = 50;

	private int min = 0;

	private int max = 100;

	private Color trackColor = Color.LightGray;

	private Color sliderColor = Color.Blue;

	private Color startColor = Color.Blue;

	private Color endColor = Color.Cyan;

	private System.ComponentModel.IContainer components = null;

	public int Min
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return min;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			min = value;
			// Pulls the value up to a raised minimum; unlike the Value setter, this raises no
			// ValueChanged.
			this.value = Math.Max(min, this.value);
			Invalidate();
		}
	}

	public int Max
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return max;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			max = value;
			this.value = Math.Min(max, this.value);
			Invalidate();
		}
	}

	public Color TrackColor
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return trackColor;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			trackColor = value;
		}
	}

	public Color SliderColor
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return sliderColor;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			sliderColor = value;
		}
	}

	public Color StartColor
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return startColor;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			startColor = value;
		}
	}

	public Color EndColor
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return endColor;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			endColor = value;
		}
	}

	public int Value
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			// Clamps to min..max: with 0..100, 150 becomes 100 and -5 becomes 0. The event fires
			// even when the clamped value equals the old one.
			this.value = Math.Max(min, Math.Min(max, value));
			Invalidate();
			OnValueChanged(EventArgs.Empty);
		}
	}

	public event EventHandler ValueChanged;

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected virtual void OnValueChanged(EventArgs e)
	{
		// Copying the delegate to a local keeps a handler removed after the null check from
		// causing a null call.
		EventHandler handler = ValueChanged;
		if (handler != null)
		{
			handler(this, e);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnPaint(PaintEventArgs e)
	{
		base.OnPaint(e);
		using (LinearGradientBrush linearGradientBrush = new LinearGradientBrush(ClientRectangle, startColor, endColor, LinearGradientMode.Horizontal))
		{
			// A background image replaces the gradient and is drawn unscaled at the top-left
			// corner.
			if (BackgroundImage != null)
			{
				e.Graphics.DrawImage(BackgroundImage, Point.Empty);
			}
			else
			{
				e.Graphics.FillRectangle(linearGradientBrush, ClientRectangle);
			}
		}
		int trackHeight = 6;
		int sliderSize = 16;
		// Centres the track vertically and insets it by half the thumb so the thumb never leaves
		// the control at either end.
		int trackTop = (Height - trackHeight) / 2;
		int trackLeft = sliderSize / 2;
		int trackWidth = Width - sliderSize;
		using (SolidBrush solidBrush = new SolidBrush(trackColor))
		{
			e.Graphics.FillRectangle(solidBrush, trackLeft, trackTop, trackWidth, trackHeight);
		}
		// With Width 216 and value 50 in 0..100, ratio is 0.5, trackWidth is 200, and sliderX = 8
		// + 100 = 108, the thumb's centre.
		float ratio = (float)(value - min) / (float)(max - min);
		int sliderX = (int)(trackLeft + ratio * trackWidth);
		Rectangle rectangle = new Rectangle(sliderX - sliderSize / 2, Height / 2 - sliderSize / 2, sliderSize, sliderSize);
		using (SolidBrush solidBrush2 = new SolidBrush(sliderColor))
		{
			e.Graphics.FillEllipse(solidBrush2, rectangle);
		}
		e.Graphics.DrawEllipse(Pens.Black, rectangle);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnMouseDown(MouseEventArgs e)
	{
		base.OnMouseDown(e);
		SetValueFromPosition(e.X);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnMouseMove(MouseEventArgs e)
	{
		base.OnMouseMove(e);
		// Only drags with the left button move the thumb; hovering is ignored.
		if (e.Button == MouseButtons.Left)
		{
			SetValueFromPosition(e.X);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SetValueFromPosition(int x)
	{
		// These numbers mirror trackLeft and trackWidth in OnPaint. With Width 216 and x 108,
		// ratio = (108 - 8) / 200 = 0.5, giving 50 for 0..100. Points left of the track clamp to
		// ratio 0, which gives Min.
		int offset = 8;
		int usableWidth = Width - 16;
		float ratio = (float)(x - offset) / (float)usableWidth;
		ratio = Math.Max(0f, Math.Min(1f, ratio));
		// The cast truncates, so fractional positions round toward min.
		Value = min + (int)(ratio * (max - min));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public kaliBarNew()
	{
	}
}
