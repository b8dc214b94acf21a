namespace GameSetLib
{
    /// <summary>
    /// What hotkey slot i_Num (1 to 4) runs: i_MainKey is the function's index in the hotkey
    /// function list and i_SubKey its item. -1 means nothing is assigned.
    /// </summary>
    public class HotKeyChosen
    {
        public int i_Num;
        public int i_MainKey;
        public int i_SubKey;

        public void SetMyMX(int main, int sub)
        {
            i_MainKey = main;
            i_SubKey = sub;
        }
    }
}
