/*
 * A base type for column outlines. Its virtual members return null or false, or do nothing, so
 * callers must handle those results unless a subclass such as ColumnArc overrides them.
 */
using System.Collections.Generic;
using System.Linq;
using Cherry; using Bamboo;
using System.Windows.Forms;
using WallColumn;
namespace WallColumn
{
    public class ColumnLine : Entity
    {
        public virtual ColumnLine Mirro(Line2D L)
        {
            return null;
        }
        public virtual void InsertArc()
        {

        }
        public virtual void AddZ_Bar(string s)
        {

        }
        public virtual double[] GetX()
        {
            return null;
        }
        public virtual double[] GetY()
        {
            return null;
        }
        public virtual Entity Entity4()
        {
            return null;
        }
        public Z_Bar CoinZbar(Point2D pt)
        {
            if (Document == null) return null;
            List<Z_Bar> zlist = Document.OfType<Z_Bar>();

            // Returns the first Z_Bar whose point, combined with pt by the & operator, gives less
            // than 570. It returns null without a Document or when nothing matches.
            return zlist.FirstOrDefault(a => (a.Point & pt) < 570d);
        }
        public virtual bool RLine(Line2D L)
        {
            return false;
        }
    }

}
