// Stand-in for the pendant's controls: not the pendant SDK, only what this project's screens use.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ABB.Robotics.Tps.Windows.Forms
{
	public class Button : System.Windows.Forms.Button
	{
	}

	public class TpsLabel : Label
	{
		public string Title
		{
			get { return this.Text; }
			set { this.Text = value; }
		}

		public bool Multiline { get; set; }

		public ContentAlignment TextAlignment
		{
			get { return this.TextAlign; }
			set { this.TextAlign = value; }
		}
	}

	/// <summary>
	/// A lamp: lit while Value is 1, drawn at the right of its text.
	/// </summary>
	public class Led : Label
	{
		private int value;

		public int Value
		{
			get { return this.value; }
			set { this.value = value; this.Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.FillEllipse(this.value == 1 ? Brushes.Lime : Brushes.DarkGray, this.Width - this.Height + 5, 5, this.Height - 10, this.Height - 10);
		}
	}

	public static class TpsFont
	{
		public static readonly Font Font12b = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold);
		public static readonly Font Font9 = new Font(FontFamily.GenericSansSerif, 9);
	}

	/// <summary>
	/// The pendant's message box does not block: this opens a window with the caption and text and returns.
	/// </summary>
	public static class GTPUMessageBox
	{
		public static void Show(Control parent, EventHandler closed, string text, string caption, MessageBoxIcon icon, MessageBoxButtons buttons, params object[] args)
		{
			Form box = new Form { Text = caption };
			box.Controls.Add(new TextBox { Text = text, Multiline = true, ReadOnly = true, Dock = DockStyle.Fill });
			box.Show(parent);
		}
	}
}
