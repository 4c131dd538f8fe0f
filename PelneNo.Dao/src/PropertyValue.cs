namespace PelneNo.Dao
{
    /// <summary>
    /// One entry of a lookup list (categories, classes, groups ...), with its position in the list.
    /// </summary>
    public class PropertyValue
    {
        protected int id;

        public PropertyValue()
        {
        }

        public PropertyValue(RevizeProperty property, string text, int order)
        {
            this.property = property;
            this.text = text;
            this.order = order;
        }

        protected RevizeProperty property;
        public virtual RevizeProperty Property
        {
            get { return property; }
            set { property = value; }
        }

        protected string text;
        public virtual string Text
        {
            get { return text; }
            set { text = value; }
        }

        protected int order;
        public virtual int Order
        {
            get { return order; }
            set { order = value; }
        }
    }
}
