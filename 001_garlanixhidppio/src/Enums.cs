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
}
