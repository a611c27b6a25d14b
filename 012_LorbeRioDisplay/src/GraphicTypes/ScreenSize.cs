/*
 * A GraphicSize built from a Size or from a width and height.
 */
using System.Drawing;


namespace LorbeRio.Display.GraphicTypes
{
	public class ScreenSize : GraphicSize
	{
		public ScreenSize( Size size ) : base(size){}
		public ScreenSize( int width, int height ) : base( new Size( width, height ) ){}
	}
}
