// Replacement for the maker's GenericUtilities library (not available): GenericItem keeps one node
// of an item set (a rule set, folder, rule or user) in memory, with its children and change state.
using System.Collections.Generic;

namespace GenericUtilities
{
    public delegate object EventNotification(object cmd, object data = null);

    public class GenericItem
    {
        public enum ItemTypes { FOLDER, OBJECT, XML, USER, Folder = FOLDER, Rule = OBJECT }

        private string _itemName;
        private string _savedName;
        private string _description = string.Empty;
        private string _rootID;

        public GenericItem()
        {
            ChildFolders = new Dictionary<string, GenericItem>();
            ChildItems = new Dictionary<string, GenericItem>();
            ItemsThatOverride = new Dictionary<string, GenericItem>();
            ItemsToOverride = new Dictionary<string, GenericItem>();
            DataType = string.Empty;
            ItemPath = string.Empty;
            ObjectTypeName = string.Empty;
        }

        public GenericItem(string itemID, string rootID, string itemName) : this()
        {
            ItemID = itemID;
            _rootID = rootID;
            ItemName = itemName;
        }

        public string ItemID { get; set; }
        public ItemTypes ItemType { get; set; }
        public string DataType { get; set; }
        public string ItemPath { get; set; }
        public object Tag { get; set; }
        public string ObjectTypeName { get; set; }
        public bool Core { get; set; }
        public bool Protected { get; set; }
        public string ParentID { get; set; }
        public string LastParentID { get; set; }
        public GenericItem Parent { get; set; }
        public GenericItemDatabase Database { get; set; }
        public Dictionary<string, GenericItem> ChildFolders { get; private set; }
        public Dictionary<string, GenericItem> ChildItems { get; private set; }
        public Dictionary<string, GenericItem> ItemsThatOverride { get; private set; }
        public Dictionary<string, GenericItem> ItemsToOverride { get; private set; }
        public bool Removed { get; set; }
        public bool ItemWasPersisted { get; set; }
        public bool NewItem { get; set; }
        public bool Changed { get; set; }
        public bool DescriptionChanged { get; set; }
        public bool Renamed { get; set; }
        public bool Moved { get; set; }
        public bool ChangingState { get; set; }

        /// <summary>
        /// The first name given is the saved one; a later change marks the item renamed and
        /// changed until UndoRename or ResetItemProperties.
        /// </summary>
        public string ItemName
        {
            get { return _itemName; }
            set
            {
                if (_savedName == null)
                    _savedName = value;
                else if (value != _itemName)
                {
                    Renamed = value != _savedName;
                    Changed = true;
                }
                _itemName = value;
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                if (value != _description)
                    DescriptionChanged = true;
                _description = value ?? string.Empty;
            }
        }

        public string TypeName
        {
            get
            {
                switch (ItemType)
                {
                    case ItemTypes.FOLDER: return "Folder";
                    case ItemTypes.XML: return "Set";
                    case ItemTypes.USER: return "User";
                }
                return DataType == "R" ? "Rule" : "Item";
            }
        }

        /// <summary>
        /// The name, marked with a trailing "*" while unsaved changes exist.
        /// </summary>
        public string FormattedName
        {
            get { return Changed || DescriptionChanged || NewItem ? _itemName + " *" : _itemName; }
        }

        public bool IsRootType
        {
            get { return ItemType == ItemTypes.XML; }
        }

        public GenericItem RootItem
        {
            get
            {
                if (Database != null)
                    return Database.RootItem;
                return Parent != null ? Parent.RootItem : this;
            }
        }

        public string RootID
        {
            get { return string.IsNullOrEmpty(_rootID) ? RootItem.ItemID : _rootID; }
            set { _rootID = value; }
        }

        public int ChildrentCount
        {
            get { return ChildFolders.Count + ChildItems.Count; }
        }

        public void UndoRename()
        {
            _itemName = _savedName;
            Renamed = false;
        }

        /// <summary>
        /// Records the move; the item changes Parent only when the destination adds it.
        /// </summary>
        public void Move(GenericItem dest)
        {
            LastParentID = ParentID;
            ParentID = dest.ItemID;
            Moved = true;
            Changed = true;
        }

        public void UndoMove()
        {
            ParentID = LastParentID;
            Moved = false;
        }

        /// <summary>
        /// Leaves the dictionary alone when the child is already in it, so it can be called while
        /// that dictionary is enumerated.
        /// </summary>
        public void AddChild(GenericItem item)
        {
            item.Parent = this;
            item.ParentID = ItemID;
            item.Database = Database;
            var dic = item.ItemType == ItemTypes.FOLDER ? ChildFolders : ChildItems;
            if (!dic.ContainsKey(item.ItemID))
                dic.Add(item.ItemID, item);
        }

        public void RemoveChild(GenericItem item)
        {
            ChildFolders.Remove(item.ItemID);
            ChildItems.Remove(item.ItemID);
        }

        /// <summary>
        /// Clears the Tag (tree node) of every descendant, not its own.
        /// </summary>
        public void DetachAll()
        {
            foreach (var child in ChildFolders.Values)
            {
                child.Tag = null;
                child.DetachAll();
            }
            foreach (var child in ChildItems.Values)
                child.Tag = null;
        }

        /// <summary>
        /// The ancestors of the item, the root on top; includeSelf puts the item at the bottom.
        /// </summary>
        public Stack<GenericItem> FindParents(bool includeSelf)
        {
            var stack = new Stack<GenericItem>();
            if (includeSelf)
                stack.Push(this);
            for (var p = Parent; p != null; p = p.Parent)
                stack.Push(p);
            return stack;
        }

        /// <summary>
        /// After a save: the current state becomes the saved one.
        /// </summary>
        public virtual void ResetItemProperties()
        {
            Changed = DescriptionChanged = Renamed = Moved = NewItem = false;
            ItemWasPersisted = true;
            _savedName = _itemName;
            LastParentID = ParentID;
        }
    }
}
