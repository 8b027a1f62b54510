// Replacement for the maker's FileUtilities library (not available): a rule of an item set.
using GenericUtilities;

namespace FileUtilities
{
    public class RuleDetail : GenericItem
    {
        public RuleDetail(string itemID, string rootID, string itemName) : base(itemID, rootID, itemName)
        {
            ItemType = ItemTypes.Rule;
            DataType = "R";
            Script = string.Empty;
        }

        /// <summary>
        /// The rule's source text, stored by RulesDB.SaveRule.
        /// </summary>
        public string Script { get; set; }

        public bool OverridesChanged { get; set; }

        public override void ResetItemProperties()
        {
            base.ResetItemProperties();
            OverridesChanged = false;
        }
    }
}
