namespace GameSet
{
    /// <summary>
    /// Registry names. The terms are subkeys of HKLM\Software\TORROVIO\GameSet; the other names
    /// are value names inside a term key or inside one of its numbered subkeys.
    /// </summary>
    public static class MyUsualStr
    {
        public const string MyGameSetLightTerm = "Light";
        public const string MyGameSetM1Term = "M1";
        public const string MyGameSetM2Term = "M2";
        public const string MyGameSetM3Term = "M3";
        public const string MyGameSetM4Term = "M4";
        public const string MyGameSetMacroTerm = "Macro";
        public const string MyGameSetFixedDelay = "FixedDelay";

        public const string KeyValNameActive = "Active";
        public const string KeyValNameBacklight = "Backlight";
        public const string KeyValNameMXMain = "MXMain";
        public const string KeyValNameMXSub = "MXSub";

        public const string keyValNameArrowLight = "ArrowLight";
        public const string keyValNameArrowLightStyle = "ArrowLightStyle";
        public const string keyValNameXLight01 = "XLight01";
        public const string keyValNameXLight02 = "XLight02";
        public const string keyValNameXLight03 = "XLight03";
        public const string keyValNameXLight04 = "XLight04";
        public const string keyValNameKBLight01 = "KBLight01";
        public const string keyValNameKBLight02 = "KBLight02";
        public const string keyValNameKBLight03 = "KBLight03";
        public const string keyValNameKBLight04 = "KBLight04";
        public const string keyValNameXLightStyle = "XLightStyle";
        public const string keyValNameKBLightStyle = "KBLightStyle";
        public const string keyValNameProfileName = "ProfileName";
        public const string keyValNameXLightSpeed = "XLightSpeed";

        public const string keyValNameXLightStatic = "XLightStatic";
        public const string keyValNameXLightBreath = "XLightBreath";
        public const string keyValNameXLightCycling = "XLightCycling";
        public const string keyValNameXLightMeteor = "XLightMeteor";
        public const string keyValNameXLightHeartbeat = "XLightHeartbeat";

        public const string keyValNameKBLightStatic = "KBLightStatic";
        public const string keyValNameKBLightBreath = "KBLightBreath";
        public const string keyValNameKBLightCycling = "KBLightCycling";
        public const string keyValNameKBLightFlow = "KBLightFlow";
        public const string keyValNameKBLightHeartbeat = "KBLightHeartbeat";
    }
}
