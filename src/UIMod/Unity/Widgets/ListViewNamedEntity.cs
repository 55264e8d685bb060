/*
 * List view of NamedEntity rows; Quantity, a map keyed by each item's Id, lets rows show a count.
 */
namespace UIMod.Unity.Widgets
{
    using UIMod.Unity.DataObjects;

    public class ListViewNamedEntity : UIWidgets.ListViewCustom<ListViewNamedEntityComponent, NamedEntity>
    {
        //
        // Public fields
        //

        public QuantityDictionary<string> Quantity;
    }
}
