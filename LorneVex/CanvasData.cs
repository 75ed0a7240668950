using System.Collections.Generic;

namespace LorneVex
{
    public class CanvasData
    {
        public System.Windows.Point ptstart; 
        public System.Windows.Point ptend; 
        public System.Windows.Point pttemp; 
        public int current;
        /// <summary>
        /// Undo: takes the last mark off its canvas and keeps it in listtemp for AddLast.
        /// </summary>
        public void RemoveLast()
        {
            if (listdraws.Count > 0)
            {
                var item = (IGSShape)listdraws[listdraws.Count - 1];
                item.Remove();
                listdraws.RemoveAt(listdraws.Count - 1);
                listtemp.Add(item);
            }
        }
        /// <summary>
        /// Redo: puts the last undone mark back on its canvas and at the end of listdraws.
        /// </summary>
        public void AddLast()
        {
            if (listtemp.Count > 0)
            {
                var item = (IGSShape)listtemp[listtemp.Count - 1];
                item.Add();
                listtemp.RemoveAt(listtemp.Count - 1);
                listdraws.Add(item);
            }
        }
        public System.Collections.ArrayList listdraws = new System.Collections.ArrayList();
        public System.Collections.ArrayList listtemp = new System.Collections.ArrayList();
        public CanvasData()
        {
        }
        public void ClearAll()
        {
            listdraws = new System.Collections.ArrayList();
            ClearTemp();
        }
        public void ClearTemp()
        {
            listtemp = new System.Collections.ArrayList();
            ptstart.X = 0;    ptstart.Y=0; ptend.X = 0; ptend.Y=0; pttemp.X=0;  pttemp.Y=0;
        }

    }
}
