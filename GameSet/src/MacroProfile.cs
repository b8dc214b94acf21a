namespace GameSet
{
    /// <summary>
    /// A macro entry of CB_MACRO_LIST. MyIndex is its position in the list.
    /// </summary>
    public class MacroProfile
    {
        public string str_Name;
        public int MyIndex;

        public override string ToString()
        {
            return str_Name;
        }
    }
}
