/*
 * Hosts a TreeView that works in one of two modes, chosen by the last load call. LoadItems shows
 * GenericItem databases, with search, cut and paste, rename, undo and custom commands. LoadXml
 * shows a read-only XML outline instead and sets _xmlActive, which makes most mouse and key
 * handlers return at once. In item mode each GenericItem and its TreeNode point at each other
 * through their Tag properties. Child nodes are built lazily by _refreshObjectList when a folder
 * is selected or expanded. The string _mouseActions records recent mouse and key gestures so that
 * AfterSelect can tell a user's selection from a programmatic one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using GenericUtilities;

namespace CommonControls {
    /// <summary>
    /// Common tree manipulation controll.
    /// </summary>
    public class CustomTree : UserControl {
        #region Private Members

        /// <summary>
        /// Static, so one image list is shared by every CustomTree instance. The UseImages setter
        /// assigns it to the tree.
        /// </summary>
        private static ImageCollection         _imageCollection = new ImageCollection();

        private int                         _defaultImageIndex;
        private int                         _defaultSelectedImageIndex;

        /// <summary>
        /// Node marked for a later paste and shown in bold. It is cleared after a successful paste,
        /// by Escape, or by setting CutNode to null.
        /// </summary>
        private TreeNode                    _cutNode;
        private TreeNode                    _copyNode;
        /// <summary>
        /// Node that ActiveNode currently paints with the selection colours. It is restored to the
        /// tree's colours when another node becomes active.
        /// </summary>
        private TreeNode                    _lastSelectedNode;

        private bool                        _debugging                  = false;
        private bool                        _readOnly                   = false;
        /// <summary>
        /// True after LoadXml and false after LoadItems. While set, most handlers, the search and
        /// the context menu do nothing, and AfterSelect only shows text nodes.
        /// </summary>
        private bool                        _xmlActive                  = false;

        /// <summary>
        /// Results of the last search, in depth-first order: matching folders first, then matching
        /// child items of each folder. _searchIndex points into this list.
        /// </summary>
        private List<GenericItem>           _foundItems;

        private bool                        _allowSelection             = false;
        
        private bool                        _propertiesExpanded         = false;

        /// <summary>
        /// Client callbacks stored as plain delegates. Each call site checks for null before
        /// invoking one, so a callback that is not set is skipped.
        /// </summary>
        private event EventNotification     _itemSelectedEvent;
        private event EventNotification     _clientTextEvent;
        private event EventNotification     _getNextIdEvent;
        private event EventNotification     _clientSearchEvent;
        private event EventNotification     _adjustItemEvent;
        private event EventNotification     _itemCheckedEvent;

        /// <summary>
        /// Two shared template items used as the Tag of every node built from XML. Element nodes
        /// get _xmlFolder and text nodes get _xmlObject.
        /// </summary>
        private GenericItem                 _xmlFolder;
        private GenericItem                 _xmlObject;

        /// <summary>
        /// Never changed in this class, so Search with no start node always takes the skip branch.
        /// </summary>
        private bool                        skipFirstNode               = true;

        #endregion // Private Members

        #region Designer Members

        private System.ComponentModel.IContainer    components          = null;
        private Panel                               panel1;
        private TreeView                            baseTree;
        private Panel                               panelSearchText;
        private Button                              btnSearch;
        private TextBox                             txtSearch;
        private Label                               lblSearchResult;
        private Panel                               panel2;
        private ToolStrip                           toolStrip1;
        private ToolStripLabel                      lblItemName;
        private ToolStripButton                     btnCollapse;
        private ToolStripButton                     btnExpand;
        private Splitter                            splitter1;
        private Panel                               panelProperties;
        private RichTextBox                         txtProperties;

        #endregion // Designer Members

        #region Private Properties

        private Color                       _selectBackColor            = Color.Navy;
        private Color                       _selectForeColor            = Color.White;

        /// <summary>
        /// Holds the gesture tokens appended or overwritten by the mouse and key handlers, for
        /// example "DOWN,NODE_MOUSE_CLICK_RIGHT,". AfterSelect and the context menu read these
        /// tokens back.
        /// </summary>
        private string                      _lastError                  = string.Empty;
        private string                      _mouseActions               = string.Empty;

        private bool                        _folderControlEnabled       = true;

        private bool                        _useImages                  = true;

        /// <summary>
        /// The value -2 means the search has been cleared, not run. _locateItemInTree uses it to
        /// tell "nothing searched" from "searched, nothing found".
        /// </summary>
        private int                         _searchIndex                = -2;

        private bool                        _showMoreOptions            = true;

        private string                      _lastSearchText             = string.Empty;

        /// <summary>
        /// Keyed by CommandName. AddCustomCommand keeps the first command registered under a name
        /// and ignores later ones.
        /// </summary>
        private Dictionary<string, CustomCommand>  _customCommands      = new Dictionary<string, CustomCommand>();

        /// <summary>
        /// Replaced by LoadItems. The search, _findFolder and the undo-move lookup walk every
        /// database in this dictionary.
        /// </summary>
        private Dictionary<string, GenericItemDatabase> _databases      = new Dictionary<string, GenericItemDatabase>();

        #endregion // Private Properties

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public CustomTree() {
            InitializeComponent();

            // The search bar stays hidden until Ctrl+F or ActivateFind shows it.
            this.panelSearchText.Visible = false;

            // Built once per control and shared by every element node from every LoadXml call, so
            // these items carry no per-node state.
            _xmlFolder              = new GenericItem("1", null, "folder_node");
            _xmlFolder.ItemType     = GenericItem.ItemTypes.FOLDER;

            // DataType "T" is the marker AfterSelect checks in XML mode to copy a text node's
            // content into the properties box.
            _xmlObject              = new GenericItem("2", null, "item_node");
            _xmlObject.ItemType     = GenericItem.ItemTypes.OBJECT;
            _xmlObject.DataType     = "T";
        }

        #endregion // Constructors

        #region Properties

        /// <summary>
        /// Get the last error message.
        /// </summary>
        public string LastError {
            get { return _lastError; }
        }

        /// <summary>
        /// Get the base tree.
        /// </summary>
        public TreeView BaseTree {
            get { return this.baseTree; }
        }

        /// <summary>
        /// Get the count of top-level nodes.
        /// </summary>
        public int Count {
            get { return this.BaseTree.Nodes.Count; }
        }
        
        /// <summary>
        /// Get/Set the default image index for the nodes.
        /// </summary>
        public int ImageIndex {
            get { return _defaultImageIndex; }
            set { _defaultImageIndex = value; }
        }

        /// <summary>
        /// Get/Set the default selected image index for the nodes.
        /// </summary>
        public int SelectedImageIndex {
            get { return _defaultSelectedImageIndex; }
            set { _defaultSelectedImageIndex = value; }
        }

        /// <summary>
        /// Get next id event.
        /// </summary>
        public EventNotification GetNextIdEvent {
            get { return _getNextIdEvent; }
            set { _getNextIdEvent = value; }
        }

        /// <summary>
        /// Get item selected event.
        /// </summary>
        public EventNotification ItemSelectedEvent {
            get { return _itemSelectedEvent; }
            set { _itemSelectedEvent = value; }
        }

        /// <summary>
        /// Get client text event.
        /// </summary>
        public EventNotification ClientTextEvent {
            get { return _clientTextEvent; }
            set { _clientTextEvent = value; }
        }

        /// <summary>
        /// Get client search event.
        /// </summary>
        public EventNotification ClientSearchEvent {
            get { return _clientSearchEvent; }
            set { _clientSearchEvent = value; }
        }
        
        /// <summary>
        /// Get adjust item event.
        /// </summary>
        public EventNotification AdjustItemEvent {
            get { return _adjustItemEvent; }
            set { _adjustItemEvent = value; }
        }

        /// <summary>
        /// Get item check/uncheck event.
        /// </summary>
        public EventNotification ItemCheckedEvent {
            get { return _itemCheckedEvent; }
            set { _itemCheckedEvent = value; }
        }
        
        /// <summary>
        /// Get/Set switch for folder edit control through context menu.
        /// </summary>
        public bool FolderControlEnabled {
            get { return _folderControlEnabled; }
            set { _folderControlEnabled = value; }
        }

        /// <summary>
        /// Get/Set properties expanded mode.
        /// </summary>
        public bool PropertiesExpanded {
            get { return _propertiesExpanded; }
            set {
                    _propertiesExpanded = value;
                    // The view update is skipped in the designer. CustomTree_Load applies the
                    // setting again at run time.
                    if (!this.DesignMode)
                        _adjustPropertiesView();
            }
        }

        /// <summary>
        /// Get/Set switch for using images.
        /// </summary>
        public bool UseImages {
            get { return _useImages; }
            set {
                    _useImages = value;
                    // Turning images on also resets both default indices to the file image,
                    // overwriting any values set earlier through ImageIndex and
                    // SelectedImageIndex.
                    if (_useImages) {
                        this.baseTree.ImageList             = _imageCollection.Images;
                        this._defaultImageIndex             = ImageCollection.imageIndexFile;
                        this._defaultSelectedImageIndex     = ImageCollection.imageIndexFile;
                    }
                    else {
                        // Turning images off only detaches the list. Indices already stored on
                        // nodes and in the defaults are kept.
                        this.baseTree.ImageList             = null;
                    }
            }
        }

        /// <summary>
        /// Get/Set debugging switch.
        /// </summary>
        public bool Debugging {
            get { return _debugging; }
            set { _debugging = value; }
        }

        /// <summary>
        /// Get/Set read only switch.
        /// </summary>
        public bool ReadOnly {
            get { return _readOnly; }
            set { 
                    _readOnly = value;
            }
        }

        /// <summary>
        /// Get/Set allow selection mode.
        /// </summary>
        public bool AllowSelection {
            get { return _allowSelection; }
            // The tree shows checkboxes only while selection is allowed. GetSelectedItems returns
            // an empty list otherwise.
            set { _allowSelection = value; this.baseTree.CheckBoxes = _allowSelection; }
        }

        /// <summary>
        /// Get empty status of the tree.
        /// </summary>
        public bool Empty {
            get { return this.BaseTree.Nodes.Count == 0; }
        }
        /// <summary>
        /// Add the list of commands to be called when right-clicked on specific object.
        /// </summary>
        /// <param name="cmd">Custom command object.</param>
        public void AddCustomCommand(CustomCommand cmd) {
            CustomCommand found;
            // A command whose name is already registered is silently ignored, and the first
            // registration wins.
            if (!_customCommands.TryGetValue(cmd.CommandName, out found))
                _customCommands.Add(cmd.CommandName, cmd);
        }

        /// <summary>
        /// Remove custom command.
        /// </summary>
        /// <param name="name">Name of the command.</param>
        public void RemoveCustomCommand(string name) {
            CustomCommand found;
            if (_customCommands.TryGetValue(name, out found))
                _customCommands.Remove(name);
        }

        /// <summary>
        /// Find and return custom command object by its name.
        /// </summary>
        /// <param name="name">Name of custom command.</param>
        /// <returns></returns>
        public CustomCommand FindCustomCommandByName(string name) {
            CustomCommand found;
            if (_customCommands.TryGetValue(name, out found))
                return found;

            return null;
        }

        /// <summary>
        /// Find and return custom command object by its ShrotCut key.
        /// </summary>
        /// <param name="shortCut">ShortCut key name of custom command.</param>
        /// <returns></returns>
        public CustomCommand FindCustomCommandByShortCut(string shortCut) {
            // Linear scan that returns the first command whose shortcut matches. ProcessCmdKey
            // passes strings such as "ALT_R", and internal calls pass "CMD_ESC" or "CMD_FIND".
            foreach (CustomCommand cmd in _customCommands.Values)
                if (cmd.CommandShortCut == shortCut)
                        return cmd;

            return null;
        }

        /// <summary>
        /// Get/Set cut node.
        /// </summary>
        public TreeNode CutNode {
            get { return _cutNode; }
            set {
                    // Only null is accepted. Any other value is ignored, so a node can only be
                    // marked as cut through the cut handlers. Clearing also restores the regular
                    // font.
                    if (value != null)
                        return;

                    // Removes the bold cut mark before the reference is dropped.
                    if (_cutNode != null)
                        _cutNode.NodeFont = new Font(this.baseTree.Font, FontStyle.Regular);

                    _cutNode = null;
            }
        }

        /// <summary>
        /// Get/Set visible switch for the properties window.
        /// </summary>
        public bool VisibleProperties {
            get { return toolStrip1.Visible; }
            set { toolStrip1.Visible = value; }
        }
        #endregion // Properties

        #region Public Methods

        /// <summary>
        /// Add a node to tree view.
        /// </summary>
        /// <param name="rootNode">Which node in a tree to be used as a root.</param>
        /// <param name="txt">Text to be shown in the tree view.</param>
        /// <param name="item">Associated Generic Item object.</param>
        /// <returns></returns>
        public TreeNode Add(TreeNode rootNode, string txt, GenericItem item) {
            // The item is stored in Tag so that later handlers can cast it back. Item code that
            // does not go through this method also sets item.Tag to the node.
            TreeNode node = new TreeNode(txt);
            node.Tag = item;
            // Image index and foreground colour are both set only while images are on. XML and
            // folder nodes are grey and objects are black. An object's image depends on DataType:
            // "R" gets the rule image, "T" the text image, and anything else the file image.
            if (_useImages) {
                if (item != null) {
                    switch (item.ItemType) {
                        case GenericItem.ItemTypes.XML:
                            node.ImageIndex = node.SelectedImageIndex = ImageCollection.imageIndexXml;
                            node.ForeColor  = Color.Gray;
                            break;
                        case GenericItem.ItemTypes.FOLDER:
                            node.ImageIndex = node.SelectedImageIndex = ImageCollection.imageIndexFolderEmpty;
                            node.ForeColor  = Color.Gray;
                            break;
                        case GenericItem.ItemTypes.OBJECT:
                            if (item.DataType == "R")
                                node.ImageIndex = node.SelectedImageIndex = ImageCollection.imageIndexRule;
                            else
                            if (item.DataType == "T")
                                node.ImageIndex = node.SelectedImageIndex = ImageCollection.imageIndexText;
                            else
                                node.ImageIndex = node.SelectedImageIndex = ImageCollection.imageIndexFile;
                            node.ForeColor  = Color.Black;
                            break;
                    }
                } else {
                    // Nodes without an item fall back to the default indices configured through
                    // the properties or reset by UseImages.
                    node.ImageIndex = _defaultImageIndex;
                    node.SelectedImageIndex = _defaultSelectedImageIndex;
                }
            }
            
            // A null root adds the node at the top level.
            if (rootNode == null)
                this.baseTree.Nodes.Add(node);
            else
                rootNode.Nodes.Add(node);

            return node;
        }

        /// <summary>
        /// Clear the designated node.
        /// </summary>
        /// <param name="tn">Node to be cleared.</param>
        public void Clear(TreeNode tn) {
            // Passing null empties the whole tree. Otherwise only the children of the given node
            // are removed and the node itself stays.
            if (tn == null)
                this.BaseTree.Nodes.Clear();
            else
                tn.Nodes.Clear();
        }

        /// <summary>
        /// Set/Get the active node.
        /// </summary>
        public TreeNode ActiveNode {
            get { return _lastSelectedNode; }
            set {
                    // Repaints the previous node with the tree's own colours. This replaces any
                    // ForeColor set by Add, such as grey for folders.
                    if (_lastSelectedNode != null) {
                        _lastSelectedNode.BackColor = this.baseTree.BackColor;
                        _lastSelectedNode.ForeColor = this.baseTree.ForeColor;
                    }
                    // Null is allowed and simply leaves no node highlighted.
                    _lastSelectedNode           = value;
                    if (_lastSelectedNode != null) {
                        _lastSelectedNode.BackColor = _selectBackColor;
                        _lastSelectedNode.ForeColor = _selectForeColor;
                    }
            }
        }

        /// <summary>
        /// Rebuilds the result list from every loaded database, then shows the first hit. Setting
        /// the index to 0 rather than -2 makes an empty result show "Not found".
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e) {
            _foundItems     = new List<GenericItem>();

            foreach (var db in _databases.Values)
                _searchItems(db.RootItem);

            _searchIndex    = 0;
            _locateItemInTree(SearchDirection.initial);
        }

        private void txtSearch_KeyPress(object sender, KeyPressEventArgs e) {
            // Enter runs the same search as the button. Marking the key handled stops the text box
            // from processing the carriage return.
            if (e.KeyChar == '\r') {
                _foundItems     = new List<GenericItem>();

                foreach (var db in _databases.Values)
                    _searchItems(db.RootItem);

                _searchIndex    = 0;
                _locateItemInTree(SearchDirection.initial);
                e.Handled       = true;
            }
        }

        /// <summary>
        /// Called after any change that could alter names or positions, so stale results are not
        /// navigated. The list is emptied but not set to null, so a later F3 shows a blank label
        /// instead of returning early.
        /// </summary>
        private void _clearSearchResult() {
            if (_foundItems != null)
                _foundItems.Clear();

            _searchIndex                = -2;
            this.lblSearchResult.Text   = string.Empty;
        }

        /// <summary>
        /// Recursive walk in which a folder is added on a case-insensitive name match, then its
        /// subfolders, then its child items. Child items that do not match by name are offered to
        /// the client search callback, which can accept them by returning true. Folders are never
        /// passed to that callback. Empty search text matches every item, because IndexOf with an
        /// empty string returns 0.
        /// </summary>
        private void _searchItems(GenericItem rootItem) {
            // In XML mode no databases are searched, so _foundItems stays empty.
            if (_xmlActive)
                return;

            if (rootItem == null)
                return;

            if (rootItem.ItemName.IndexOf(txtSearch.Text, StringComparison.OrdinalIgnoreCase) != -1)
                _foundItems.Add(rootItem);

            foreach (var item in rootItem.ChildFolders.Values)
                _searchItems(item);

            foreach (var item in rootItem.ChildItems.Values)
                if (item.ItemName.IndexOf(txtSearch.Text, StringComparison.OrdinalIgnoreCase) != -1)
                    _foundItems.Add(item);
                else
                if (_clientSearchEvent != null)
                    if ((bool)_clientSearchEvent(txtSearch.Text, item))
                        _foundItems.Add(item);
        }

        private enum SearchDirection {
            initial,
            forward,
            backward,
        }

        /// <summary>
        /// Moves through _foundItems with wrap-around and selects the hit. With 3 hits, moving
        /// forward from index 2 gives 3, which wraps to 0. Moving backward from 0 gives -1, which
        /// wraps to 2. The initial direction keeps the current index.
        /// </summary>
        private void _locateItemInTree(SearchDirection dir) {
            if (_foundItems == null)
                return;

            // An empty list after a real search shows "Not found". After _clearSearchResult, the
            // -2 sentinel blanks the label instead.
            if (_foundItems.Count == 0) {
                if (_searchIndex != -2) {
                    this.lblSearchResult.Text       = "Not found";
                    this.lblSearchResult.ForeColor  = Color.Red;
                }
                else {
                    this.lblSearchResult.Text = string.Empty;
                }
                return;
            }

            if (dir == SearchDirection.forward)
                _searchIndex++;
            else
            if (dir == SearchDirection.backward)
                _searchIndex--;
            
            if (_searchIndex < 0)
                _searchIndex    = _foundItems.Count - 1;
            else
            if (_searchIndex >= _foundItems.Count)
                _searchIndex    = 0;

            this.lblSearchResult.Text       = string.Format("{0} of {1} found", _searchIndex + 1, _foundItems.Count);
            this.lblSearchResult.ForeColor  = Color.Green;

            // item.Tag is the item's TreeNode. It is null while the item's branch has not been
            // built in the tree.
            var item    = _foundItems[_searchIndex];

            // FindParents returns the ancestors as a stack. Refreshing each one builds the nodes
            // down to the item, so that its Tag gets set.
            if (item.Tag == null) {
                var list = item.FindParents(false);
                _expandBranches(list, item);
            }

            // Folders are refreshed directly. Objects get a fake left-click token first, so
            // AfterSelect treats the programmatic selection like a user click and raises
            // object_selected.
            if (item.Tag != null) {
                if (item.ItemType != GenericItem.ItemTypes.OBJECT)
                    this._refreshObjectList((TreeNode)item.Tag);
                else
                    this._mouseActions = "NODE_MOUSE_CLICK_LEFT";
                baseTree.SelectedNode = (TreeNode)item.Tag;
            }
        }

        /// <summary>
        /// Pops ancestors in stack order and builds each one's children, so every parent node
        /// exists before its child's node is needed.
        /// </summary>
        private void _expandBranches(Stack<GenericItem> list, GenericItem item) {
            while (list.Count > 0) {
                var pop     = list.Pop();
                var node    = (TreeNode)pop.Tag;
                _refreshObjectList(node);
            }
        }

        /// <summary>
        /// Search the tree for a node with the designated name and optionally set it as active node.
        /// </summary>
        /// <param name="searchText">Search for this string.</param>
        /// <param name="setActive">Optionally set found node as active node.</param>
        /// <param name="searchChildren">Optionally include child folders in the search.</param>
        /// <returns></returns>
        public TreeNode Search(string searchText, bool setActive, bool searchChildren) {
            return Search(searchText, setActive, searchChildren, null);
        }

        /// <summary>
        /// Search the tree starting with the designated node for a node with the designated name and optionally set it as active node.
        /// </summary>
        /// <param name="searchText">Search for this string.</param>
        /// <param name="setActive">Optionally set found node as active node.</param>
        /// <param name="searchChildren">Optionally include child folders in the search.</param>
        /// <param name="tn">Root node where the search begins.</param>
        /// <returns></returns>
        public TreeNode Search(string searchText, bool setActive, bool searchChildren, TreeNode tn) {
            // With no start node and a single top-level node, the search starts under that node,
            // so the lone root itself is never matched. With several top-level nodes, the search
            // runs over all of them.
            TreeNode searchNode  = null;

            if (tn == null) {
                if (skipFirstNode) {
                    if (BaseTree.Nodes.Count == 1)
                        tn = BaseTree.Nodes[0];                         
                    searchNode = _searchTree(tn != null ? tn.Nodes : BaseTree.Nodes, searchText, searchChildren);
                } else
                    searchNode = _searchTree(BaseTree.Nodes, searchText, searchChildren);
            } else
                searchNode = _searchTree(tn.Nodes, searchText, searchChildren);
            
            // The match is made active, scrolled into view and selected, which also raises
            // AfterSelect.
            if (searchNode != null) {
                if (setActive) {
                    this.ActiveNode           = searchNode;
                    searchNode.EnsureVisible();
                    this.baseTree.SelectedNode   = searchNode;
                }
            }

            return searchNode;
        }

        /// <summary>
        /// Depth-first, pre-order search that compares TreeNode.Name for an exact, case-sensitive
        /// match. Children are searched only when searchChildren is true, and the first match is
        /// returned.
        /// </summary>
        private TreeNode _searchTree(TreeNodeCollection nodes, string searchText, bool searchChildren) {
            TreeNode searchNode = null;

            foreach (TreeNode tn in nodes) {
                if (tn.Name == searchText)
                    return tn;

                if (tn.Nodes.Count > 0)
                    if (searchChildren) {
                        searchNode = _searchTree(tn.Nodes, searchText, searchChildren);
                        if (searchNode != null)
                            return searchNode;
                    }
            }

            return null;
        }

        /// <summary>
        /// Accept supplied xml string and populate the tree with its content.
        /// </summary>
        /// <param name="xmlText">Xml string.</param>
        public void LoadXml(string xmlText) {
            // Adds a UTF-8 declaration when the text lacks one, so the parsed document always
            // starts with a declaration node.
            if (!xmlText.StartsWith("<?xml"))
                xmlText     = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>" + xmlText;

            // The tree is emptied before parsing. A parse error therefore leaves an empty tree,
            // with _lastError set.
            this.Clear(null);

            XmlDocument doc     = new XmlDocument();
            try {
                doc.LoadXml(xmlText);
                // The first child is usually the declaration, so siblings are walked until an
                // XmlElement is found. If there is none, the last sibling is used as the root.
                XmlNode node    = doc.FirstChild;
                XmlNode prev    = node;
                Type tp         = node.GetType();
                while (tp != typeof(XmlElement)) { // While - bypass all elements except XmlElement (like comments).
                    node        = node.NextSibling;
                    if (node == null) {
                        node    = prev;
                        break;
                    }
                    prev        = node;
                    tp          = node.GetType();
                }
                
                // Adds the "<name>" root as top-level node 0, and _load then fills it.
                CreateDefaultRoot(node);

                _load(BaseTree.Nodes[0], node);
            }
            catch (Exception ex) {
                _lastError  = ex.Message;
            }

            BaseTree.ExpandAll();

            if (BaseTree.Nodes.Count > 0)
                BaseTree.Nodes[0].EnsureVisible();

            // Set even when parsing failed, so the control stays in XML mode until LoadItems is
            // called.
            _xmlActive  = true;
        }

        /// <summary>
        /// Accept supplied XmlNode and populate the tree with its content.
        /// </summary>
        /// <param name="node">XmlNode</param>
        public void LoadXml(XmlNode node) {
            this.Clear(null);

            CreateDefaultRoot(node);
            
            _load(BaseTree.Nodes[0], node);

            BaseTree.ExpandAll();

            if (BaseTree.Nodes.Count > 0)
                BaseTree.Nodes[0].EnsureVisible();

            _xmlActive  = true;
        }

        /// <summary>
        /// Create a generic item from xml node.
        /// </summary>
        /// <param name="node">Xml node</param>
        public GenericItem CreateDefaultRoot(XmlNode node = null, string name = null) {
            // Uses the node's name when a node is given, otherwise the name argument. The root
            // gets a fresh GUID id and the XML item type, which Add draws grey.
            GenericItem genericItem     = new GenericItem(Guid.NewGuid().ToString(), null, node != null ? node.Name : name);
            genericItem.ItemType        = GenericItem.ItemTypes.XML;

            Add(null, string.Format("<{0}>", node != null ? node.Name : name), genericItem);
            return genericItem;
        }

        /// <summary>
        /// Recursively mirrors XML children as tree nodes. An element such as &lt;a
        /// id="1"&gt;hi&lt;/a&gt; becomes "&lt;a id=1&gt;" with a child "hi". Attribute values are
        /// not quoted in the text.
        /// </summary>
        private void _load(TreeNode treeNode, XmlNode xmlNode) {
            foreach (XmlNode node in xmlNode.ChildNodes) {
                GenericItem genericItem = null;
                string txt              = null;
                // Every node other than text, including comments and CDATA, is shown as "<name
                // ...>" and tagged with the shared folder item.
                if (node.Name != "#text") {
                    if (node.Attributes != null && node.Attributes.Count > 0) {
                        StringBuilder sb    = new StringBuilder(string.Format("<{0}", node.Name));
                        foreach (XmlAttribute at in node.Attributes) {
                            sb.Append(" ");
                            sb.Append(at.Name);
                            sb.Append("=");
                            sb.Append(at.Value);
                        }
                        sb.Append(">");
                        txt                 = sb.ToString();
                    }
                    else {
                        txt                 = string.Format("<{0}>", node.Name);
                    }
                    genericItem             = _xmlFolder;
                } else {
                    // A text node's value becomes the node text, and the shared "T" item lets
                    // AfterSelect show it in the properties box.
                    txt                     = node.Value;
                    genericItem             = _xmlObject;
                }

                // Recurses only into nodes that have children. Attributes are not child nodes, so
                // they appear only in the element's text.
                TreeNode child  = Add(treeNode, txt, genericItem);
                if (node.HasChildNodes)
                    _load(child, node);
            }

        }

        /// <summary>
        /// Process shortcut keys.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            // In XML mode, all keys go to the default handling.
            if (_xmlActive)
                return base.ProcessCmdKey(ref msg, keyData);

            KeyEventArgs e      = new KeyEventArgs(keyData);
            string shortCut     = e.KeyCode.ToString();

            // Alt plus a letter runs the custom command whose shortcut is "ALT_" plus that letter.
            // KeyCode names are one character only for letters, so Alt+F1 ("F1") or Alt+1 ("D1")
            // do not qualify.
            if (e.Modifiers == Keys.Alt && 
                shortCut.Length == 1 && 
                shortCut[0] >= 'A' && shortCut[0] <= 'Z') {
                if (_simulateCustomCommand(null, string.Format("ALT_{0}", e.KeyCode.ToString())))
                    return true;
            }
            else {
                switch (e.KeyCode) {
                    case Keys.F:
                        // Most shortcuts here compare Modifiers for equality, so Ctrl+Shift+F
                        // falls through to the base handling.
                        if (e.Modifiers == Keys.Control) {
                            panelSearchText.Visible     = true;
                            txtSearch.Focus();
                            return true;
                        }
                        break;
                    case Keys.S:
                        // HasFlag is used here, so Ctrl+S and Ctrl+Shift+S both match. Shift
                        // selects "save_all_items". The key is consumed even when nothing is
                        // selected.
                        if (e.Modifiers.HasFlag(Keys.Control)) {
                            if (this.baseTree.SelectedNode != null) {
                                if (_clientTextEvent != null) {
                                    string msgText = e.Modifiers.HasFlag(Keys.Shift) ? "save_all_items" : "save_item";
                                    _clientTextEvent(msgText, this.baseTree.SelectedNode);
                                }
                            }
                            return true;
                        }
                        break;
                    case Keys.Z:
                        if (e.Modifiers == Keys.Control) {
                            if (this.baseTree.SelectedNode != null) {
                                // Ctrl+Z undoes a pending rename first. Only when the item is not
                                // renamed is a pending move undone. The node text is refreshed in
                                // either case.
                                var node    = (GenericItem)this.baseTree.SelectedNode.Tag;
                                if (node != null) {
                                    if (node.Renamed) {
                                        node.UndoRename();
                                        AdjustNodeView(node);
                                        _clearSearchResult();
                                    } else if (node.Moved)
                                        _undoItemMove(this.baseTree.SelectedNode);

                                    this.baseTree.SelectedNode.Text = node.FormattedName;
                                }
                            }
                            return true;
                        }
                        break;
                    // Escape does one thing in priority order: it leaves the search box, or it
                    // drops the cut mark, or it runs a "CMD_ESC" custom command. In every case the
                    // search panel is then hidden and the key is consumed.
                    case Keys.Escape:
                        if (panelSearchText.Visible)
                            baseTree.Focus();
                        else if (_cutNode != null) {
                            _cutNode.NodeFont   = new Font(this.baseTree.Font, FontStyle.Regular);
                            _cutNode            = null;
                        }
                        else if (_simulateCustomCommand(null, "CMD_ESC"))
                            return true;
                        
                        panelSearchText.Visible     = false;
                        return true;
                    // F3 steps forward through the search hits and Shift+F3 steps back. Both wrap
                    // around at the ends.
                    case Keys.F3:
                        if (e.Modifiers == Keys.Shift)
                            _locateItemInTree(SearchDirection.backward);
                        else
                            _locateItemInTree(SearchDirection.forward);
                        return true;
                    // Ctrl+X marks the selected node as cut, and Ctrl+V pastes the cut node into
                    // the selected folder.
                    case Keys.X:
                        if (e.Modifiers == Keys.Control) {
                            if (this.baseTree.SelectedNode != null)
                                _cutObjectItem(this.baseTree.SelectedNode);
                            return true;
                        }
                        break;
                    case Keys.C:
                        if (e.Modifiers == Keys.Control) {
                            return true;
                        }
                        break;
                    case Keys.V:
                        if (e.Modifiers == Keys.Control) {
                            if (this.baseTree.SelectedNode != null)
                                _pasteObjectItem(this.baseTree.SelectedNode);
                            return true;
                        }
                        break;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Runs a custom command as if it had been chosen from the context menu. The handler
        /// receives a MenuItem tagged with the selected item, whose parent menu is tagged with the
        /// selected node. The method returns true when the command exists and its RequestEvent does
        /// not return null, even if there is no CommandEvent to run.
        /// </summary>
        private bool _simulateCustomCommand(string name, string shortCut) {
            if (this.baseTree.SelectedNode == null)
                return false;

            GenericItem item    = (GenericItem)this.baseTree.SelectedNode.Tag;

            // A non-null name takes precedence, and the shortcut is used only when name is null.
            CustomCommand cmd   = name != null ? FindCustomCommandByName(name) : FindCustomCommandByShortCut(shortCut);
            // A RequestEvent returning null means the command does not apply to this item. The
            // same rule hides the command in the context menu.
            if (cmd != null && (cmd.RequestEvent == null || (string)cmd.RequestEvent(cmd, item) != null)) {
                if (cmd.CommandEvent == null)
                    return true;

                // The fake menu lets handlers that read mi.Parent.Tag find the node, just as they
                // would from a real context menu.
                ContextMenu cm  = new ContextMenu() {
                    Tag = this.baseTree.SelectedNode
                };
                MenuItem mi     = new MenuItem() {
                    Tag = item
                };
                cm.MenuItems.Add(mi);
                cmd.CommandEvent(mi, new EventArgs());
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// Activate search field. Place cursor in search field.
        /// </summary>
        public void ActivateFind() {
            // Find is not offered in XML mode. Unlike Ctrl+F, this public entry point checks the
            // mode itself.
            if (_xmlActive)
                return;

            this.panelSearchText.Visible = true;
            this.txtSearch.Focus();
        }

        /// <summary>
        /// Activate "Find Next" functionality.
        /// </summary>
        public void ActivateFindNext() {
            _locateItemInTree(SearchDirection.forward);
        }

        /// <summary>
        /// Activate "Find Previous" functionality.
        /// </summary>
        public void ActivateFindPrevious() {
            _locateItemInTree(SearchDirection.backward);
        }

        #endregion // Public Methods

        #region Private Events

        #region MouseAndNodeEvents

        /// <summary>
        /// A right button press appends "DOWN,". A second press without a release in between resets
        /// the log first, so the token appears at most once. Any other button clears the log.
        /// </summary>
        private void baseTree_MouseDown(object sender, MouseEventArgs e) {
            if (_xmlActive)
                return;

            if (_debugging)
                Console.WriteLine("MouseDown 1: mouseEvent = {0}", _mouseActions);

            if (e.Button == MouseButtons.Right)
            {
                // Resets stale gestures from an earlier right press that never reached MouseUp.
                if (_mouseActions.IndexOf("DOWN,") != -1)
                    _mouseActions   = string.Empty;                
                _mouseActions += "DOWN,";
            }
            else
                _mouseActions   = string.Empty;

            if (_debugging)
                Console.WriteLine("MouseDown 2: mouseEvent = {0}", _mouseActions);
        }

        /// <summary>
        /// On right button release, the context menu opens for the active node and the gesture log
        /// is then cleared for the next interaction.
        /// </summary>
        private void baseTree_MouseUp(object sender, MouseEventArgs e) {
            if (_xmlActive)
                return;

            if (_debugging)
                Console.WriteLine("MouseUp 1: mouseEvent = {0}", _mouseActions);

            if (e.Button == MouseButtons.Right)
            {
                TreeNode tnSelected   = ActiveNode;
                if (_debugging)
                    Console.WriteLine("MouseUp 1.1: mouseEvent = {0} | node = [{1}]", _mouseActions, tnSelected == null ? "<null>" : tnSelected.Text);
                // The menu reads _mouseActions to decide whether the click landed on a node, so it
                // must run before the log is cleared.
                _startDataEntryContextMenu(tnSelected, e);
                _mouseActions   = string.Empty;
            }

            if (_debugging)
                Console.WriteLine("MouseUp 2: mouseEvent = {0}", _mouseActions);
        }

        private void baseTree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e) {
            if (_xmlActive)
                return;

            baseTree_NodeMouseClick(sender, e);
        }

        /// <summary>
        /// A left click on an object, folder or root node appends a click token that lets
        /// AfterSelect refresh folders. A right click selects the clicked node, so the context menu
        /// acts on it. Double clicks are routed here as well.
        /// </summary>
        private void baseTree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e) {
            if (_xmlActive)
                return;

            if (_debugging)
                Console.WriteLine("NodeMouseClick 1: mouseEvent = {0} | isExpanded = {1}", _mouseActions, e.Node.IsExpanded);

            // Left clicks on untagged nodes clear the log, so no click-driven refresh follows.
            if (e.Button == MouseButtons.Left)
            {
                if (e.Node.Tag == null)
                    _mouseActions   = string.Empty;
                else {
                    GenericItem item = (GenericItem)e.Node.Tag;
                    if (item.ItemType == GenericItem.ItemTypes.OBJECT || 
                        item.ItemType == GenericItem.ItemTypes.FOLDER ||
                        item.IsRootType)
                        _mouseActions += "NODE_MOUSE_CLICK_LEFT,";
                }
            }
            else
                if (e.Button == MouseButtons.Right)
            {
                // Selecting here raises AfterSelect, which then sees the right-click token.
                _mouseActions += "NODE_MOUSE_CLICK_RIGHT,";
                if (!e.Node.IsSelected)
                    baseTree.SelectedNode = e.Node;
            }

            if (_debugging)
                Console.WriteLine("NodeMouseClick 2: mouseEvent = {0} | isExpanded = {1}", _mouseActions, e.Node.IsExpanded);
        }

        private void baseTree_BeforeCollapse(object sender, TreeViewCancelEventArgs e) {
            if (_xmlActive)
                return;

            if (_debugging)
                Console.WriteLine("BeforeCollapse: mouseEvent = {0} | isExpanded = {1}", _mouseActions, e.Node.IsExpanded);
            // Collapse and expand overwrite the log rather than appending to it. An expand-driven
            // programmatic selection can then be recognised in AfterSelect.
            _mouseActions           = "NODE_COLLAPSING";
        }

        private void baseTree_BeforeExpand(object sender, TreeViewCancelEventArgs e) {
            if (_xmlActive)
                return;

            if (_debugging)
                Console.WriteLine("BeforeExpand: mouseEvent = {0} | isExpanded = {1}", _mouseActions, e.Node.IsExpanded);
            _mouseActions           = "NODE_EXPANDING";
        }

        private void baseTree_KeyDown(object sender, KeyEventArgs e) {
            if (_xmlActive)
                return;

            // Arrow and page navigation mark the next selection as keyboard-driven, which lets
            // AfterSelect refresh folders reached by keyboard.
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Prior || e.KeyCode == Keys.Next)
                _mouseActions       = "NODE_KEY_CLICK";
        }

        /// <summary>
        /// In XML mode, only text nodes fill the properties box, and every selection is reported as
        /// "object_selected". In item mode, objects are always reported, while folders and roots
        /// are reported and refreshed only after a key, a left click, or a programmatic selection
        /// during an expand.
        /// </summary>
        private void baseTree_AfterSelect(object sender, TreeViewEventArgs e) {
            if (_xmlActive) {                
                bool isXmlData  = false;
                // The exact type check requires a GenericItem Tag. In XML mode every node has one
                // of the two shared template items.
                if (e.Node.Tag != null && e.Node.Tag.GetType() == typeof(GenericItem)) {
                    GenericItem item    = (GenericItem)e.Node.Tag;
                    if (item.DataType == "T") {
                        txtProperties.Text  = e.Node.Text;
                        isXmlData           = true;
                    }
                }
                
                if (!isXmlData)
                   txtProperties.Text  = string.Empty;
                
                if (_itemSelectedEvent != null)
                    _itemSelectedEvent("object_selected", e.Node);

                return;
            }

            if (_debugging)
                Console.WriteLine("AfterSelect 1: mouseEvent = {0} | isExpanded = {1}, action = [{2}]", _mouseActions, e.Node.IsExpanded, e.Action);

            // A selection after a click or key appends NODE_SELECTED, which the context menu uses
            // to tell that a node was hit. Other user-driven selections clear the log.
            // Programmatic ones (Action Unknown) keep it.
            if (_mouseActions.IndexOf("NODE_MOUSE_CLICK") != -1 || _mouseActions == "NODE_KEY_CLICK")
                _mouseActions   += ",NODE_SELECTED,";
            else
                if (e.Action != TreeViewAction.Unknown)
                    _mouseActions   = string.Empty;                
            
            // Highlights the node before the client hears about it.
            this.ActiveNode         = e.Node;

            GenericItem selItem     = (GenericItem)e.Node.Tag;
            if (_debugging)
                Console.WriteLine("AfterSelect 1.1: mouseEvent = {0} | isExpanded = {1}, node = [{2}]", _mouseActions, e.Node.IsExpanded, selItem.ItemName);

            if (selItem.ItemType == GenericItem.ItemTypes.OBJECT) {
                if (_itemSelectedEvent != null)
                    _itemSelectedEvent("object_selected", e.Node);
                AdjustNodeView(selItem);
            } else
            if (selItem.ItemType == GenericItem.ItemTypes.FOLDER || selItem.IsRootType) {
                // Limiting refresh to these gestures keeps programmatic selections from rebuilding
                // children.
                if (_mouseActions.IndexOf("NODE_KEY_CLICK") != -1 
                        || _mouseActions.IndexOf("NODE_MOUSE_CLICK_LEFT") != -1 
                        || (_mouseActions.IndexOf("NODE_EXPANDING") != -1 && e.Action == TreeViewAction.Unknown)) {
                    if (_debugging)
                        Console.WriteLine("AfterSelect 1.2: mouseEvent = {0} | isExpanded = {1}", _mouseActions, e.Node.IsExpanded);
                    if (_itemSelectedEvent != null)
                        _itemSelectedEvent("folder_selected", e.Node);
                    _refreshObjectList(e.Node);
                    AdjustNodeView(selItem);
                }
            }

            if (_debugging)
                Console.WriteLine("AfterSelect 2: mouseEvent = {0} | isExpanded = {1}", _mouseActions, e.Node.IsExpanded);
        }

        /// <summary>
        /// Reports each checkbox change with the node's item, as "checked" or "unchecked".
        /// </summary>
        private void baseTree_AfterCheck(object sender, TreeViewEventArgs e) {
            if (_xmlActive)
                return;            

            GenericItem item    = (GenericItem)e.Node.Tag;
            if (_itemCheckedEvent != null)
                _itemCheckedEvent(e.Node.Checked ? "checked" : "unchecked", item);
        }

        #endregion // MouseAndNodeEvents

        #region ContextMenu and Drag and Drop

        /// <summary>
        /// A null or empty id means the first top-level node's item. Otherwise each database is
        /// asked in turn and the first hit is returned, or null if no database has the folder.
        /// </summary>
        private GenericItem _findFolder(string folderID) {
            if (folderID == null || folderID.Length == 0)
                return (GenericItem)baseTree.Nodes[0].Tag;

            foreach (var pair in _databases) {
                GenericItem item    = pair.Value.FindFolder(folderID);
                if (item != null)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Builds the context menu for the node. Rename and undo entries need a direct hit on a
        /// folder or object. Create Folder appears for roots, for folders, and when no node was
        /// hit. Cut appears for folders and objects. Paste and Refresh appear for folders and
        /// roots. Matching custom commands come last. Separators go only between non-empty groups.
        /// </summary>
        private void _startDataEntryContextMenu(TreeNode node, MouseEventArgs e) {
            if (_xmlActive)
                return;

            if (!_folderControlEnabled || _readOnly)
                return;

            if (_debugging)
                Console.WriteLine("_startDataEntryContextMenu: mouseEvent = {0}", _mouseActions);

            ContextMenu cm  = new ContextMenu();
            cm.Tag          = node;

            // A click counts as landing on a node when NodeMouseClick logged a right click or
            // AfterSelect logged a selection during this gesture.
            bool nodeClicked = _mouseActions.IndexOf("NODE_MOUSE_CLICK_RIGHT") != -1 || _mouseActions.IndexOf("NODE_SELECTED") != -1;

            if (node != null && node.Tag != null) {
                GenericItem item                  = (GenericItem)node.Tag;

                if (nodeClicked) {
                    if (item.ItemType == GenericItem.ItemTypes.FOLDER || item.ItemType == GenericItem.ItemTypes.OBJECT) {
                        MenuItem mnuRename  = new MenuItem("Rename");
                        mnuRename.Click     += new EventHandler(renameItem_Click);
                        cm.MenuItems.Add(mnuRename);

                        if (item.Renamed) {
                            MenuItem miUndo = new MenuItem("Undo Rename     Ctrl+Z");
                            miUndo.Click    += new EventHandler(undoRenameItem_Click);
                            cm.MenuItems.Add(miUndo);
                        }
                        if (item.Moved) {
                            MenuItem miMove = new MenuItem("Undo Move      Ctrl+Z");
                            miMove.Click    += new EventHandler(undoMoveItem_Click);
                            cm.MenuItems.Add(miMove);
                        }
                    }
                }

                // Without a direct node hit, Create Folder is still offered, using the active node
                // as the parent.
                if (!nodeClicked || nodeClicked && (item.ItemType == GenericItem.ItemTypes.FOLDER || item.IsRootType)) {
                    if (cm.MenuItems.Count > 0)
                        cm.MenuItems.Add("-");

                    MenuItem miCreateFolder             = new MenuItem("Create Folder");
                    miCreateFolder.Click                += new EventHandler(createFolderItem_Click);
                    cm.MenuItems.Add(miCreateFolder);
                }

                if (item.ItemType == GenericItem.ItemTypes.FOLDER || item.ItemType == GenericItem.ItemTypes.OBJECT) {
                    if (cm.MenuItems.Count > 0)
                        cm.MenuItems.Add("-");

                    string objName = item.ObjectTypeName.Length > 0 ? string.Format("{0}.{1}", item.ObjectTypeName, item.ItemName) : item.ItemName;

                    MenuItem miCutObject                = new MenuItem(string.Format("Cut {0} [{1}]", item.TypeName, objName));
                    miCutObject.Click                   += new EventHandler(cutObjectItem_Click);
                    cm.MenuItems.Add(miCutObject);
                }

                if (item.ItemType == GenericItem.ItemTypes.FOLDER || item.IsRootType) {
                    // Paste is offered only when the cut node is not this folder and is not
                    // already a direct child of it.
                    if (_cutNode != null && (GenericItem)_cutNode.Tag != item) {
                        GenericItem cutItem = (GenericItem)_cutNode.Tag;
                        if (cutItem.ParentID != item.ItemID) {
                            string objName              = cutItem.ObjectTypeName.Length > 0 ? string.Format("{0}.{1}", cutItem.ObjectTypeName, cutItem.ItemName) : cutItem.ItemName;

                            if (cm.MenuItems.Count > 0)
                                cm.MenuItems.Add("-");

                            MenuItem miPasteObject      = new MenuItem(string.Format("Paste {0} [{1}]", cutItem.TypeName, objName));
                            miPasteObject.Click         += new EventHandler(pasteObjectItem_Click);
                            cm.MenuItems.Add(miPasteObject);
                        }
                    }

                    if (cm.MenuItems.Count > 0)
                        cm.MenuItems.Add("-");

                    MenuItem miRefreshItem              = new MenuItem("Refresh");
                    miRefreshItem.Click                 += new EventHandler(refreshFolderItem_Click);
                    cm.MenuItems.Add(miRefreshItem);
                }
                
                // Commands with no RequestedTypes apply to every item type. RequestEvent supplies
                // the menu text, and a null text hides the command. Commands without RequestEvent
                // get an empty caption.
                if (_customCommands.Count > 0) {
                    int i   = 0;
                    foreach (var mcmd in _customCommands.Values) {
                        if (mcmd.RequestedTypes == null || mcmd.RequestedTypes.Contains(item.ItemType)) {
                            string txt  = string.Empty;
                            if (mcmd.RequestEvent != null) {
                                txt     = (string)mcmd.RequestEvent(mcmd, item);
                                if (txt == null)
                                    continue;
                            }
                            // A separator goes before the first command shown, and only when
                            // earlier entries exist.
                            if (i++ == 0 && cm.MenuItems.Count > 0)
                                cm.MenuItems.Add("-");
                            MenuItem micCmd             = new MenuItem(txt);
                            micCmd.Click                += mcmd.CommandEvent;
                            cm.MenuItems.Add(micCmd);
                        }
                    }
                }
            }

            // The menu opens slightly below and right of the mouse, in control coordinates.
            int offsetX = 2, offsetY = 22;
            cm.Tag      = node;
            cm.Show(this, new Point(e.X + offsetX, e.Y + offsetY));
        }
                
        private void copyObjectItem_Click(object sender, EventArgs e) {
            MenuItem mi                             = (MenuItem)sender;
            TreeNode node                           = (TreeNode)mi.Parent.Tag;

            if (node != null && node.Tag.GetType() == typeof(System.Data.DataRow)) {
                System.Data.DataRow dr              = (System.Data.DataRow)node.Tag;
                string itemType                     = Utilities.GetStringValue(dr, "ItemType");
                if (itemType == "<OBJECT>") {
                }
                else
                if (itemType == "<FOLDER>") {
                }
            }
        }

        private void cutObjectItem_Click(object sender, EventArgs e) {
            MenuItem mi                             = (MenuItem)sender;
            TreeNode node                           = (TreeNode)mi.Parent.Tag;
            _cutObjectItem(node);
        }

        /// <summary>
        /// If a "CMD_FIND" custom command applies to the selected node, it runs instead and nothing
        /// is marked. Otherwise only objects and folders can be marked, and marking a new node
        /// removes the bold from the previous one.
        /// </summary>
        private void _cutObjectItem(TreeNode node) {
            if (_simulateCustomCommand(null, "CMD_FIND"))
                return;

            if (node != null) {
                GenericItem item                    = (GenericItem)node.Tag;
                if (item.ItemType == GenericItem.ItemTypes.OBJECT || item.ItemType == GenericItem.ItemTypes.FOLDER) {
                    if (_cutNode != null)
                        _cutNode.NodeFont           = new Font(this.baseTree.Font, FontStyle.Regular);
                    _cutNode                        = node;
                    _cutNode.NodeFont               = new Font(this.baseTree.Font, FontStyle.Bold);
                }
            }
        }

        private void pasteObjectItem_Click(object sender, EventArgs e) {
            MenuItem mi                             = (MenuItem)sender;
            TreeNode node                           = (TreeNode)mi.Parent.Tag;
            _pasteObjectItem(node);
        }

        /// <summary>
        /// Moves the cut item under a folder or root. The item is removed from its old parent and
        /// its node is deleted. Its Tag is then cleared so that refreshing the destination builds a
        /// new node for it. Pasting onto an object, or with nothing cut, does nothing.
        /// </summary>
        private void _pasteObjectItem(TreeNode destNode) {
            if (destNode != null) {
                GenericItem destItem                = (GenericItem)destNode.Tag;
                if (destItem.ItemType == GenericItem.ItemTypes.OBJECT)
                    return;

                if (destItem.ItemType == GenericItem.ItemTypes.FOLDER || destItem.IsRootType) {
                    if (_cutNode != null) {
                        GenericItem srcItem             = (GenericItem)_cutNode.Tag;
                        _cutNode.NodeFont               = new Font(this.baseTree.Font, FontStyle.Regular);

                        // Items can only move within their own root set. Otherwise a message is
                        // shown and the move is refused.
                        if (srcItem.RootID != destItem.RootID) {
                            MessageBox.Show(string.Format("Referential Integrity Violation:\r\n\r\n[{0}] can't be moved out of its set [{1}]", srcItem.ItemName, srcItem.RootItem.ItemName));
                            return;
                        }

                        // Move runs before the old parent is looked up and before DetachAll. The
                        // remove-and-add steps that follow rely on that order.
                        srcItem.Move(destItem);

                        srcItem.DetachAll();

                        GenericItem previousParent      = srcItem.Parent;
                        previousParent.RemoveChild(srcItem);
                        AdjustNodeView(previousParent);
 
                        _cutNode.Remove();
                        // With a null Tag, _populateObjectList treats the item as having no node
                        // and creates one under the destination.
                        srcItem.Tag                     = null;

                        // The old parent is refreshed after the add, so both folders' images and
                        // texts reflect the new child counts.
                        destItem.AddChild(srcItem);
                        _refreshObjectList((TreeNode)previousParent.Tag);
                        _refreshObjectList(destNode);
                        AdjustNodeView(destItem);
                        
                        destNode.Expand();
                        
                        _cutNode                        = null;
                        _clearSearchResult();
                    }
                }
            }
        }

        /// <summary>
        /// Only folders and objects can be renamed. On OK, the name and description are updated and
        /// the node's text and image are redrawn. Search results are cleared because names may have
        /// changed.
        /// </summary>
        private void renameItem_Click(object sender, EventArgs e) {
            MenuItem mi                             = (MenuItem)sender;
            TreeNode node                           = (TreeNode)mi.Parent.Tag;
            GenericItem item                        = (GenericItem)node.Tag;
            
            if (item == null)
                return;
            
            if (item.ItemType != GenericItem.ItemTypes.FOLDER && item.ItemType != GenericItem.ItemTypes.OBJECT)
                return;

            frmRename f                             = new frmRename();
            f.OldName                               = item.ItemName;
            f.ItemTypeName                          = item.TypeName;
            f.Description                           = item.Description;

            // A cancelled dialog leaves the item untouched.
            if (f.ShowDialog() == DialogResult.OK) {
                item.ItemName                       = f.NewName;
                item.Description                    = f.Description;
                AdjustNodeView(item);
                _clearSearchResult();
            }
        }

        /// <summary>
        /// Reverts the name through the item, then redraws the node and drops the search results.
        /// </summary>
        private void undoRenameItem_Click(object sender, EventArgs e) {
            MenuItem mi                             = (MenuItem)sender;
            TreeNode node                           = (TreeNode)mi.Parent.Tag;
            GenericItem item                        = (GenericItem)node.Tag;
            item.UndoRename();
            AdjustNodeView(item);
            _clearSearchResult();
        }

        private void undoMoveItem_Click(object sender, EventArgs e) {
            MenuItem mi                             = (MenuItem)sender;
            TreeNode node                           = (TreeNode)mi.Parent.Tag;
            _undoItemMove(node);
        }

        /// <summary>
        /// Moves an item back under the folder recorded in LastParentID. The existing TreeNode is
        /// reused and reattached to the restored parent's node. If that folder cannot be found,
        /// nothing moves but the search results are still cleared.
        /// </summary>
        private void _undoItemMove(TreeNode tn) {
            GenericItem item                        = (GenericItem)tn.Tag;
            // The current parent node is captured before the node moves, so its view can be
            // updated afterwards.
            TreeNode parent                         = tn.Parent;

            GenericItem parentFolder                = _findFolder(item.LastParentID);
            if (parentFolder != null) {
                // Detaches from the current parent before UndoMove. The calls that follow reattach
                // the item to the folder found by LastParentID.
                item.Parent.RemoveChild(item);

                item.UndoMove();
                parentFolder.AddChild(item);
 
                TreeNode newParentTN                = (TreeNode)parentFolder.Tag;

                tn.Remove();
                newParentTN.Nodes.Add(tn);

                AdjustNodeView((GenericItem)parent.Tag);
                AdjustNodeView(item);

                // Selecting the moved node raises AfterSelect so the client sees the item at its
                // restored place.
                baseTree.SelectedNode               = (TreeNode)item.Tag;
            }
            _clearSearchResult();
        }

        /// <summary>
        /// Asks for a folder name and creates a new folder item under the clicked folder. Duplicate
        /// paths within the same database are refused. The new item is registered with the
        /// database, given a node, and then selected.
        /// </summary>
        private void createFolderItem_Click(object sender, EventArgs e) {
            MenuItem mi                             = (MenuItem)sender;
            TreeNode node                           = (TreeNode)mi.Parent.Tag;
            GenericItem folder                      = (GenericItem)node.Tag;

            frmCreateFolder f                       = new frmCreateFolder();
            f.FolderPath                            = folder.FormattedName;

            if (f.ShowDialog() == DialogResult.OK) {
                string itemID                       = string.Empty;
                // The client can supply ids through GetNextIdEvent. Otherwise a new GUID string is
                // used.
                if (_getNextIdEvent != null)
                    itemID                          = (string)_getNextIdEvent(null, null);
                else
                    itemID                          = Guid.NewGuid().ToString();

                GenericItem item                    = new GenericItem(itemID, folder.RootItem.ItemID, f.FolderName);
                item.ItemType                       = GenericItem.ItemTypes.FOLDER;
                item.NewItem                        = true;
                item.Description                    = f.Desription;
                // Paths join the parent path and the new name with a backslash, for example
                // "Root\Rules" plus "New" gives "Root\Rules\New".
                item.ItemPath                       = string.Format(@"{0}\{1}", folder.ItemPath, item.ItemName);

                // The duplicate check runs before AddChild, so a refused name leaves the folder
                // unchanged.
                if (folder.Database.FindFolderByPath(item.ItemPath) != null) {
                    MessageBox.Show(string.Format("Folder named [{0}] already exists under [{1}]", f.FolderName, folder.ItemName));
                    return;
                }

                folder.AddChild(item);

                // The node and item are linked here, so the refresh below restyles this node
                // instead of adding a second one.
                TreeNode newNode                    = node.Nodes.Add(item.ItemName);
                newNode.Tag                         = item;
                item.Tag                            = newNode;
                folder.Database.AddFolder(item.ItemID, item, false);

                _refreshObjectList(node);
                _clearSearchResult();
                baseTree.SelectedNode               = newNode;
                if (_itemSelectedEvent != null)
                    _itemSelectedEvent("folder_selected", newNode);
            }
        }

        /// <summary>
        /// Rebuilds a folder's children from scratch: detach the items, drop the child nodes, then
        /// repopulate.
        /// </summary>
        private void refreshFolderItem_Click(object sender, EventArgs e) {
            MenuItem mi                             = (MenuItem)sender;
            TreeNode node                           = (TreeNode)mi.Parent.Tag;
            GenericItem folder                      = (GenericItem)node.Tag;

            folder.DetachAll();
            node.Nodes.Clear();

            _refreshObjectList(node);
            _clearSearchResult();
        }

        /// <summary>
        /// Handles drops that carry a TreeNode payload. Both nodes' Tags are read as DataRows with
        /// ItemType and FolderID columns. The drop proceeds only onto a "&lt;FOLDER&gt;" target
        /// with a FolderID. A folder source also needs a FolderID. The source is then cloned under
        /// the target and removed from its old place.
        /// </summary>
        private void baseTree_DragDrop(object sender, DragEventArgs e) {
            if (_xmlActive)
                return;

            // Check that the data being moved is a TreeNode.
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false)) {
                // Retrieve the client coordinates of the mouse position.
                Point targetPoint                   = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
 
                // Select the node at the mouse position.
                TreeNode targetNode                 = ((TreeView)sender).GetNodeAt(targetPoint);
                System.Data.DataRow targetDataRow   = (System.Data.DataRow)targetNode.Tag;
                string targetItemType               = Utilities.GetStringValue(targetDataRow, "ItemType");
                if (targetItemType != "<FOLDER>")
                    return;

                string targetFolderId               = Utilities.GetStringValue(targetDataRow, "FolderID");
                if (targetFolderId == null)
                    return;

                // Retrieve the node that was dragged.
                TreeNode sourceNode                 = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
                System.Data.DataRow sourceDataRow   = (System.Data.DataRow)sourceNode.Tag;
                string sourceItemType               = Utilities.GetStringValue(sourceDataRow, "ItemType");
                if (sourceItemType == "<FOLDER>") {
                    string sourceFolderId           = Utilities.GetStringValue(sourceDataRow, "FolderID");
                    if (sourceFolderId == null)
                        return;

                    targetNode.Nodes.Add((TreeNode)sourceNode.Clone());
                    targetNode.Expand();
                    sourceNode.Remove(); // Remove the drop node from its current location.
                }
                else 
                if (sourceItemType == "<OBJECT>") {
                    targetNode.Nodes.Add((TreeNode)sourceNode.Clone());
                    targetNode.Expand();
                    sourceNode.Remove();  
                }
            }
        }

        /// <summary>
        /// Every drag entering the tree is offered as a move.
        /// </summary>
        private void baseTree_DragEnter(object sender, DragEventArgs e) {
            e.Effect                    = DragDropEffects.Move;
        }

        private void baseTree_DragLeave(object sender, EventArgs e) {
        }

        private void baseTree_DragOver(object sender, DragEventArgs e) {
        }

        #endregion // Drag and Drop

        #endregion // Private events

        #region Public Methods

        /// <summary>
        /// Load all items by first loading core items, then protected, and lastly customer's items.
        /// </summary>
        /// <param name="databases">Databases dictionary.</param>
        /// <returns></returns>
        public bool LoadItems(Dictionary<string, GenericItemDatabase> databases) {
            // Clears the tree and the search state, then adds one top-level node per database
            // root. Children are not built here; ResetItems builds the first root's children at
            // the end.
            baseTree.Nodes.Clear();
            _databases          = databases;
            _clearSearchResult();
            TreeNode rootNode   = null;
            
            if (baseTree.Nodes.Count == 0) {                
                // Three passes fix the root order: core roots, then protected non-core roots, then
                // the rest. Each root falls into exactly one pass, for example Core and Protected
                // lands in the first pass only.
                for (int t = 0; t < 3; t++) {
                    foreach (var pair in databases) {
                        bool include;
                        if (t == 0)
                            include = pair.Value.RootItem.Core;
                        else
                        if (t == 1)
                            include = !pair.Value.RootItem.Core && pair.Value.RootItem.Protected;
                        else
                            include = !pair.Value.RootItem.Protected && !pair.Value.RootItem.Core;

                        if (!include)
                            continue;

                        rootNode                                = baseTree.Nodes.Add(pair.Value.RootItem.ItemName);
                        // Unprotected XML roots get the customer image, core roots the server
                        // image, and all others the rule-set image.
                        if (pair.Value.RootItem.ItemType == GenericItem.ItemTypes.XML && !pair.Value.RootItem.Protected)
                            rootNode.ImageIndex = rootNode.SelectedImageIndex = ImageCollection.imageIndexCustomer;
                        else
                        if (pair.Value.RootItem.Core)
                            rootNode.ImageIndex = rootNode.SelectedImageIndex = ImageCollection.imageIndexServer;
                        else
                            rootNode.ImageIndex = rootNode.SelectedImageIndex = ImageCollection.imageIndexRuleSet;
                        rootNode.Tag                            = pair.Value.RootItem;
                        pair.Value.RootItem.Tag                 = rootNode;
                        pair.Value.RootItem.DetachAll();
                    }
                }

            }

            // Leaving XML mode must happen before ResetItems, which returns early while it is set.
            _xmlActive   = false;
            this.ResetItems();

            return true;
        }

        /// <summary>
        /// First clear any tree nodes, then detach any items.
        /// </summary>
        public void ResetItems() {
            // Clears the children of every root and calls DetachAll on each root item. Only the
            // first root is then repopulated and expanded. The other roots stay collapsed until
            // they are selected.
            if (_xmlActive)
                return;

            if (this.baseTree.Nodes.Count == 0)
                return;
            
            foreach (TreeNode tnRoot in this.baseTree.Nodes) {
                tnRoot.Nodes.Clear();

                GenericItem rootItem        = (GenericItem)tnRoot.Tag;
                if (rootItem != null)
                    rootItem.DetachAll();
            }

            TreeNode tn            = this.baseTree.Nodes[0];
            _refreshObjectList(tn);
        }
        #endregion // Public Methods

        #region Private Methods

        /// <summary>
        /// Folders are added before objects, so in a newly built branch all subfolders are listed
        /// above the items.
        /// </summary>
        private void _refreshObjectList(TreeNode node) {
            this._populateObjectList(node, GenericItem.ItemTypes.FOLDER);
            this._populateObjectList(node, GenericItem.ItemTypes.OBJECT);
            node.Expand();
        }

        /// <summary>
        /// Syncs one level of children with a parent item's folder or item dictionary. Items
        /// without a node get a new node linked both ways. Existing nodes are reused and only
        /// restyled and renamed, so repeated calls do not duplicate nodes.
        /// </summary>
        private void _populateObjectList(TreeNode tn, GenericItem.ItemTypes itemType) {
            GenericItem parent                              = (GenericItem)tn.Tag;
            var dic                                         = itemType == GenericItem.ItemTypes.OBJECT ? parent.ChildItems : parent.ChildFolders;

            foreach (var item in dic.Values) {
                TreeNode node                               =  (TreeNode)item.Tag;
                // A missing node means the item has never been shown or was unlinked, as the paste
                // handler does.
                if (node == null) {
                    node                                    = new TreeNode();
                    tn.Nodes.Add(node);
                    parent.AddChild(item);
                    node.Tag                          = item;
                    item.Tag                                = node;
                }

                // Object image priority: removed first, then overridden by others, then overriding
                // others, then rule versus file. A removed rule thus shows the removed-rule image
                // even if it also overrides something.
                if (item.ItemType == GenericItem.ItemTypes.OBJECT) {
                    if (_useImages) {
                        if (item.Removed) {
                            if (item.DataType == "R")
                                node.ImageIndex = node.SelectedImageIndex = ImageCollection.imageIndexRuleRemoved;
                            else
                                node.ImageIndex = node.SelectedImageIndex = ImageCollection.imageIndexFileRemoved;
                        }
                        else
                            if (item.ItemsThatOverride.Count > 0)
                                node.ImageIndex = node.SelectedImageIndex = ImageCollection.imageIndexOverriden;
                        else
                            if (item.ItemsToOverride.Count > 0)
                                node.ImageIndex = node.SelectedImageIndex = ImageCollection.imageIndexOverrider;
                        else
                            if (item.DataType == "R")
                                node.ImageIndex = node.SelectedImageIndex = ImageCollection.imageIndexRule;
                        else
                            node.ImageIndex = node.SelectedImageIndex = ImageCollection.imageIndexFile;
                    }
                } else
                if (item.ItemType == GenericItem.ItemTypes.FOLDER) {
                    if (_useImages) {
                        if (item.Removed)
                            node.ImageIndex = node.SelectedImageIndex = ImageCollection.imageIndexFolderRemoved;
                        else
                            if (item.ChildrentCount > 0)
                                node.ImageIndex = node.SelectedImageIndex = ImageCollection.imageIndexFolderFull;
                        else
                            node.ImageIndex = node.SelectedImageIndex = ImageCollection.imageIndexFolderEmpty;
                    }
                } else
                if (item.ItemType == GenericItem.ItemTypes.USER && _useImages) {
                    if (item.Removed)
                        node.ImageIndex = node.SelectedImageIndex = ImageCollection.imageIndexUserRemoved;
                    else
                        node.ImageIndex = node.SelectedImageIndex = ImageCollection.imageIndexUser;
                }
                
                // The text is refreshed for every child, new or existing.
                node.Text                           = item.FormattedName;
            }
        }

        /// <summary>
        /// Adjust view to the changed state of the item.
        /// </summary>
        /// <param name="item">Generic Item</param>
        public void AdjustNodeView(GenericItem item) {
            // Redraws one item's node after a state change: text, image by the same priority as
            // _populateObjectList, the client's AdjustItemEvent, and then the properties box and
            // toolstrip label. Items without a node are skipped entirely.
            TreeNode node       = (TreeNode)item.Tag;
            if (node == null)
                return;

            // ChangingState is true only while the node and the client callback are being updated.
            item.ChangingState                          = true;
            node.Text                                   = item.FormattedName;
            if (item.ItemType == GenericItem.ItemTypes.OBJECT) {
                if (_useImages) {
                    if (item.Removed) {
                        if (item.DataType == "R")
                            node.ImageIndex = node.SelectedImageIndex = ImageCollection.imageIndexRuleRemoved;
                        else
                            node.ImageIndex = node.SelectedImageIndex = ImageCollection.imageIndexFileRemoved;
                    }
                    else
                        if (item.ItemsThatOverride.Count > 0)
                            node.ImageIndex = node.SelectedImageIndex = ImageCollection.imageIndexOverriden;
                    else
                        if (item.ItemsToOverride.Count > 0)
                            node.ImageIndex = node.SelectedImageIndex = ImageCollection.imageIndexOverrider;
                    else
                        if (item.DataType == "R")
                            node.ImageIndex = node.SelectedImageIndex = ImageCollection.imageIndexRule;
                    else
                        node.ImageIndex = node.SelectedImageIndex = ImageCollection.imageIndexFile;
                }
            }
            else
            if (item.ItemType == GenericItem.ItemTypes.FOLDER) {
                if (_useImages) {
                    if (item.Removed)
                        node.ImageIndex = node.SelectedImageIndex = ImageCollection.imageIndexFolderRemoved;
                    else
                        if (item.ChildrentCount > 0)
                            node.ImageIndex = node.SelectedImageIndex = ImageCollection.imageIndexFolderFull;
                    else
                        node.ImageIndex = node.SelectedImageIndex = ImageCollection.imageIndexFolderEmpty;
                }
            }

            if (_adjustItemEvent != null)
                _adjustItemEvent("update_changed_state", item);
            item.ChangingState                          = false;

            // The properties box and toolstrip label are updated here, so the last adjusted item
            // is what they show.
            this.txtProperties.Text                     = item.Description;
            this.lblItemName.Text                       = item.ItemName;
        }

        /// <summary>
        /// Get a list of checked items.
        /// </summary>
        /// <returns></returns>
        public List<GenericItem> GetSelectedItems() {
            // Only the first top-level node's subtree is walked, in pre-order, and the root itself
            // is included when checked.
            List<GenericItem> selItems  = new List<GenericItem>();
            if (_allowSelection)
                if (BaseTree.Nodes.Count > 0)
                    this._getSelectedItems(BaseTree.Nodes[0], selItems);

            return selItems;
        }

        /// <summary>
        /// Recursive pre-order collector. Checked nodes are added with whatever Tag they carry.
        /// </summary>
        private void _getSelectedItems(TreeNode tn, List<GenericItem> list) {
            if (tn.Checked) {
                GenericItem item    = (GenericItem)tn.Tag;
                list.Add(item);
            }

            foreach (TreeNode t in tn.Nodes)
                this._getSelectedItems(t, list);
        }

        #endregion // Private Methods

        #region Private Events

        /// <summary>
        /// Focus changes are only traced when debugging is on.
        /// </summary>
        private void baseTree_Leave(object sender, EventArgs e) {
            if (this._debugging) {
                Console.WriteLine("FOCUS: leave, active node = [{0}]",
                                baseTree.SelectedNode != null ? baseTree.SelectedNode.Text : "null");
            }
        }

        private void baseTree_Enter(object sender, EventArgs e) {
            if (this._debugging) {
                Console.WriteLine("FOCUS: enter, active node = [{0}]",
                                baseTree.SelectedNode != null ? baseTree.SelectedNode.Text : "null");
            }
        }

        #endregion // Private Events

        #region Custom Methods

        /// <summary>
        /// The toolstrip buttons show or hide the properties panel. Only the button for the
        /// opposite action stays visible.
        /// </summary>
        private void btnExpand_Click(object sender, EventArgs e) {
            this.panelProperties.Visible    = true;
            btnCollapse.Visible             = true;
            btnExpand.Visible               = false;
        }

        private void btnCollapse_Click(object sender, EventArgs e) {
            this.panelProperties.Visible    = false;
            btnCollapse.Visible             = false;
            btnExpand.Visible               = true;
        }

        private void CustomTree_Load(object sender, EventArgs e) {
            _adjustPropertiesView();
        }

        /// <summary>
        /// Applies _propertiesExpanded to the panel and both toolstrip buttons, in the same way as
        /// the click handlers.
        /// </summary>
        private void _adjustPropertiesView() {
            if (_propertiesExpanded) {
                this.panelProperties.Visible    = true;
                btnCollapse.Visible             = true;
                btnExpand.Visible               = false;
            } else {
                panelProperties.Visible         = false;
                btnCollapse.Visible             = false;
                btnExpand.Visible               = true;                
            }
        }

        #endregion // Custom Methods

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // Frees designer-managed components only on explicit disposal.
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires every tree, search box and toolstrip event to the handlers
        /// above. Renaming or removing a handler requires updating the matching subscription here.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomTree));
            this.panel1 = new Panel();
            this.baseTree = new TreeView();
            this.toolStrip1 = new ToolStrip();
            this.lblItemName = new ToolStripLabel();
            this.btnCollapse = new ToolStripButton();
            this.btnExpand = new ToolStripButton();
            this.splitter1 = new Splitter();
            this.panelProperties = new Panel();
            this.txtProperties = new RichTextBox();
            this.panelSearchText = new Panel();
            this.lblSearchResult = new Label();
            this.panel2 = new Panel();
            this.txtSearch = new TextBox();
            this.btnSearch = new Button();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panelProperties.SuspendLayout();
            this.panelSearchText.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.baseTree);
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Controls.Add(this.splitter1);
            this.panel1.Controls.Add(this.panelProperties);
            this.panel1.Controls.Add(this.panelSearchText);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(348, 406);
            this.panel1.TabIndex = 0;
            // 
            // baseTree
            // 
            this.baseTree.AllowDrop = true;
            this.baseTree.Dock = DockStyle.Fill;
            this.baseTree.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.baseTree.LineColor = Color.FromArgb(212, 208, 200);
            this.baseTree.Location = new Point(0, 40);
            this.baseTree.Name = "baseTree";
            this.baseTree.ShowLines = false;
            this.baseTree.ShowRootLines = false;
            this.baseTree.Size = new Size(348, 287);
            this.baseTree.TabIndex = 0;
            this.baseTree.AfterCheck += new TreeViewEventHandler(this.baseTree_AfterCheck);
            this.baseTree.BeforeCollapse += new TreeViewCancelEventHandler(this.baseTree_BeforeCollapse);
            this.baseTree.BeforeExpand += new TreeViewCancelEventHandler(this.baseTree_BeforeExpand);
            this.baseTree.AfterSelect += new TreeViewEventHandler(this.baseTree_AfterSelect);
            this.baseTree.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.baseTree_NodeMouseClick);
            this.baseTree.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.baseTree_NodeMouseDoubleClick);
            this.baseTree.DragDrop += new DragEventHandler(this.baseTree_DragDrop);
            this.baseTree.DragEnter += new DragEventHandler(this.baseTree_DragEnter);
            this.baseTree.DragOver += new DragEventHandler(this.baseTree_DragOver);
            this.baseTree.DragLeave += new EventHandler(this.baseTree_DragLeave);
            this.baseTree.Enter += new EventHandler(this.baseTree_Enter);
            this.baseTree.KeyDown += new KeyEventHandler(this.baseTree_KeyDown);
            this.baseTree.Leave += new EventHandler(this.baseTree_Leave);
            this.baseTree.MouseDown += new MouseEventHandler(this.baseTree_MouseDown);
            this.baseTree.MouseUp += new MouseEventHandler(this.baseTree_MouseUp);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = DockStyle.Bottom;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.lblItemName,
                this.btnCollapse,
                this.btnExpand});
            this.toolStrip1.Location = new Point(0, 327);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(348, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // lblItemName
            // 
            this.lblItemName.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.lblItemName.ForeColor = Color.RoyalBlue;
            this.lblItemName.Name = "lblItemName";
            this.lblItemName.Size = new Size(0, 22);
            // 
            // btnCollapse
            // 
            this.btnCollapse.Alignment = ToolStripItemAlignment.Right;
            this.btnCollapse.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnCollapse.Image = ((Image)(resources.GetObject("btnCollapse.Image")));
            this.btnCollapse.ImageTransparentColor = Color.Magenta;
            this.btnCollapse.Name = "btnCollapse";
            this.btnCollapse.Size = new Size(23, 22);
            this.btnCollapse.Text = "Collapse";
            this.btnCollapse.Click += new EventHandler(this.btnCollapse_Click);
            // 
            // btnExpand
            // 
            this.btnExpand.Alignment = ToolStripItemAlignment.Right;
            this.btnExpand.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnExpand.Image = ((Image)(resources.GetObject("btnExpand.Image")));
            this.btnExpand.ImageTransparentColor = Color.Magenta;
            this.btnExpand.Name = "btnExpand";
            this.btnExpand.Size = new Size(23, 22);
            this.btnExpand.Text = "Expand";
            this.btnExpand.Click += new EventHandler(this.btnExpand_Click);
            // 
            // splitter1
            // 
            this.splitter1.Dock = DockStyle.Bottom;
            this.splitter1.Location = new Point(0, 352);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new Size(348, 3);
            this.splitter1.TabIndex = 4;
            this.splitter1.TabStop = false;
            // 
            // panelProperties
            // 
            this.panelProperties.BackColor = SystemColors.Window;
            this.panelProperties.Controls.Add(this.txtProperties);
            this.panelProperties.Dock = DockStyle.Bottom;
            this.panelProperties.Location = new Point(0, 355);
            this.panelProperties.Name = "panelProperties";
            this.panelProperties.Size = new Size(348, 51);
            this.panelProperties.TabIndex = 3;
            // 
            // txtProperties
            // 
            this.txtProperties.BackColor = SystemColors.Window;
            this.txtProperties.BorderStyle = BorderStyle.None;
            this.txtProperties.Dock = DockStyle.Fill;
            this.txtProperties.Location = new Point(0, 0);
            this.txtProperties.Name = "txtProperties";
            this.txtProperties.ReadOnly = true;
            this.txtProperties.Size = new Size(348, 51);
            this.txtProperties.TabIndex = 0;
            this.txtProperties.Text = "";
            // 
            // panelSearchText
            // 
            this.panelSearchText.BackColor = Color.WhiteSmoke;
            this.panelSearchText.Controls.Add(this.lblSearchResult);
            this.panelSearchText.Controls.Add(this.panel2);
            this.panelSearchText.Dock = DockStyle.Top;
            this.panelSearchText.Location = new Point(0, 0);
            this.panelSearchText.Name = "panelSearchText";
            this.panelSearchText.Size = new Size(348, 40);
            this.panelSearchText.TabIndex = 1;
            // 
            // lblSearchResult
            // 
            this.lblSearchResult.AutoSize = true;
            this.lblSearchResult.Dock = DockStyle.Fill;
            this.lblSearchResult.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblSearchResult.Location = new Point(0, 21);
            this.lblSearchResult.Name = "lblSearchResult";
            this.lblSearchResult.Size = new Size(0, 15);
            this.lblSearchResult.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.txtSearch);
            this.panel2.Controls.Add(this.btnSearch);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(348, 21);
            this.panel2.TabIndex = 2;
            // 
            // txtSearch
            // 
            this.txtSearch.Dock = DockStyle.Fill;
            this.txtSearch.Location = new Point(0, 0);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new Size(327, 20);
            this.txtSearch.TabIndex = 0;
            this.txtSearch.KeyPress += new KeyPressEventHandler(this.txtSearch_KeyPress);
            // 
            // btnSearch
            // 
            this.btnSearch.BackgroundImage = ((Image)(resources.GetObject("btnSearch.BackgroundImage")));
            this.btnSearch.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnSearch.Dock = DockStyle.Right;
            this.btnSearch.Location = new Point(327, 0);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new Size(21, 21);
            this.btnSearch.TabIndex = 1;
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            // 
            // CustomTree
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "CustomTree";
            this.Size = new Size(348, 406);
            this.Load += new EventHandler(this.CustomTree_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panelProperties.ResumeLayout(false);
            this.panelSearchText.ResumeLayout(false);
            this.panelSearchText.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion // Component Designer generated code
    }
}
