/*
 * Builds a demo window that joins a tree, a property grid and the rule debugger to one rules store
 * file. Two item sets, "core" and "customer", are built in memory, and one rule of each is linked
 * as an override pair. Every item is then reset so it starts unchanged. Selecting a tree node puts
 * its item in the grid and, for a rule, its script in the debugger. Edits flow back into the
 * focused rule through _clientText, and _savedScript keeps the last saved text so that cancel can
 * restore it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using CommonControls;
using FileUtilities;
using GenericUtilities;
using StialRuntime;

namespace Example
{
    /// <summary>
    /// A short host: a tree of two item sets, a property grid of the selected item and the rule
    /// debugger, joined to a rules store as a rules program would join them.
    /// </summary>
    public class ExampleWindow : Form
    {
        public readonly CustomTree Tree = new CustomTree { Dock = DockStyle.Fill, PropertiesExpanded = true };
        public readonly CustomPropertyGrid Grid = new CustomPropertyGrid { Dock = DockStyle.Bottom, Height = 110 };
        public readonly RulesDebugger Debugger = new RulesDebugger { Dock = DockStyle.Fill };
        public readonly TreeNavigationHelper Navigation = new TreeNavigationHelper();
        public readonly Dictionary<string, GenericItemDatabase> Sets = new Dictionary<string, GenericItemDatabase>();
        public readonly RulesDB Store;
        /// <summary>
        /// Its file sits in the store file's folder; ListRules hands it to each list window so the
        /// window's place is kept.
        /// </summary>
        private readonly UserPreferences _preferences;
        /// <summary>
        /// The item behind the last selected node; the grid's change handler writes into it.
        /// </summary>
        private GenericItem _selected;
        /// <summary>
        /// The script of the focused rule as of its selection or its last successful save; cancel
        /// restores this text.
        /// </summary>
        private string _savedScript;

        public ExampleWindow(string storeFile)
        {
            Text = "CommonControls example";
            Width = 1100;
            Height = 700;
            Store = new RulesDB(storeFile, "debug_rules");
            _preferences = new UserPreferences(Path.Combine(Path.GetDirectoryName(storeFile), "preferences.txt"));

            var split = new SplitContainer { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(Tree);
            split.Panel1.Controls.Add(Grid);
            split.Panel2.Controls.Add(Debugger);
            Controls.Add(split);
            Load += (sender, e) => split.SplitterDistance = 380;

            var core = _set("core", "Core rules", true);
            var pricing = _folder(core, "core.pricing", "Pricing");
            // With order 150 this script gives total 140; the customer override below returns 150
            // - 20 = 130.
            var coreDiscount = _rule(pricing, "core.discount", "discount",
                "total = ${order};\r\nif (total > 100)\r\n\ttotal = total - 10;\r\nprint(\"total: \" + total);\r\nreturn total;\r\n");
            _rule(core.RootItem, "core.limit", "limit", "");
            var customer = _set("customer", "Customer rules", false);
            var overrides = _folder(customer, "customer.overrides", "Overrides");
            var customerDiscount = _rule(overrides, "customer.discount", "discount",
                "total = ${order};\r\nreturn total - 20;\r\n");
            _rule(customer.RootItem, "customer.mapping", "mapping", "<mapping><field name=\"order\">total</field></mapping>");
            // The override link is recorded on both sides, keyed by ItemID: core to customer and
            // customer to core.
            coreDiscount.ItemsThatOverride.Add(customerDiscount.ItemID, customerDiscount);
            customerDiscount.ItemsToOverride.Add(coreDiscount.ItemID, coreDiscount);
            foreach (var db in Sets.Values)
            {
                // Builds every item in code and then resets each one, so none of them shows as
                // changed at start.
                _markSaved(db.RootItem);
                db.RefreshFolderPaths();
            }

            Navigation.Tree = Tree;
            Navigation.RulesDB = Store;
            Navigation.ItemSelectedEvent = _itemSelected;
            Tree.ItemSelectedEvent = _itemSelected;
            Tree.ClientTextEvent = _clientText;
            Tree.AddCustomCommand(new CustomCommand
            {
                CommandName = "remove",
                CommandShortCut = "ALT_R",
                RequestedTypes = new List<GenericItem.ItemTypes> { GenericItem.ItemTypes.FOLDER, GenericItem.ItemTypes.OBJECT },
                RequestEvent = (cmd, item) => "Remove " + ((GenericItem)item).TypeName,
                CommandEvent = (sender, e) =>
                {
                    // Focuses the clicked node first, because RemoveItemWithConfirmation acts on
                    // what the navigation helper holds in focus.
                    _itemSelected("object_selected", ((MenuItem)sender).Parent.Tag);
                    Navigation.RemoveItemWithConfirmation("Name", "The item is removed from the store.", "Press OK to confirm.");
                }
            });
            Tree.AddCustomCommand(new CustomCommand
            {
                CommandName = "list",
                CommandShortCut = "ALT_L",
                RequestedTypes = new List<GenericItem.ItemTypes> { GenericItem.ItemTypes.FOLDER, GenericItem.ItemTypes.XML },
                RequestEvent = (cmd, item) => ((GenericItem)item).ItemType == GenericItem.ItemTypes.OBJECT ? null : "List rules",
                CommandEvent = (sender, e) => ListRules((GenericItem)((TreeNode)((MenuItem)sender).Parent.Tag).Tag).Show(this)
            });
            Tree.LoadItems(Sets);

            Grid.ValueChangedEvent = (name, property) =>
            {
                // Whatever property the grid reports, its value is written into Description; the
                // tree node is then redrawn to show it.
                _selected.Description = (string)((CustomProperty)property).Value;
                Tree.AdjustNodeView(_selected);
                return true;
            };

            Debugger.RulesDB = Store;
            Debugger.Engine = new RulesEngine(Store);
            Debugger.UseDefaultSourceCode = true;
            // "order" is the symbol that the scripts read as ${order} and that the customer
            // mapping names.
            Debugger.InterfaceSymbolName = "order";
            Debugger.ClientTextEvent = _clientText;
            // Saving from the debugger goes through the same path as saving from the tree, so
            // _savedScript is updated in both cases.
            Debugger.SaveEvent = (cmd, data) => _clientText("save_item", null);
            Debugger.CancelEvent = (cmd, data) =>
            {
                if (Navigation.ItemInFocus != null)
                {
                    // Puts the last saved text back into both the editor and the item, then clears
                    // Changed so the node no longer shows an edit.
                    Debugger.SourceCode = Navigation.ItemInFocus.Script = _savedScript;
                    Navigation.ItemInFocus.Changed = false;
                    Tree.AdjustNodeView(Navigation.ItemInFocus);
                }
                return true;
            };
        }

        /// <summary>
        /// The rules of a folder, with their paths, in a window whose place is kept.
        /// </summary>
        public frmViewItems ListRules(GenericItem folder)
        {
            var f = new frmViewItems(_preferences) { Title = "Rules of " + folder.ItemName, InTaskbar = true };
            foreach (var rule in folder.ChildItems.Values)
                f.AddItem(rule.ItemName, rule.ItemPath);
            // Activating an entry in the list brings focus back to the debugger.
            f.UpdateEvent = (cmd, data) => Debugger.Focus();
            return f;
        }

        /// <summary>
        /// data is the selected TreeNode. A rule goes to ItemInFocus with no folder in focus; any
        /// other item goes to FolderInFocus with ItemInFocus null.
        /// </summary>
        private object _itemSelected(object cmd, object data)
        {
            _selected = (GenericItem)((TreeNode)data).Tag;
            var rule = _selected as RuleDetail;
            Navigation.ItemInFocus = rule;
            Navigation.FolderInFocus = rule == null ? _selected : null;
            if (rule != null)
            {
                Debugger.Engine.FindRule(rule, null);
                // Also sets the cancel baseline to the script as it stood when the rule was
                // selected.
                Debugger.SourceCode = _savedScript = rule.Script;
            }
            // Each selection gets a new PropertyHelper, so rows from the previous item never
            // remain.
            Grid.SelectedObject = new PropertyHelper();
            Grid.SelectedObject.Items.Add(new CustomProperty("Name", _selected.ItemName, true));
            Grid.SelectedObject.Items.Add(new CustomProperty("Path", _selected.ItemPath, true));
            Grid.SelectedObject.Items.Add(new CustomProperty("Description", _selected.Description, false));
            Grid.Refresh();
            return true;
        }

        private object _clientText(object cmd, object data)
        {
            switch ((string)cmd)
            {
                case "text_changed":
                    if (Navigation.ItemInFocus != null)
                    {
                        // Every keystroke writes the editor text into the rule at once; only
                        // Changed tells it apart from the stored version.
                        Navigation.ItemInFocus.Script = (string)data;
                        Navigation.ItemInFocus.Changed = true;
                        Tree.AdjustNodeView(Navigation.ItemInFocus);
                    }
                    break;
                case "save_item":
                case "save_all_items":
                    Navigation.SaveItem();
                    // If the item is still Changed after SaveItem, the save did not take, and the
                    // old baseline is kept for cancel.
                    if (Navigation.ItemInFocus != null && !Navigation.ItemInFocus.Changed)
                        _savedScript = Navigation.ItemInFocus.Script;
                    break;
            }
            return true;
        }

        private GenericItemDatabase _set(string id, string name, bool core)
        {
            // A core set is also Protected; the root of each set is of type XML.
            var root = new GenericItem(id, id, name) { ItemType = GenericItem.ItemTypes.XML, Core = core, Protected = core };
            // Sets is keyed by id, so a repeated id replaces the earlier database.
            return Sets[id] = new GenericItemDatabase(root);
        }

        private GenericItem _folder(GenericItemDatabase db, string id, string name)
        {
            var folder = new GenericItem(id, db.RootItem.ItemID, name) { ItemType = GenericItem.ItemTypes.FOLDER, ParentID = db.RootItem.ItemID };
            db.AddFolder(id, folder, true);
            return folder;
        }

        private RuleDetail _rule(GenericItem folder, string id, string name, string script)
        {
            var rule = new RuleDetail(id, folder.RootItem.ItemID, name) { Script = script };
            folder.AddChild(rule);
            return rule;
        }

        /// <summary>
        /// Depth first: resets the folder, then its direct items, then each subfolder in turn.
        /// </summary>
        private void _markSaved(GenericItem folder)
        {
            folder.ResetItemProperties();
            foreach (var item in folder.ChildItems.Values)
                item.ResetItemProperties();
            foreach (var sub in folder.ChildFolders.Values)
                _markSaved(sub);
        }
    }

    public static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            // A relative path given as an argument is made absolute. Without one, the store goes
            // under the user's application data folder.
            string file = args.Length > 0 ? Path.GetFullPath(args[0]) : Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CommonControlsExample", "rules.xml");
            // Creates the folder up front, since both the store file and the preferences file are
            // placed in it.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            Application.EnableVisualStyles();
            Application.Run(new ExampleWindow(file));
        }
    }
}
