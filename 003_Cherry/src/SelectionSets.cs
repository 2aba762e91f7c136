/*
 * Gives a command a view of the document's current selection and a way to ask the user for one.
 * SelectOnScreen installs a box-select tool and sets Doc.ENDCOMM, then spins until other code
 * clears the flag; Count and the indexer read Doc.Selections directly, and Filter trims that list
 * to the types in TypeS.
 */
using System;
using System.Linq;
using Bamboo;

namespace Cherry
{
    public class SelectionSets
    {
        Drawing Doc;
        public Type[] TypeS;
        public SelectionSets(Drawing d)
        {
            Doc = d;

        }
        public void SelectOnScreen(string txt = "选择对象")
        {
            Doc.Tool = new Selection_TooLBoxSelect(this, txt);
            Doc.ENDCOMM = true;
            while (Doc.ENDCOMM) ;
        }
        public int Count
        {
            get { return Doc.Selections.Count; }
        }
        public Entity this[int i]
        {
            get { return Doc.Selections[i]; }
        }
        public void Filter()
        {
            if (Count > 0)
                if (TypeS != null && TypeS.Length > 0)
                {
                    // Walks backwards so RemoveAt does not shift entries still to be visited.
                    // Contains compares exact runtime types, so a subclass of a listed type is
                    // removed.
                    for (int i = Count - 1; i >= 0; i--)
                    {
                        var v = this[i];
                        var t = v.GetType();

                        if (!TypeS.Contains(t))
                        {
                            this[i].isSelected = false;
                            Doc.Selections.RemoveAt(i);
                        }
                    }

                }
            // Pinchs are cleared and the view repainted even when nothing was filtered.
            Doc.Pinchs.Clear();
            Doc.DPaint();
        }

    }
}
