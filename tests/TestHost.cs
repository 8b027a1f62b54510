using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Example;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CommonControls.Tests
{
    /// <summary>
    /// Opens the example window over a fresh store file and drives its controls as a user would:
    /// keys through ProcessCmdKey, menu entries through their handlers, and modal dialogs answered
    /// from a timer so that no test waits on one.
    /// </summary>
    public static class Ui
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static ExampleWindow Open()
        {
            string dir = Path.Combine(Path.GetTempPath(), "cc-tests", Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            var window = new ExampleWindow(Path.Combine(dir, "rules.xml"));
            window.Show();
            Application.DoEvents();
            return window;
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, Any).GetValue(target);
        }

        public static object Call(object target, string method, params object[] args)
        {
            var m = target.GetType().GetMethods(Any).First(x => x.Name == method && x.GetParameters().Length == args.Length);
            return m.Invoke(target, args);
        }

        public static bool Key(Control control, Keys keys)
        {
            return (bool)Call(control, "ProcessCmdKey", new Message(), keys);
        }

        /// <summary>
        /// Selects a node as the Down key does, so folders fill as they do for the user.
        /// </summary>
        public static TreeNode Select(CustomTree tree, TreeNode node)
        {
            Call(tree, "baseTree_KeyDown", tree.BaseTree, new KeyEventArgs(Keys.Down));
            tree.BaseTree.SelectedNode = node;
            return node;
        }

        public static TreeNode Node(CustomTree tree, string path)
        {
            TreeNodeCollection nodes = tree.BaseTree.Nodes;
            TreeNode node = null;
            foreach (string name in path.Split('/'))
            {
                node = nodes.Cast<TreeNode>().First(n => n.Text.TrimEnd(' ', '*') == name);
                Select(tree, node);
                nodes = node.Nodes;
            }
            return node;
        }

        /// <summary>
        /// Runs a context-menu handler of the tree for a node, as the menu does.
        /// </summary>
        public static void Menu(object owner, string handler, TreeNode node)
        {
            var menu = new ContextMenu { Tag = node };
            var item = new MenuItem();
            menu.MenuItems.Add(item);
            Call(owner, handler, item, EventArgs.Empty);
        }

        /// <summary>
        /// Runs action; when a form of type T opens meanwhile, answer sees it and it is closed with
        /// the result. Returns the form, or null when none opened.
        /// </summary>
        public static T Answer<T>(Action action, DialogResult result = DialogResult.OK, Action<T> answer = null) where T : Form
        {
            return (T)Answer(f => f is T, action, result, f => answer?.Invoke((T)f));
        }

        /// <summary>
        /// Runs action and closes the message box it shows; returns the box's text, or null.
        /// </summary>
        public static string AnswerMessage(Action action)
        {
            string text = null;
            Answer(f => f.GetType().Name == "MessageBoxForm", action, DialogResult.OK,
                f => text = f.GetType().GetFields(Any).Where(x => x.FieldType == typeof(string))
                    .Select(x => (string)x.GetValue(f)).FirstOrDefault(s => s != null && s != f.Text));
            return text;
        }

        static Form Answer(Func<Form, bool> match, Action action, DialogResult result, Action<Form> answer)
        {
            Form seen = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal && match(f));
                if (form == null)
                    return;
                timer.Stop();
                seen = form;
                answer(form);
                form.DialogResult = result;
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return seen;
        }
    }
}
