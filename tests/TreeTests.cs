/*
 * Tests the CustomTree control both inside the example window, whose sets come from a fresh store,
 * and bare on an empty form built by Bare. The tests cover loading sets and XML into nodes,
 * searching, cut-and-paste moves with undo, renames, folder creation, custom shortcut commands,
 * check boxes and the save keys. Keys go through ProcessCmdKey via Ui.Key, and menu entries
 * through their handlers via Ui.Menu. Ui.Node selects each node along a path, so folders fill
 * before their children are read. Label and Texts turn the search label and node captions into
 * plain strings for comparison.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FileUtilities;
using GenericUtilities;
using Xunit;

namespace CommonControls.Tests
{
    public class TreeTests
    {
        /// <summary>
        /// Reads the private search result label, which shows text such as '1 of 2 found' or 'Not
        /// found'.
        /// </summary>
        static string Label(CustomTree tree)
        {
            return Ui.Get<Label>(tree, "lblSearchResult").Text;
        }

        static string[] Texts(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        /// <summary>
        /// Hosts a CustomTree with no data on a shown form, for tests that load their own sets or
        /// XML. The caller's using block disposes the form together with the tree.
        /// </summary>
        static CustomTree Bare(Form form)
        {
            var tree = new CustomTree();
            form.Controls.Add(tree);
            form.Show();
            return tree;
        }

        [Fact]
        public void LoadItems_ShowsSetsWithFoldersFirstIconsAndDescription()
        {
            using (var w = Ui.Open())
            {
                var tree = w.Tree;
                // Each set is a top-level node: the core set gets the server icon and the customer
                // set the customer icon. Inside a set, folders come before rules.
                Assert.Equal(new[] { "Core rules", "Customer rules" }, Texts(tree.BaseTree.Nodes));
                Assert.Equal(ImageCollection.imageIndexServer, tree.BaseTree.Nodes[0].ImageIndex);
                Assert.Equal(ImageCollection.imageIndexCustomer, tree.BaseTree.Nodes[1].ImageIndex);
                Assert.Equal(new[] { "Pricing", "limit" }, Texts(tree.BaseTree.Nodes[0].Nodes));
                // The customer set shows no children until it is selected. Ui.Node below selects
                // it, and only then do Overrides and mapping appear.
                Assert.Empty(tree.BaseTree.Nodes[1].Nodes);

                var pricing = Ui.Node(tree, "Core rules/Pricing");
                Assert.Equal(ImageCollection.imageIndexFolderFull, pricing.ImageIndex);
                // A core rule that a customer rule overrides gets the overridden icon. The
                // customer copy under Overrides gets the overrider icon.
                Assert.Equal(ImageCollection.imageIndexOverriden, pricing.Nodes[0].ImageIndex);
                var customer = Ui.Node(tree, "Customer rules");
                Assert.Equal(new[] { "Overrides", "mapping" }, Texts(customer.Nodes));
                Assert.Equal(ImageCollection.imageIndexOverrider, Ui.Node(tree, "Customer rules/Overrides/discount").ImageIndex);

                var limit = (GenericItem)Ui.Node(tree, "Core rules/limit").Tag;
                limit.Description = "upper bound";
                // AdjustNodeView refreshes the node of the changed item. The properties box shows
                // the new description and the caption gains ' *'.
                tree.AdjustNodeView(limit);
                Assert.Equal("upper bound", Ui.Get<RichTextBox>(tree, "txtProperties").Text);
                Assert.Equal("limit *", limit.Tag is TreeNode ? ((TreeNode)limit.Tag).Text : null);
                // Collapse hides the properties panel and Expand shows it again.
                Ui.Get<ToolStripButton>(tree, "btnCollapse").PerformClick();
                Assert.False(Ui.Get<Panel>(tree, "panelProperties").Visible);
                Ui.Get<ToolStripButton>(tree, "btnExpand").PerformClick();
                Assert.True(Ui.Get<Panel>(tree, "panelProperties").Visible);

                // Loading XML replaces the nodes, and LoadItems then rebuilds them from the same
                // sets. The rebuilt limit node still shows ' *', because that mark follows the
                // item's state rather than the discarded node.
                tree.LoadXml("<a/>");
                tree.LoadItems(w.Sets);
                Assert.Equal(new[] { "Pricing", "limit *" }, Texts(tree.BaseTree.Nodes[0].Nodes));
            }
        }

        [Fact]
        public void LoadItems_OrdersCoreThenProtectedThenCustomerSets()
        {
            var sets = new Dictionary<string, GenericItemDatabase>();
            // The sets are built in the order customer, protected, core. The tree must still list
            // core first, then the protected set, then the customer set, and the protected set
            // gets the rule-set icon.
            foreach (var (id, core, prot) in new[] { ("cust", false, false), ("prot", false, true), ("core", true, true) })
                sets[id] = new GenericItemDatabase(new GenericItem(id, id, id) { ItemType = GenericItem.ItemTypes.XML, Core = core, Protected = prot });
            using (var form = new Form())
            {
                var tree = Bare(form);
                tree.LoadItems(sets);
                Assert.Equal(new[] { "core", "prot", "cust" }, Texts(tree.BaseTree.Nodes));
                Assert.Equal(ImageCollection.imageIndexRuleSet, tree.BaseTree.Nodes[1].ImageIndex);
            }
        }

        [Fact]
        public void LoadXml_ShowsTagsWithAttributesAndTextLeaves()
        {
            using (var form = new Form())
            {
                var tree = Bare(form);
                // Each element becomes a node captioned with its tag and attributes, without
                // quotes. Element text becomes a child leaf, and selecting that leaf shows the
                // text in the properties box.
                tree.LoadXml("<a><b id=\"1\" x=\"y\">hello</b><c/></a>");
                var root = tree.BaseTree.Nodes[0];
                Assert.Equal("<a>", root.Text);
                Assert.Equal(new[] { "<b id=1 x=y>", "<c>" }, Texts(root.Nodes));
                tree.BaseTree.SelectedNode = root.Nodes[0].Nodes[0];
                Assert.Equal("hello", Ui.Get<RichTextBox>(tree, "txtProperties").Text);

                var doc = new System.Xml.XmlDocument();
                doc.LoadXml("<r><s>t</s></r>");
                // The XmlElement overload gives the same layout, with the text leaf one level
                // under its element.
                tree.LoadXml(doc.DocumentElement);
                Assert.Equal("<r>", tree.BaseTree.Nodes[0].Text);
                Assert.Equal("t", tree.BaseTree.Nodes[0].Nodes[0].Nodes[0].Text);
            }
        }

        [Fact]
        public void Find_StepsThroughMatchesAndWraps()
        {
            using (var w = Ui.Open())
            {
                var tree = w.Tree;
                // The first set is selected, then Ctrl+F opens the search panel, and ProcessCmdKey
                // reports the key as handled.
                Ui.Select(tree, tree.BaseTree.Nodes[0]);
                Assert.True(Ui.Key(tree, Keys.Control | Keys.F));
                Assert.True(Ui.Get<Panel>(tree, "panelSearchText").Visible);
                var text = Ui.Get<TextBox>(tree, "txtSearch");
                text.Text = "DISCOUNT";
                // Enter in the search box starts the search. DISCOUNT matches both discount rules,
                // so case is ignored, and the first match is selected.
                Ui.Call(tree, "txtSearch_KeyPress", text, new KeyPressEventArgs('\r'));
                Assert.Equal("1 of 2 found", Label(tree));
                Assert.Equal("core.discount", ((GenericItem)tree.BaseTree.SelectedNode.Tag).ItemID);

                // F3 and ActivateFindNext step forward, wrapping from 2 back to 1. Shift+F3 and
                // ActivateFindPrevious step backward, wrapping from 1 to 2.
                Ui.Key(tree, Keys.F3);
                Assert.Equal("2 of 2 found", Label(tree));
                Assert.Equal("customer.discount", ((GenericItem)tree.BaseTree.SelectedNode.Tag).ItemID);
                tree.ActivateFindNext();
                Assert.Equal("1 of 2 found", Label(tree));
                Ui.Key(tree, Keys.Shift | Keys.F3);
                Assert.Equal("2 of 2 found", Label(tree));
                tree.ActivateFindPrevious();
                Assert.Equal("1 of 2 found", Label(tree));

                text.Text = "no such";
                // The Search button runs the same search as Enter, and a text with no match sets
                // the label to 'Not found'.
                Ui.Get<Button>(tree, "btnSearch").PerformClick();
                Assert.Equal("Not found", Label(tree));

                // ClientSearchEvent lets the host decide per item whether it matches. Here only
                // the item named mapping matches the text 'field'.
                tree.ClientSearchEvent = (t, item) => (string)t == "field" && ((GenericItem)item).ItemName == "mapping";
                text.Text = "field";
                Ui.Get<Button>(tree, "btnSearch").PerformClick();
                Assert.Equal("1 of 1 found", Label(tree));
                Assert.Equal("mapping", tree.BaseTree.SelectedNode.Text);
            }
        }

        [Fact]
        public void Search_FindsNodeByNameOnlyWhereAsked()
        {
            using (var form = new Form())
            {
                var tree = Bare(form);
                // Builds the chain a, b, c with Add, passing the parent node each time, and then
                // sets each node's Name for the lookups below.
                var a = tree.Add(null, "a", new GenericItem("a", null, "a") { ItemType = GenericItem.ItemTypes.FOLDER });
                var b = tree.Add(a, "b", new GenericItem("b", null, "b") { ItemType = GenericItem.ItemTypes.FOLDER });
                var c = tree.Add(b, "c", new GenericItem("c", null, "c") { ItemType = GenericItem.ItemTypes.OBJECT });
                a.Name = "a"; b.Name = "b"; c.Name = "c";
                // c is found only when the third argument is true, and the found node also becomes
                // ActiveNode. The last call expects no match for 'C' when the second argument is
                // false.
                Assert.Null(tree.Search("c", true, false));
                Assert.Same(c, tree.Search("c", true, true));
                Assert.Same(c, tree.ActiveNode);
                Assert.Null(tree.Search("C", false, true));
            }
        }

        [Fact]
        public void Move_CutPasteAndUndoBackToTheRoot()
        {
            using (var w = Ui.Open())
            {
                var tree = w.Tree;
                var limitNode = Ui.Node(tree, "Core rules/limit");
                var limit = (GenericItem)limitNode.Tag;
                // Ctrl+X stores the selected node as CutNode. Ctrl+V on Pricing then clears
                // CutNode, sets Moved, and reparents both the node and the item to Pricing.
                Assert.True(Ui.Key(tree, Keys.Control | Keys.X));
                Assert.Same(limitNode, tree.CutNode);

                var pricingNode = Ui.Node(tree, "Core rules/Pricing");
                Ui.Key(tree, Keys.Control | Keys.V);
                Assert.Null(tree.CutNode);
                Assert.True(limit.Moved);
                Assert.Same(pricingNode, ((TreeNode)limit.Tag).Parent);
                Assert.Contains("core.limit", limit.Parent.ChildItems.Keys);
                Assert.Equal("core.pricing", limit.Parent.ItemID);

                Ui.Select(tree, (TreeNode)limit.Tag);
                // Ctrl+Z on the moved node puts it back under the set root, clears Moved, and
                // leaves no core.limit node under Pricing.
                Ui.Key(tree, Keys.Control | Keys.Z);
                Assert.False(limit.Moved);
                Assert.Equal("core", limit.Parent.ItemID);
                Assert.Same(tree.BaseTree.Nodes[0], ((TreeNode)limit.Tag).Parent);
                Assert.DoesNotContain("core.limit", pricingNode.Nodes.Cast<TreeNode>().Select(n => ((GenericItem)n.Tag).ItemID));
            }
        }

        [Fact]
        public void Move_AcrossSetsIsRefusedAndTreeUnchanged()
        {
            using (var w = Ui.Open())
            {
                var tree = w.Tree;
                var mappingNode = Ui.Node(tree, "Customer rules/mapping");
                Ui.Key(tree, Keys.Control | Keys.X);
                Ui.Select(tree, tree.BaseTree.Nodes[0]);
                // Pasting a customer rule into the core set is refused with a message box that
                // names the source set. The item keeps its parent and is not flagged Moved, and
                // its node stays where it was.
                string message = Ui.AnswerMessage(() => Ui.Key(tree, Keys.Control | Keys.V));
                Assert.Contains("can't be moved out of its set [Customer rules]", message);
                var mapping = (GenericItem)mappingNode.Tag;
                Assert.False(mapping.Moved);
                Assert.Equal("customer", mapping.Parent.ItemID);
                Assert.Same(tree.BaseTree.Nodes[1], mappingNode.Parent);
            }
        }

        [Fact]
        public void Rename_ThroughDialogAndUndo()
        {
            using (var w = Ui.Open())
            {
                var tree = w.Tree;
                var node = Ui.Node(tree, "Core rules/limit");
                var item = (GenericItem)node.Tag;
                // The rename dialog, opened through the context-menu handler, reports the old name
                // and is answered with a new name and description. The item is flagged Renamed and
                // its caption gains ' *'.
                var dialog = Ui.Answer<frmRename>(() => Ui.Menu(tree, "renameItem_Click", node), DialogResult.OK,
                    f => { f.NewName = "ceiling"; f.Description = "the top"; });
                Assert.Equal("limit", dialog.OldName);
                Assert.Equal("ceiling", item.ItemName);
                Assert.Equal("the top", item.Description);
                Assert.True(item.Renamed);
                Assert.Equal("ceiling *", node.Text);

                // Undo restores the old name and clears Renamed.
                Ui.Key(tree, Keys.Control | Keys.Z);
                Assert.Equal("limit", item.ItemName);
                Assert.False(item.Renamed);
            }
        }

        [Fact]
        public void CreateFolder_UsesNextIdAndRefusesDuplicatePath()
        {
            using (var w = Ui.Open())
            {
                var tree = w.Tree;
                // GetNextIdEvent supplies the new folder's ID, so the folder can then be looked up
                // as f1.
                tree.GetNextIdEvent = (c, d) => "f1";
                var pricingNode = Ui.Node(tree, "Core rules/Pricing");
                // The dialog's FolderPath holds the parent folder's name. The new folder is
                // flagged NewItem, is selected, and is listed after discount with the ' *' mark.
                Ui.Answer<frmCreateFolder>(() => Ui.Menu(tree, "createFolderItem_Click", pricingNode), DialogResult.OK,
                    f => { Assert.Equal("Pricing", f.FolderPath); f.FolderName = "Tax"; f.Desription = "taxes"; });
                var pricing = (GenericItem)pricingNode.Tag;
                var tax = pricing.Database.FindFolder("f1");
                Assert.Equal(@"Core rules\Pricing\Tax", tax.ItemPath);
                Assert.True(tax.NewItem);
                Assert.Same(tax.Tag, tree.BaseTree.SelectedNode);
                Assert.Equal(new[] { "discount", "Tax *" }, Texts(pricingNode.Nodes));

                tree.GetNextIdEvent = null;
                // The message box opens while the folder dialog is still being answered, so the
                // two Answer calls nest. A second Tax under Pricing is refused, and Pricing still
                // has one child folder.
                string message = Ui.AnswerMessage(() => Ui.Answer<frmCreateFolder>(
                    () => Ui.Menu(tree, "createFolderItem_Click", pricingNode), DialogResult.OK, f => f.FolderName = "Tax"));
                Assert.Equal("Folder named [Tax] already exists under [Pricing]", message);
                Assert.Single(pricing.ChildFolders);

                var before = pricingNode.Nodes[0];
                // Refresh rebuilds the child nodes: folders now come first, and the discount node
                // is a new TreeNode object.
                Ui.Menu(tree, "refreshFolderItem_Click", pricingNode);
                Assert.Equal(new[] { "Tax *", "discount" }, Texts(pricingNode.Nodes));
                Assert.NotSame(before, pricingNode.Nodes[1]);
            }
        }

        [Fact]
        public void CustomCommands_RunByShortcutAndAreFoundOrRemoved()
        {
            using (var w = Ui.Open())
            {
                var tree = w.Tree;
                Ui.Node(tree, "Core rules/Pricing");
                // On a folder, Alt+L opens a non-modal frmViewItems titled after the folder. On a
                // rule the same key is not handled.
                Assert.True(Ui.Key(tree, Keys.Alt | Keys.L));
                var list = Application.OpenForms.OfType<frmViewItems>().Single();
                Assert.Equal("Rules of Pricing", list.Title);
                list.Close();

                var limitNode = Ui.Node(tree, "Core rules/limit");
                Assert.False(Ui.Key(tree, Keys.Alt | Keys.L));
                // Alt+R opens the removal dialog for the selected rule, and answering Cancel
                // leaves the item not Removed.
                var remove = Ui.Answer<frmRemove>(() => Ui.Key(tree, Keys.Alt | Keys.R), DialogResult.Cancel);
                Assert.Equal("limit", remove.RuleName);
                Assert.False(((GenericItem)limitNode.Tag).Removed);

                object escaped = null;
                // An added command with shortcut CMD_ESC runs on Escape. Its handler receives a
                // MenuItem whose parent menu carries the selected node in Tag.
                tree.AddCustomCommand(new CustomCommand { CommandName = "esc", CommandShortCut = "CMD_ESC",
                    CommandEvent = (s, e) => escaped = ((MenuItem)s).Parent.Tag });
                Assert.True(Ui.Key(tree, Keys.Escape));
                Assert.Same(limitNode, escaped);

                // Commands can be found by shortcut string or by name. Once 'list' is removed,
                // Alt+L is no longer handled, even on a folder.
                Assert.Equal("remove", tree.FindCustomCommandByShortCut("ALT_R").CommandName);
                tree.RemoveCustomCommand("list");
                Assert.Null(tree.FindCustomCommandByName("list"));
                Ui.Node(tree, "Core rules/Pricing");
                Assert.False(Ui.Key(tree, Keys.Alt | Keys.L));
            }
        }

        [Fact]
        public void Selection_ChecksRaiseEventAndAreCollected()
        {
            using (var w = Ui.Open())
            {
                var tree = w.Tree;
                var seen = new List<string>();
                tree.ItemCheckedEvent = (c, i) => { seen.Add(c + ":" + ((GenericItem)i).ItemName); return true; };
                var limit = Ui.Node(tree, "Core rules/limit");
                // With AllowSelection off, GetSelectedItems still returns nothing, yet
                // ItemCheckedEvent already records this check as the first entry.
                limit.Checked = true;
                Assert.Empty(tree.GetSelectedItems());

                // Turning selection on shows check boxes, and GetSelectedItems then returns only
                // the checked items.
                tree.AllowSelection = true;
                Assert.True(tree.BaseTree.CheckBoxes);
                limit.Checked = false;
                limit.Checked = true;
                Assert.Equal(new[] { "limit" }, tree.GetSelectedItems().Select(i => i.ItemName));
                Assert.Equal(new[] { "checked:limit", "unchecked:limit", "checked:limit" }, seen);
            }
        }

        [Fact]
        public void SaveKeys_RaiseSaveItemAndSaveAll()
        {
            using (var w = Ui.Open())
            {
                var tree = w.Tree;
                var seen = new List<object>();
                // Wraps the host's ClientTextEvent, so each command is recorded while the window
                // still handles it. Ctrl+S raises save_item and Ctrl+Shift+S raises
                // save_all_items. The script then reaches the store file, and Changed is cleared.
                var host = tree.ClientTextEvent;
                tree.ClientTextEvent = (c, d) => { seen.Add(c); return host(c, d); };
                var limit = (RuleDetail)Ui.Node(tree, "Core rules/limit").Tag;
                limit.Script = "return 1;";
                limit.Changed = true;
                Assert.True(Ui.Key(tree, Keys.Control | Keys.S));
                Assert.True(Ui.Key(tree, Keys.Control | Keys.Shift | Keys.S));
                Assert.Equal(new object[] { "save_item", "save_all_items" }, seen);
                Assert.Contains("return 1;", File.ReadAllText(Ui.Get<string>(w.Store, "_fileName")));
                Assert.False(limit.Changed);
            }
        }
    }
}
