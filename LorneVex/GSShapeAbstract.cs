/*
 * Base for shapes edited by two square handles, r1 and r2, both 5 by 5 and filled with the shape's
 * brush. HitTest reports whether either handle is under the mouse and sets theFirstNode when it is
 * r1. Derived classes read theFirstNode in SetShape to decide what to move.
 */
using System;

using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace LorneVex
{
    abstract class GSShapeAbstract : IGSShape
    {
        protected Rectangle r1;
        protected Rectangle r2;

        protected bool theFirstNode = false;

        abstract public void SetShape(Point p);

        abstract public void Remove();

        abstract public void Add();

        public GSShapeAbstract(Brush brush)
        {
            r1 = new Rectangle();
            r1.Width = 5;
            r1.Height = 5;
            r1.Fill = brush;

            r2 = new Rectangle();
            r2.Width = 5;
            r2.Height = 5;
            r2.Fill = brush;
        }

        /// <summary>
        /// p is not used; the result comes only from the handles' IsMouseOver.
        /// </summary>
        public virtual Boolean HitTest(Point p)
        {
            Boolean ret = false;

            //基点を動かしているのか、半径を動かしているのか
            theFirstNode = false;

            if (r1.IsMouseOver || r2.IsMouseOver)
            {
                if (r1.IsMouseOver)
                {
                    theFirstNode = true;
                }

                ret = true;
            }

            return ret;
        }

        public virtual void Finish()
        {
        }
    }
}
