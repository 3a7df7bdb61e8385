using System.Drawing;

using Syncfusion.ComponentModel;
using Syncfusion.Documentation;

namespace Syncfusion.Drawing
{ 
	/// <summary>
	/// Provides data for use with drawing events.
	/// </summary>
	///<exclude/> 
	public class GraphicsEventArgs : SyncfusionEventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="GraphicsEventArgs"/> class that uses the specified graphics context.
		/// </summary>
		/// <param name="graphics">Graphics context in which the drawing is taking place.</param>
		public GraphicsEventArgs(Graphics graphics)
		{
			this.graphics = graphics;
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="GraphicsEventArgs"/> class.
		/// </summary>
		public GraphicsEventArgs()
		{
		}

		/// <summary>
		/// Gets the graphics context in which you want to draw.
		/// </summary>
		public Graphics Graphics
		{
			get
			{
				return graphics;
			}
		}

		/// <summary>
		/// Null when the parameterless constructor is used, including for the shared Empty
		/// instance.
		/// </summary>
		Graphics graphics;

		/// <summary>
		/// Supports the infrastructure and is not intended to be used directly from your code.  
		/// </summary>
		[DocumentationExclude]	
		public static readonly GraphicsEventArgs Empty = new GraphicsEventArgs();
	}
}
