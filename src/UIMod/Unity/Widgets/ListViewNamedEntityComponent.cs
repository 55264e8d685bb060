/*
 * One row of a ListViewNamedEntity. SetData stores the item and calls UpdateView. UpdateView
 * writes the item's Name to the Name label. It writes the item's count only when both the Quantity
 * label and the owner's Quantity map are set. LocaleChanged repaints the row with the same logic.
 */
using UIMod.Unity.DataObjects;
using UIWidgets;

namespace UIMod.Unity.Widgets
{
    public class ListViewNamedEntityComponent : ListViewItem, IViewData<NamedEntity>
    {
        //
        // Fields
        //

        public TextAdapter Name;
        public TextAdapter Quantity;

        //
        // Properties
        //

        public NamedEntity Item { get; protected set; }

        /// <summary>
        /// Owner cast to the typed list; the as-cast yields null when the owner is some other list
        /// type.
        /// </summary>
        public ListViewNamedEntity TypedOwner => Owner as ListViewNamedEntity;

        //
        // Methods
        //

        public virtual void SetData(NamedEntity item)
        {
            Item = item;

            UpdateView();
        }

        protected void UpdateView()
        {
            if (Name != null)
            {
                Name.text = Item.Name;
            }

            if (Quantity != null && TypedOwner.Quantity != null)
            {
                var count = TypedOwner.Quantity.Get(Item.Id);

                // N0 adds group separators with no decimals, so 1234 shows as "1,234" under an
                // English culture; a count of zero or less shows an empty label.
                Quantity.text = count > 0 ? count.ToString("N0") : string.Empty;
            }
        }

        public override void LocaleChanged()
        {
            UpdateView();
        }
    }
}
