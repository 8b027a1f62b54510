// Replacement for the maker's GenericUtilities library (not available): one item set, its root
// and a register of its folders by id.
using System.Collections.Generic;
using System.Linq;

namespace GenericUtilities
{
    public class GenericItemDatabase
    {
        private Dictionary<string, GenericItem> _folders = new Dictionary<string, GenericItem>();

        public GenericItemDatabase(GenericItem root)
        {
            RootItem = root;
            root.Database = this;
            _folders[root.ItemID] = root;
        }

        public GenericItem RootItem { get; private set; }

        public GenericItem FindFolder(string id)
        {
            GenericItem folder;
            return id != null && _folders.TryGetValue(id, out folder) ? folder : null;
        }

        public GenericItem FindFolderByPath(string path)
        {
            return _folders.Values.FirstOrDefault(f => f.ItemPath == path);
        }

        public void AddFolder(string id, GenericItem folder, bool attachToParent)
        {
            folder.Database = this;
            _folders[id] = folder;
            if (attachToParent)
            {
                GenericItem parent = FindFolder(folder.ParentID) ?? RootItem;
                parent.AddChild(folder);
            }
        }

        public void RemoveItem(string id)
        {
            foreach (var folder in _folders.Values)
                folder.ChildItems.Remove(id);
        }

        public void RemoveFolder(string id)
        {
            GenericItem folder = FindFolder(id);
            if (folder == null)
                return;
            if (folder.Parent != null)
                folder.Parent.RemoveChild(folder);
            _folders.Remove(id);
            foreach (var sub in _subFolders(folder))
                _folders.Remove(sub.ItemID);
        }

        private IEnumerable<GenericItem> _subFolders(GenericItem folder)
        {
            foreach (var child in folder.ChildFolders.Values)
            {
                yield return child;
                foreach (var sub in _subFolders(child))
                    yield return sub;
            }
        }

        /// <summary>
        /// Rebuilds every ItemPath: the root's is its name, any other the parent's path, "\" and
        /// its name.
        /// </summary>
        public void RefreshFolderPaths()
        {
            RootItem.ItemPath = RootItem.ItemName;
            _refreshPaths(RootItem);
        }

        private void _refreshPaths(GenericItem folder)
        {
            foreach (var item in folder.ChildFolders.Values.Concat(folder.ChildItems.Values))
            {
                item.ItemPath = folder.ItemPath + "\\" + item.ItemName;
                if (item.ItemType == GenericItem.ItemTypes.FOLDER)
                    _refreshPaths(item);
            }
        }
    }
}
