/*
 * Read-only pair of a decoration and its count, which DecorationsCase returns as a snapshot. The
 * quantity is copied at creation, so later additions to the case don't change rows already handed
 * out.
 */
namespace Vellezo.Dorvevan.Characters.Decorations
{
    public class DecorationRow
    {
        private Decoration decoration;
        private int quantity;

        public DecorationRow(Decoration decoration, int quantity)
        {
            this.decoration = decoration;
            this.quantity = quantity;
        }

        public Decoration Decoration
        {
            get
            {
                return decoration;
            }
            private set
            {
                decoration = value;
            }
        }

        public int Quantity
        {
            get
            {
                return quantity;
            }
            private set
            {
                quantity = value;
            }
        }
    }
}
