using System.Collections.Generic;

namespace LorneVex
{
    public class CanvasData
    {
        public System.Windows.Point ptstart; 
        public System.Windows.Point ptend; 
        public System.Windows.Point pttemp; 
        public int current;
        public void RemoveLast()
        {
            if (listdraws.Count > 0)
            {
                var item = listdraws[listdraws.Count - 1] as GSWedge;
                if (item != null)
                    item.Remove();
                listdraws.RemoveAt(listdraws.Count - 1);
            }
        }
        public void AddLast()
        {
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
