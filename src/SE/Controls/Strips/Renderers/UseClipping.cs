/*
 * Three disposable helpers that each save one Graphics setting in the constructor, change it, and
 * write the saved value back in Dispose, so drawing code wrapped in a using block gets the setting
 * only for that block. Each Dispose restores what it saw at construction, so nested helpers must
 * be disposed in reverse order of creation to leave the original state.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms; 

namespace SE.Controls.Strips.Renderers
{
	public class UseAntiAlias : IDisposable
	{
		private Graphics _g;
		/// <summary>
		/// Mode in effect before construction; Dispose writes it back.
		/// </summary>
		private SmoothingMode _old; 

		public UseAntiAlias(Graphics g)
		{
			_g = g;
			_old = _g.SmoothingMode;
			_g.SmoothingMode = SmoothingMode.AntiAlias; 
		}

		public void Dispose()
		{
			_g.SmoothingMode = _old; 
		}
	}

	public class UseClearTypeGridFit : IDisposable
	{
		private Graphics _g;
		private System.Drawing.Text.TextRenderingHint _old; 

		public UseClearTypeGridFit(Graphics g)
		{
			_g = g;
			_old = _g.TextRenderingHint;
			_g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit; 
		}

		public void Dispose()
		{
			_g.TextRenderingHint = _old; 
		}
	}

	public class UseClipping : IDisposable
	{
		private Graphics _g;
		private Region _old;

		/// <summary>
		/// Craete a temporary region from the specified graphics path add that to the grapics context
		/// as the clipping region for the life of this instnace
		/// </summary>
		/// <param name="g">Graphics context</param>
		/// <param name="path">Path for clipping</param>
		public UseClipping(Graphics g, GraphicsPath path)
		{
			_g = g;
			// The region in effect before this instance; Dispose puts it back.
			_old = g.Clip;
			Region r = _old.Clone(); 
			// Intersecting with the current clip means the new area can only narrow the drawing
			// area, never widen it past an enclosing clip.
			r.Intersect(path);
			_g.Clip = r; 
			r.Dispose();
		}
		/// <summary>
		/// Craete a temporary region from the specified graphics path add that to the grapics context
		/// as the clipping region for the life of this instnace
		/// </summary>
		/// <param name="g">Graphics context</param>
		/// <param name="region">Region for clipping</param>
		public UseClipping(Graphics g, Region region)
		{
			_g = g;
			_old = g.Clip;
			Region r = _old.Clone();
			r.Intersect(region);
			_g.Clip = r;
			r.Dispose();
		}

		public void Dispose()
		{
			// Restores the region captured before narrowing, undoing the intersection.
			_g.Clip = _old; 
			_old.Dispose();
		}
	}
}
