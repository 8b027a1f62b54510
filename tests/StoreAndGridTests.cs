/*
 * Drives the example window's navigation, property grid and item list through the Ui helpers, and
 * checks the results both on screen and in the store file the window writes. Each test opens its
 * own window over a fresh temporary store, so the tests share no state. Stored rereads the whole
 * file after each save, so every assert sees what was actually written. Modal dialogs raised by
 * saves, removals and folder creation are answered through Ui.Answer, which returns the dialog so
 * its fields can still be read after it closes.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FileUtilities;
using GenericUtilities;
using Xunit;

namespace CommonControls.Tests
{
    public class StoreAndGridTests
    {
        /// <summary>
        /// Reads the store's private _fileName field by reflection and returns the file's current
        /// text. Asserts therefore check the persisted content rather than the in-memory items.
        /// </summary>
        static string Stored(Example.ExampleWindow w)
        {
            return File.ReadAllText(Ui.Get<string>(w.Store, "_fileName"));
        }

        [Fact]
        public void SaveItem_StoresRuleWithItsOverridesThenNewAndChangedFolders()
        {
            using (var w = Ui.Open())
            {
                // Ui.Node selects each node on the path, and the test relies on that selection to
                // make this rule the item SaveItem acts on. Changed is set explicitly so that the
                // save has a pending change to write.
                var node = Ui.Node(w.Tree, "Core rules/Pricing/discount");
                var rule = (RuleDetail)node.Tag;
                rule.Script = "return 5;";
                rule.Changed = true;
                w.Navigation.SaveItem();
                string stored = Stored(w);
                Assert.Contains("id=\"core.discount\"", stored);
                Assert.Contains(">return 5;</rule>", stored);
                // Saving the core rule also writes the customer rule that overrides it, and the
                // stored entries carry the CHANGED_RULES status.
                Assert.Contains("id=\"customer.discount\"", stored);
                Assert.Contains("status=\"CHANGED_RULES\"", stored);
                Assert.False(rule.Changed);
                // After a successful save the dirty flag is cleared and the caption has no
                // trailing ' *' mark.
                Assert.Equal("discount", node.Text);

                var pricingNode = Ui.Node(w.Tree, "Core rules/Pricing");
                // The folder dialog is answered with OK and the name Tax, and the new folder then
                // becomes FolderInFocus.
                Ui.Answer<frmCreateFolder>(() => Ui.Menu(w.Tree, "createFolderItem_Click", pricingNode), DialogResult.OK, f => f.FolderName = "Tax");
                var tax = w.Navigation.FolderInFocus;
                Assert.Equal("Tax", tax.ItemName);
                w.Navigation.SaveItem();
                Assert.Contains("name=\"Tax\"", Stored(w));
                // Once the folder has been saved it is no longer flagged NewItem, so the rename
                // below is stored as a change to an existing folder.
                Assert.False(tax.NewItem);

                // Renaming replaces the stored name instead of adding a second entry. ItemPath is
                // rebuilt with backslashes, from the set name down.
                tax.ItemName = "Duty";
                w.Navigation.SaveItem();
                Assert.Contains("name=\"Duty\"", Stored(w));
                Assert.DoesNotContain("name=\"Tax\"", Stored(w));
                Assert.Equal(@"Core rules\Pricing\Duty", tax.ItemPath);
            }
        }

        [Fact]
        public void Remove_WithConfirmationDropsNodeAndStoredEntry()
        {
            using (var w = Ui.Open())
            {
                var root = Ui.Node(w.Tree, "Core rules");
                // This call is not wrapped in Ui.Answer, so any dialog would block the test. With
                // the set node selected, the call returns false without asking.
                Assert.False(w.Navigation.RemoveItemWithConfirmation("Name", "a", "b"));

                // The rule is saved first so that the store holds core.limit. That lets the
                // removal below be seen deleting the stored entry.
                var limit = (RuleDetail)Ui.Node(w.Tree, "Core rules/limit").Tag;
                limit.Changed = true;
                w.Navigation.SaveItem();
                Assert.Contains("core.limit", Stored(w));

                // The dialog is confirmed with the default OK and keeps the second message line.
                // Afterwards the rule is gone from the file, from its parent's ChildItems and from
                // the tree, and the selection moves to the sibling Pricing folder.
                var dialog = Ui.Answer<frmRemove>(() => w.Navigation.RemoveItemWithConfirmation("Rule", "line one", "line two"));
                Assert.Equal("line two", dialog.Line2);
                Assert.DoesNotContain("core.limit", Stored(w));
                Assert.DoesNotContain("core.limit", limit.Parent.ChildItems.Keys);
                Assert.Equal(new[] { "Pricing" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal("Pricing", w.Tree.BaseTree.SelectedNode.Text);
                Assert.Equal("core.pricing", w.Navigation.FolderInFocus.ItemID);

                var pricingNode = Ui.Node(w.Tree, "Core rules/Pricing");
                Ui.Answer<frmCreateFolder>(() => Ui.Menu(w.Tree, "createFolderItem_Click", pricingNode), DialogResult.OK, f => f.FolderName = "Tax");
                var tax = w.Navigation.FolderInFocus;
                // Removing the new, unsaved folder leaves the database unable to find it, and only
                // the discount rule remains under Pricing.
                Ui.Answer<frmRemove>(() => w.Navigation.RemoveItemWithConfirmation("Folder", "a", "b"));
                Assert.Null(tax.Database.FindFolder(tax.ItemID));
                Assert.Equal(new[] { "discount" }, pricingNode.Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
        }

        [Fact]
        public void SaveItem_RefusedSaveIsListedAndKeepsTheChange()
        {
            using (var w = Ui.Open())
            {
                var limit = (RuleDetail)Ui.Node(w.Tree, "Core rules/limit").Tag;
                limit.Changed = true;
                // limit is saved first so that the store already holds a rule of that name in this
                // folder.
                w.Navigation.SaveItem();

                // A second rule named limit is added to the same folder. SaveItem lists the
                // refusal in a frmViewItems dialog instead of writing, and the copy stays Changed
                // so the edit is not lost.
                var copy = new RuleDetail("core.copy", "core", "limit") { Changed = true };
                limit.Parent.AddChild(copy);
                w.Navigation.ItemInFocus = copy;
                var errors = Ui.Answer<frmViewItems>(() => w.Navigation.SaveItem());
                Assert.Contains("Rule named [limit] already exists in this folder", errors.Items);
                Assert.True(copy.Changed);
                Assert.DoesNotContain("core.copy", Stored(w));
            }
        }

        [Fact]
        public void PropertyGrid_ShowsRowsRaisesEventsAndOpensViewer()
        {
            using (var w = Ui.Open())
            {
                var node = Ui.Node(w.Tree, "Core rules/limit");
                var grid = Ui.Get<DataGridView>(w.Grid, "gridControl");
                // The grid shows the Name, Path and Description rows of the selected rule. Path is
                // read-only, and Description is editable and starts empty.
                Assert.Equal(new[] { "limit", @"Core rules\limit", "" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["gridColValue"].Value));
                Assert.True(grid.Rows[1].Cells["gridColValue"].ReadOnly);
                Assert.False(grid.Rows[2].Cells["gridColValue"].ReadOnly);

                var seen = new List<object>();
                w.Grid.SelectionChangedEvent = (name, row) => { seen.Add(name); return true; };
                // A click on the Path row raises SelectionChangedEvent with the row name. The
                // value edit that follows writes through to the item's Description and adds ' *'
                // to the caption.
                Ui.Call(w.Grid, "gridControl_CellClick", grid, new DataGridViewCellEventArgs(1, 1));
                grid.Rows[2].Cells["gridColValue"].Value = "the top";
                Assert.Equal(new object[] { "Path" }, seen);
                Assert.Equal("the top", ((GenericItem)node.Tag).Description);
                Assert.Equal("limit *", node.Text);

                // A double left click on the Name cell opens a modal viewer whose text joins the
                // property name and value with CRLF separators.
                var viewer = Ui.Answer<frmGenericViewer>(() => Ui.Call(w.Grid, "gridControl_CellMouseDoubleClick", grid,
                    new DataGridViewCellMouseEventArgs(0, 0, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0))));
                Assert.Equal("Properties", viewer.Title);
                Assert.Equal("Property Name: Name\r\n\r\nProperty Value:\r\n---------------\r\nlimit", viewer.Data);
            }
        }

        [Fact]
        public void ItemList_CopiesRowsKeepsPlaceAndReportsClosing()
        {
            using (var w = Ui.Open())
            {
                var pricing = (GenericItem)Ui.Node(w.Tree, "Core rules/Pricing").Tag;
                var list = w.ListRules(pricing);
                var closing = new List<object>();
                // UpdateEvent records each command the list raises, and closing the list is
                // expected to send exactly one 'close'.
                list.UpdateEvent = (cmd, data) => { closing.Add(cmd); return true; };
                list.Show();
                var grid = Ui.Get<DataGridView>(list, "gridItems");
                Assert.Equal(@"Core rules\Pricing\discount", grid.Rows[0].Cells["gridColItemValue"].Value);
                grid.Rows[0].Selected = true;
                // Ctrl+C on a selected row copies it as name:value followed by CRLF. ProcessCmdKey
                // returns true because it handled the key.
                Assert.True(Ui.Key(list, Keys.Control | Keys.C));
                Assert.Equal("discount:Core rules\\Pricing\\discount\r\n", Clipboard.GetText());

                list.Location = new Point(33, 44);
                list.Close();
                Assert.Equal(new object[] { "close" }, closing);

                // A list opened again for the same folder appears where the closed one was, so the
                // location is kept between instances.
                var again = w.ListRules(pricing);
                Assert.Equal(new Point(33, 44), again.Location);
                again.Dispose();

                // Update is exercised after seeding, after clearing and after adding one entry.
                // The final grid's first row holds the added name.
                using (var values = new frmViewItems { ShowAll = true, Items = new List<string> { "v" } })
                {
                    values.Update();
                    values.Clear();
                    values.Update();
                    values.AddItem("n", "w");
                    values.Update();
                    Assert.Equal("n", Ui.Get<DataGridView>(values, "gridItems").Rows[0].Cells["gridColItemName"].Value);
                }
            }
        }
    }
}
