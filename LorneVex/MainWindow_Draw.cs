/*
 * Handles mouse drawing on the two canvases. A tool button calls StartDraw to arm a shape type.
 * The next press creates that shape and adds it to the canvas's CanvasData.listdraws, moves
 * reshape it through SetShape, and the release calls Finish and disarms the tool. With no tool
 * armed, a press hit-tests the existing marks, and a hit switches to Move, after which moves pass
 * the pointer to that mark's SetShape. Both canvases share typedraw, modedraw, _aliveShape,
 * _currentPoint and _currentBrush, while each passes in its own CanvasData and Canvas.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;


namespace LorneVex
{
	partial class MainWindow
	{

		/// <summary>
		/// Create a new draw object
		/// </summary>
		private void CreateNewShape(System.Windows.Input.MouseButtonEventArgs e, CanvasData thePanel, Canvas theCanvas)
		{
			// The previous shape is dropped first, so a type with no branch below leaves nothing
			// alive and draws nothing.
			_aliveShape = null;
			// The press point is kept on the panel as pttemp, the start of the drag.
			thePanel.pttemp = _currentPoint;

			if (typedraw == DrawObjectType.Freehand)
			{
				// Each shape receives the target canvas, the start point, the current brush and a
				// thickness of 2.
				var shape = new GSFreehand(theCanvas, _currentPoint, _currentBrush, 2);
				thePanel.listdraws.Add(shape);
				// Only freehand and line shapes get a first SetShape at the press point. The
				// others change only once the mouse moves.
				shape.SetShape(_currentPoint);
				_aliveShape = shape;
				return;
			}

			if (typedraw == DrawObjectType.Line)
			{
				var shape = new GSLine(theCanvas, _currentPoint, _currentBrush, 2);                
				shape.SetShape(_currentPoint);
				thePanel.listdraws.Add(shape);
				_aliveShape = shape;
				return;
			}

			if (typedraw == DrawObjectType.Rectangle)
			{
				var shape = new GSRectangle(theCanvas, _currentPoint, _currentBrush, 2);
				thePanel.listdraws.Add(shape);
				_aliveShape = shape;
				return;
			}

			if (typedraw == DrawObjectType.Ellipse)
			{
				var shape = new GSEllipse(theCanvas, _currentPoint, _currentBrush, 2);
				thePanel.listdraws.Add(shape);
				_aliveShape = shape;
				return;
			}

			if (typedraw == DrawObjectType.Wedge)
			{
				var shape = new GSWedge(theCanvas, _currentPoint, _currentBrush, 2);
				_aliveShape = shape;
				thePanel.listdraws.Add(shape);
				return;
			}
			if (typedraw == DrawObjectType.Sway)
			{
				var shape = new GSSway(theCanvas, _currentPoint, _currentBrush, 2);
				_aliveShape = shape;
				thePanel.listdraws.Add(shape);
				return;
			}
			if (typedraw == DrawObjectType.Spline)
			{
				var shape = new GSSpline(theCanvas, _currentPoint, _currentBrush, 2);
				_aliveShape = shape;
				thePanel.listdraws.Add(shape);
				return;
			}
			if (typedraw == DrawObjectType.Text)
			{
				var shape = new GSText(theCanvas, _currentPoint, _currentBrush, 2);
				_aliveShape = shape;
				thePanel.listdraws.Add(shape);
				return;
			}

		}

		private void StartDraw(DrawObjectType type)
		{
			// The tool stays armed only until the next mouse up on either canvas.
			typedraw = type;
			modedraw = DrawObjectMode.New;
		}
		/// <summary>
		/// Final event of draw object
		/// </summary>
		private void DoMouseUp(System.Windows.Input.MouseButtonEventArgs e, CanvasData thePanel, Canvas theCanvas)
		{
			Point p = e.GetPosition(theCanvas);
			// The release point is recorded as ptend on the panel that got the event.
			thePanel.ptend = p;

			if (_aliveShape != null)
			{
				// Finish runs once per drag, and clearing _aliveShape keeps later moves from
				// changing the finished mark.
				_aliveShape.Finish();
				_aliveShape = null;
			}
			
			// Resetting both fields means each tool button draws one mark. The next press
			// hit-tests instead of drawing.
			typedraw = DrawObjectType.None;
			modedraw = DrawObjectMode.None;
		}

		/// <summary>
		/// Get point on canvas when mouse is down
		/// </summary>
		private void DoMouseDown(System.Windows.Input.MouseButtonEventArgs e, CanvasData thePanel, Canvas theCanvas)
		{
			// Stored before branching because CreateNewShape and the hit-test both read it.
			this._currentPoint = e.GetPosition(theCanvas);

			if (modedraw == DrawObjectMode.None)
			{
				// The loop does not stop at the first hit, so when marks overlap, the one added
				// later to listdraws becomes the one moved.
				foreach (IGSShape shape in thePanel.listdraws)
				{
					if (shape.HitTest(_currentPoint))
					{
						this._aliveShape = shape;
						this.modedraw = DrawObjectMode.Move;
					}
				}
			}
			else if (modedraw == DrawObjectMode.New)
			{
				CreateNewShape(e, thePanel, theCanvas);
			}
			else if (modedraw == DrawObjectMode.Move)
			{ 
			}
			else if (modedraw == DrawObjectMode.Resize)
			{
			}
			else
			{
				this.modedraw = this.HitTest(_currentPoint);
			}
		}

		private DrawObjectMode HitTest(Point p)
		{
			return DrawObjectMode.None;
		}

		/// <summary>
		/// Handle when mouse move on canvas
		/// </summary>
		private void DoMouseMove(System.Windows.Input.MouseEventArgs e, CanvasData thePanel, Canvas theCanvas)
		{
			// With no tool armed and nothing grabbed, the moves do nothing.
			Point p = e.GetPosition(theCanvas);
			if (modedraw == DrawObjectMode.New)
			{
				CreatingShape(theCanvas, ref p);
			}
			else if (modedraw == DrawObjectMode.Move)
			{
				if (this._aliveShape != null)
				{      
					this._aliveShape.SetShape(p);
				}
			}
		}

		private void CreatingShape(Canvas theCanvas, ref Point p)
		{
			// Each branch casts _aliveShape to the class that matches typedraw. If no shape was
			// created, the cast gives null and the move is ignored.
			if (typedraw == DrawObjectType.Freehand)
			{
				var shape = this._aliveShape as GSFreehand;
				if (shape != null)
				{
					shape.SetShape(p);
				}
				return;
			}

			if (typedraw == DrawObjectType.Line)
			{
				var shape = this._aliveShape as GSLine;
				if (shape != null)
				{
					shape.SetShape(p);
				}
				return;
			}

			if (typedraw == DrawObjectType.Rectangle)
			{
				var shape = this._aliveShape as GSRectangle;
				if (shape != null)
				{
					shape.SetShape(p);
				}
				return;
			}

			if (typedraw == DrawObjectType.Ellipse)
			{
				var shape = this._aliveShape as GSEllipse;
				if (shape != null)
				{
					shape.SetShape(p);
				}
			}
			if (typedraw == DrawObjectType.Wedge)
			{
				var shape = this._aliveShape as GSWedge;
				if (shape != null)
				{
					shape.SetShape(p);
				}
				return;
			}
			if (typedraw == DrawObjectType.Sway)
			{
				var shape = this._aliveShape as GSSway;
				if (shape != null)
				{
					shape.SetShape(p);
				}
				return;
			}
			if (typedraw == DrawObjectType.Spline)
			{
				var shape = this._aliveShape as GSSpline;
				if (shape != null)
				{
					shape.SetShape(p);
				}
				return;
			}
			if (typedraw == DrawObjectType.Text)
			{
				var shape = this._aliveShape as GSText;
				if (shape != null)
				{
					shape.SetShape(p);
				}
				return;
			}

		}

		// define the canvas page
		private void LeftCanvas_MouseDown(object sender, MouseButtonEventArgs e)
		{
			// The left canvas passes its own data and canvas. The right canvas does the same
			// through its handlers in MainWindow.xaml.cs.
			DoMouseDown(e, leftCanvasData, leftCanvas);
		}

		// define the canvas page
		private void LeftCanvas_MouseMove(object sender, MouseEventArgs e)
		{
			DoMouseMove(e, leftCanvasData, leftCanvas);
		}

		// define the canvas page
		private void LeftCanvas_MouseUp(object sender, MouseButtonEventArgs e)
		{
			DoMouseUp(e, leftCanvasData, leftCanvas);
		}
	}
}
