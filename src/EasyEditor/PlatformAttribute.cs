namespace EasyEditor
{
    /// <summary>
    /// Specifies what platforms are valid/included for the code
    /// </summary>
    public enum PlatformCompatibility
    {
        /// <summary>
        /// Each value is a distinct bit so platforms combine with bitwise OR; a new entry needs
        /// 0x200.
        /// </summary>
        iOS = 0x1,
        Android = 0x2,
        WindowsPhone = 0x4,
        PS4 = 0x8,
        Wii = 0x10,
        XBoxOne = 0x20,
        WindowsDesktop = 0x40,
        Linux = 0x80,
        MacOS = 0x100
    }

    /// <summary>
    /// Specifies what platforms are valid/included for the code
    /// </summary>
    public enum Compatibility
    {
        /// <summary>
        /// Same bit values as PlatformCompatibility, so a cast maps each platform to its
        /// counterpart.
        /// </summary>
        iOS = 0x1,
        Android = 0x2,
        WindowsPhone = 0x4,
        PS4 = 0x8,
        Wii = 0x10,
        XBoxOne = 0x20,
        WindowsDesktop = 0x40,
        Linux = 0x80,
        MacOS = 0x100
    }
}
