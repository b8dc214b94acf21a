namespace GameSet
{
    /// <summary>
    /// A lighting profile entry of CB_LIGHT_PROFILE. MyIndex is its position in the combo box.
    /// </summary>
    public class LightProfileForCCBOX
    {
        public string str_NameOnCCBOX;
        public int MyIndex;

        public override string ToString()
        {
            return str_NameOnCCBOX;
        }
    }
}
