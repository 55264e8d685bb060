/*
 * Autocomplete over NamedEntity values that matches the typed Query against each entity's Name, by
 * prefix or by substring, using the CaseSensitive flag. The text inserted for a chosen value is
 * its Name followed by AppendSuffix. With the default ", ", choosing "Fire" inserts "Fire, ",
 * ready for the next comma-separated term.
 */
using UIMod.Unity.DataObjects;

namespace UIMod.Unity.Widgets
{
    public class AutocompleteNamedEntity : UIWidgets.AutocompleteCustom<NamedEntity, ListViewNamedEntityComponent, ListViewNamedEntity>
    {
        //
        // Fields
        //

        public string AppendSuffix = ", ";

        //
        // Methods
        //

        public override bool Startswith(NamedEntity value)
        {
            return UIWidgets.UtilitiesCompare.StartsWith(value.Name, (string)Query, CaseSensitive);
        }

        public override bool Contains(NamedEntity value)
        {
            return UIWidgets.UtilitiesCompare.Contains(value.Name, (string)Query, CaseSensitive);
        }

        protected override string GetStringValue(NamedEntity value)
        {
            return value.Name + AppendSuffix;
        }
    }
}
