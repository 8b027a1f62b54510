namespace CommonControls
{
    /// <summary>
    /// The generic viewer under the name the debugger uses for compiler messages: CustomText is
    /// Data under another name. It has no designer file of its own.
    /// </summary>
    public class frmViewText : frmGenericViewer
    {
        public frmViewText()
        {
            Title = "Text";
        }

        public string CustomText
        {
            get { return Data; }
            set { Data = value; }
        }
    }
}
