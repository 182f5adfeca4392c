namespace garlanix.hidppio {
    /// <summary>
    /// Bit flags stored in one byte; values may be OR-combined, and NONE (0) means no flag is set.
    /// </summary>
    public enum FeatureOptions : byte {
        NONE = 0,

        IGNORE = 0x01,

        ENGINEERING_HIDDEN = 0x20,

        SOFTWARE_HIDDEN = 0x40,

        OBSOLETE = 0x80,
    };

    public enum HidppDeviceType : byte {
        UNKNOWN = 0,
        KEYBOARD,
        MOUSE,
        NUMPAD,
        PRESENTER,
        HEADSET,
        SPEAKER_PHONE,
        REMOTE_CONTROL,
        TRACKBALL,
        TOUCHPAD,
        TABLET,
        GAMEPAD,
        JOYSTICK,
        STEERING_WHEEL,
        ILLUMINATION_LIGHT,
        PROGRAMMABLE_CONTROLLER,
        CAR_SIM_PEDALS,
        ADAPTER,
        AUDIO,
        BOOTLOADER = 0xFE,
        /// <summary>
        /// Implicitly 0xFF, following BOOTLOADER at 0xFE; adding a member after it would overflow
        /// byte.
        /// </summary>
        RECEIVER,
    };

    /// <summary>
    /// Report rates in their wire values, from the slowest upward; INVALID comes last.
    /// </summary>
    public enum ReportRateExtended : byte {
        REPORT_RATE_EXT_8_MS = 0,
        REPORT_RATE_EXT_4_MS = 1,
        REPORT_RATE_EXT_2_MS = 2,
        REPORT_RATE_EXT_1_MS = 3,
        REPORT_RATE_EXT_500_US = 4,
        REPORT_RATE_EXT_250_US = 5,
        REPORT_RATE_EXT_125_US = 6,
        REPORT_RATE_EXT_INVALID = 0xFF,
    };

    /// <summary>
    /// Report rate of the classic profile formats: the milliseconds between two reports.
    /// </summary>
    public enum ReportRate : byte {
        REPORT_RATE_1_MS = 1,
        REPORT_RATE_2_MS = 2,
        REPORT_RATE_4_MS = 4,
        REPORT_RATE_8_MS = 8,
        REPORT_RATE_INVALID = 0xFF,
    };
}
