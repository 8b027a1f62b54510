using System;
using System.Collections.Generic;
using GenericUtilities;

namespace CommonControls
{
    /// <summary>
    /// A command the host adds to the tree's context menu, optionally bound to a shortcut such as
    /// "ALT_R", "CMD_ESC" or "CMD_FIND".
    /// </summary>
    public class CustomCommand
    {
        private string _commandName = string.Empty;
        private string _commandShortCut = string.Empty;
        private EventNotification _requestEvent;
        private EventHandler _commandEvent;
        private List<GenericItem.ItemTypes> _requestedTypes;

        public string CommandName
        {
            get { return _commandName; }
            set { _commandName = value; }
        }

        public string CommandShortCut
        {
            get { return _commandShortCut; }
            set { _commandShortCut = value; }
        }

        /// <summary>
        /// Called with (command, item); returns the menu text, or null when the command does not
        /// apply to the item.
        /// </summary>
        public EventNotification RequestEvent
        {
            get { return _requestEvent; }
            set { _requestEvent = value; }
        }

        /// <summary>
        /// Runs the command; the sender is the MenuItem, whose Parent's Tag holds the TreeNode.
        /// </summary>
        public EventHandler CommandEvent
        {
            get { return _commandEvent; }
            set { _commandEvent = value; }
        }

        /// <summary>
        /// The item types the command is offered for; null means every type.
        /// </summary>
        public List<GenericItem.ItemTypes> RequestedTypes
        {
            get { return _requestedTypes; }
            set { _requestedTypes = value; }
        }
    }
}
