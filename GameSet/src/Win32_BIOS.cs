/*
 * Holds BIOS details in public fields named after the WMI Win32_BIOS class properties, with no
 * behavior of its own.
 */
namespace GameSet
{
    public class Win32_BIOS
    {
        public ushort[] BiosCharacteristics;
        public string[] BIOSVersion;
        public string BuildNumber;
        public string Caption;
        public string CodeSet;
        public string CurrentLanguage;
        public string Description;
        public string IdentificationCode;
        /// <summary>
        /// Nullable value types let a property that was not supplied stay null instead of reading
        /// as zero or false.
        /// </summary>
        public ushort? InstallableLanguages;
        public System.DateTime? InstallDate;
        public string LanguageEdition;
        public string[] ListOfLanguages;
        public string Manufacturer;
        public string Name;
        public string OtherTargetOS;
        public bool? PrimaryBIOS;
        public string ReleaseDate;
        public string SerialNumber;
        public string SMBIOSBIOSVersion;
        public ushort? SMBIOSMajorVersion;
        public ushort? SMBIOSMinorVersion;
        public bool? SMBIOSPresent;
        public string SoftwareElementID;
        public ushort? SoftwareElementState;
        public string Status;
        public ushort? TargetOperatingSystem;
        public string Version;
    }
}
