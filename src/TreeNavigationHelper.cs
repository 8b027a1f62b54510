/*
 * Saves or removes the rule or folder that has focus in a tree control, working through a rules
 * database. Callers first set Tree, RulesDB and either ItemInFocus or FolderInFocus. If both are
 * set, the rule is handled and the folder is ignored. Each write goes through RulesDB, and a
 * failure shows RulesDB's first error in frmViewItems. A success either removes the tree node,
 * moving the selection to a neighbour and raising ItemSelectedEvent, or resets the item's change
 * flags and redraws its node. Successful saves then refresh the database's folder paths and post a
 * "CHANGED_RULES" status.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GenericUtilities;
using FileUtilities;


namespace CommonControls
{
    public class TreeNavigationHelper {

        /// <summary>
        /// Checked before _folderInFocus in RemoveItemWithConfirmation and SaveItem, so a non-null
        /// rule always takes the rule branch.
        /// </summary>
        private RuleDetail _itemInFocus;
        private GenericItem _folderInFocus;

        private CustomTree _tree;
        private RulesDB _rulesDB;

        /// <summary>
        /// Raised by RemoveItem and RemoveFolder with "rule_removed" or "folder_removed" and the
        /// node that became selected.
        /// </summary>
        private EventNotification _itemSelectedEvent;
        /// <summary>
        /// Raised by SaveItem with "update" and null, only after the rule and every item in its
        /// ItemsThatOverride have saved.
        /// </summary>
        private EventNotification _extraUpdatesForRuleEvent;


        public TreeNavigationHelper() {
        }

        public CustomTree Tree {
            get { return _tree; }
            set { _tree = value; }
        }

        public RulesDB RulesDB {
            get { return _rulesDB; }
            set { _rulesDB = value; }
        }

        public GenericItem FolderInFocus {
            get { return _folderInFocus; }
            set { _folderInFocus = value; }
        }

        public RuleDetail ItemInFocus {
            get { return _itemInFocus; }
            set { _itemInFocus = value; }
        }

        public EventNotification ItemSelectedEvent {
            get { return _itemSelectedEvent; }
            set { _itemSelectedEvent = value; }
        }

        public EventNotification ExtraUpdatesForRuleEvent {
            get { return _extraUpdatesForRuleEvent; }
            set { _extraUpdatesForRuleEvent = value; }
        }

        /// <summary>
        /// Prompts only when item.Removed is true and returns true without a dialog otherwise. The
        /// message depends on ItemWasPersisted. Any answer other than OK returns false, so the
        /// caller stops before writing anything.
        /// </summary>
        public bool CheckItemPersistence(GenericItem item) {
            if (item.Removed == true) {
                if (item.ItemWasPersisted == false) {
                    if (MessageBox.Show(string.Format("{0} [{1}] wasn't previously saved.\r\nAny information entered so far will be lost\r\n\r\nYou will need administrative privileges to restore it.\r\n\r\nPress OK to confirm", item.TypeName, item.ItemName), "Confirmation", MessageBoxButtons.OKCancel) != DialogResult.OK) {
                        return false;
                    }
                } else {
                    if (MessageBox.Show(string.Format("{0} [{1}] will be removed\r\n\r\nPress OK to confirm", item.TypeName, item.ItemName), "Confirmation", MessageBoxButtons.OKCancel) != DialogResult.OK) {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// list must hold at least two strings, because list[0] and list[1] become the dialog's two
        /// lines. It returns false without a dialog when nothing has focus, when the folder is a
        /// root or when the item is already marked removed.
        /// </summary>
        public bool RemoveItemWithConfirmation(string nameTitle, params string[] list) {
            if (_itemInFocus == null && _folderInFocus == null) {
                return false;
            }

            if (_folderInFocus != null && _folderInFocus.IsRootType == true) {
                return false;
            }

            frmRemove f = new frmRemove();

            if (_itemInFocus != null) {

                if (_itemInFocus.Removed == true) {
                    return false;
                }

                f.RuleName = _itemInFocus.ItemName;
                f.Line1 = list[0];
                f.Line2 = list[1];
                f.NameTitle = nameTitle;

                if (f.ShowDialog() == DialogResult.OK) {
                    // Removed is set before SaveRule so the stored rule records the removal; it is
                    // set back to false if the save fails.
                    _itemInFocus.Removed = true;

                    bool result;

                    // A new rule has no stored copy, so nothing is written and it goes straight to
                    // RemoveItem.
                    if (_itemInFocus.NewItem == false) {
                        result = _rulesDB.SaveRule(_itemInFocus);
                    } else {
                        result = true;
                    }

                    if (result == false) {
                        frmViewItems f2 = new frmViewItems(null);
                        // Only the first error in RulesDB.Errors is shown.
                        f2.AddItem(_itemInFocus.ItemName, _rulesDB.Errors[0]);
                        f2.ShowDialog();
                        _itemInFocus.Removed = false;
                    } else {
                        RemoveItem();
                    }
                }
            }
            else {
                if (_folderInFocus.Removed == true) {
                    return false;
                }

                f.RuleName = _folderInFocus.ItemName;
                f.Line1 = list[0];
                f.Line2 = list[1];
                f.NameTitle = nameTitle;
                
                if (f.ShowDialog() == DialogResult.OK) {
                    // Set before SaveFolder for the same reason as the rule branch, and undone on
                    // failure.
                    _folderInFocus.Removed = true;

                    // A stored folder is written as removed, but its tree node stays. Only new
                    // folders leave the tree here, through RemoveFolder.
                    if (_folderInFocus.NewItem == false) {
                        if (_rulesDB.SaveFolder(_folderInFocus) == false) {
                            frmViewItems f2 = new frmViewItems(null);
                            f2.AddItem(_folderInFocus.ItemName, _rulesDB.Errors[0]);
                            f2.ShowDialog();
                            _folderInFocus.Removed = false;
                            return false;
                        }
                        _folderInFocus.Database.RefreshFolderPaths();
                        _rulesDB.UpdateSystemStatus("CHANGED_RULES");
                    } else {
                        RemoveFolder();
                    }

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Saves whichever of rule or folder has focus. On any failure it returns early, so the
        /// folder-path refresh and status update at the end happen only after a full success.
        /// </summary>
        public void SaveItem() {

            frmViewItems f = new frmViewItems(null);

            if (_itemInFocus != null) {
                // An unchanged rule is skipped. NewItem is not part of this test, unlike the
                // folder test below.
                if (_itemInFocus.Changed == false && _itemInFocus.Removed == false && _itemInFocus.DescriptionChanged == false && _itemInFocus.OverridesChanged == false) {
                    return;
                }

                // Deletion is confirmed here, after the change test, so a removal flagged without
                // other edits still reaches the prompt.
                if (CheckItemPersistence(_itemInFocus) == false) {
                    return;
                }

                // One SaveRule call covers both updates and removals, because Removed is a flag on
                // the rule itself.
                if (_rulesDB.SaveRule(_itemInFocus) == false) {
                    f.AddItem(_itemInFocus.ItemName, _rulesDB.Errors[0]);
                    f.ShowDialog();
                    return;
                }

                if (_itemInFocus.Removed == true) {
                    RemoveItem();
                } else {

                    _itemInFocus.ResetItemProperties();
                    _tree.AdjustNodeView(_itemInFocus);

                    bool result = true;

                    // Each overriding item is written according to its type, and new folders go
                    // through SaveNewFolder. An item that is neither folder nor rule keeps the
                    // previous result. The first failure is reported under the focused rule's name
                    // and ends the method. Items saved before it stay saved, and the event and
                    // status update are skipped.
                    foreach (GenericItem item in _itemInFocus.ItemsThatOverride.Values) {
                        if (item.ItemType == GenericItem.ItemTypes.Folder) {
                            if (item.NewItem == true) {
                                result = _rulesDB.SaveNewFolder(item);
                            }
                            else {
                                result = _rulesDB.SaveFolder(item);
                            }

                            if (result == true) {
                                item.ResetItemProperties();
                                _tree.AdjustNodeView(item);
                            }
                        }
                        else if (item.ItemType == GenericItem.ItemTypes.Rule) {
                            result = _rulesDB.SaveRule((RuleDetail)item);

                            if (result == true) {
                                item.ResetItemProperties();
                                _tree.AdjustNodeView(item);
                            }
                        }

                        if (result == false) {
                            f.AddItem(_itemInFocus.ItemName, _rulesDB.Errors[0]);
                            f.ShowDialog();
                            return;
                        }
                    }

                    if (_extraUpdatesForRuleEvent != null) {
                        _extraUpdatesForRuleEvent("update", null);
                    }
                }
            } else if (_folderInFocus != null) {

                // Root folders are never written.
                if (_folderInFocus.IsRootType == true) {
                    return;
                }

                // For folders, NewItem counts as a change, so a new folder with no edits is still
                // inserted.
                if (_folderInFocus.Changed == false && _folderInFocus.NewItem == false && _folderInFocus.Removed == false && _folderInFocus.DescriptionChanged == false) {
                    return;
                }

                bool result;

                if (_folderInFocus.NewItem == true) {
                    result = _rulesDB.SaveNewFolder(_folderInFocus);
                }
                else {
                    result = _rulesDB.SaveFolder(_folderInFocus);
                }

                if (result == false) {
                    f.AddItem(_folderInFocus.ItemName, _rulesDB.Errors[0]);
                    f.ShowDialog();
                    return;
                }

                if (_folderInFocus.Removed == true) {
                    RemoveFolder();
                } else {
                    _folderInFocus.ResetItemProperties();
                    _tree.AdjustNodeView(_folderInFocus);
                }
            }

            // The focus fields are read again here because RemoveItem or RemoveFolder clears its
            // field when the tree has no nodes left.
            if (_itemInFocus != null) {
                _itemInFocus.Database.RefreshFolderPaths();
            }
            else if (_folderInFocus != null) {
                _folderInFocus.Database.RefreshFolderPaths();
            }

            _rulesDB.UpdateSystemStatus("CHANGED_RULES");

        }

        /// <summary>
        /// Needs _itemInFocus non-null with a TreeNode in Tag. The item leaves its Database by
        /// ItemID before the tree is touched.
        /// </summary>
        public void RemoveItem() {

            _itemInFocus.Database.RemoveItem(_itemInFocus.ItemID);

            TreeNode node = (TreeNode)_itemInFocus.Tag;
            TreeNode neighbour = node.NextNode;

            if (neighbour == null) {
                neighbour = node.PrevNode;
            }

            if (neighbour == null) {
                // With no sibling either side, the first top-level node is used instead.
                if (_tree.BaseTree.Nodes.Count > 0) {
                    neighbour = _tree.BaseTree.Nodes[0];
                }
                else {
                    // empty the treeview
                    _itemInFocus = null;
                    // Returning here also skips the selection change, the event and node.Remove().
                    return;
                }
            }

            // The neighbour is selected before node.Remove(), so the selection moves to the next
            // sibling, else the previous one, else the first top-level node, and the event
            // receives that node.
            _tree.BaseTree.SelectedNode = neighbour;

            if (_itemSelectedEvent != null) {
                _itemSelectedEvent("rule_removed", neighbour);
            }

            // The node is removed last, after listeners have seen the new selection.
            node.Remove();

        }

        /// <summary>
        /// Does the same steps as RemoveItem for _folderInFocus. It removes by ItemID through
        /// Database.RemoveFolder and reports "folder_removed".
        /// </summary>
        public void RemoveFolder() {
            _folderInFocus.Database.RemoveFolder(_folderInFocus.ItemID);

            TreeNode node = (TreeNode)_folderInFocus.Tag;
            TreeNode neighbour = node.NextNode;

            if (neighbour == null) {
                neighbour = node.PrevNode;
            }

            if (neighbour == null) {
                if (_tree.BaseTree.Nodes.Count > 0) {
                    neighbour = _tree.BaseTree.Nodes[0];
                }
                else {
                    // empty the treeview
                    _folderInFocus = null;
                    return;
                }
            }

            // Selected before node.Remove() for the same reason as in RemoveItem.
            _tree.BaseTree.SelectedNode = neighbour;

            if (_itemSelectedEvent != null) {
                _itemSelectedEvent("folder_removed", neighbour);
            }

            node.Remove();
        }

    }
}
